/*
 * Drives the real Form1 through TestIpod helpers. Controls are found by their designer names,
 * options are set as a user would set them, and Start is pressed on a test drive. The tests cover
 * the initial window, the live example name, a full run's output and status text, and a stopped
 * run that keeps its partial work and log.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using iPodAlbumArtExtracter.AppClass;
using Xunit;

namespace iPodAlbumArtExtracter.Tests
{
    public class FormTests
    {
        [Fact]
        public void StartOpensTheWindowWithItsImages()
        {
            using (Form1 form = TestIpod.OpenForm())
            {
                Assert.Equal("Album Art Extracter for Rockbox", form.Text);
                Assert.NotNull(TestIpod.Find<PictureBox>(form, "pictureBox1").Image);
                Assert.NotNull(TestIpod.Find<Button>(form, "btnStart").Image);
                Assert.NotNull(TestIpod.Find<Button>(form, "btnStop").Image);
                Assert.NotNull(TestIpod.Find<Button>(form, "btnViewLog").Image);
                // Stop and View log start disabled; View log is enabled only after a run
                // completes.
                Assert.False(TestIpod.Find<Button>(form, "btnStop").Enabled);
                Assert.False(TestIpod.Find<Button>(form, "btnViewLog").Enabled);
            }
        }

        [Fact]
        public void ExampleFileNameFollowsTheOptions()
        {
            using (Form1 form = TestIpod.OpenForm())
            {
                Label example = TestIpod.Find<Label>(form, "lblExample");
                Assert.Equal("albumtitle.bmp", example.Text);
                // Size-in-filename alone changes nothing; the size shows only once custom size is
                // ticked too, at the default 100.
                TestIpod.Find<CheckBox>(form, "chkSizeInFilename").Checked = true;
                Assert.Equal("albumtitle.bmp", example.Text);
                TestIpod.Find<CheckBox>(form, "chkCustomSize").Checked = true;
                Assert.Equal("albumtitle.100x100.bmp", example.Text);
                TestIpod.Find<NumericUpDown>(form, "numSize").Value = 75;
                TestIpod.Find<CheckBox>(form, "chkWithArtist").Checked = true;
                TestIpod.Find<ComboBox>(form, "cmbFormat").SelectedItem = "JPG";
                Assert.Equal("artist-albumtitle.75x75.jpg", example.Text);
            }
        }

        [Fact]
        public void StartExtractsTheArtOfTheDrive()
        {
            TestIpod ipod = new TestIpod();
            ipod.AddSong("a.mp3", "Artist", "Album", null, 40, 30);
            // b.mp3 has no album, so it is scanned but yields no art, giving 2 scanned and 1
            // extracted.
            ipod.AddSong("b.mp3", "Artist", null, null, 40, 30);
            using (Form1 form = TestIpod.OpenForm())
            {
                TestIpod.Find<CheckBox>(form, "chkCustomSize").Checked = true;
                TestIpod.Find<NumericUpDown>(form, "numSize").Value = 50;
                TestIpod.Find<CheckBox>(form, "chkSizeInFilename").Checked = true;
                TestIpod.Find<ComboBox>(form, "cmbFormat").SelectedItem = "JPG";
                ipod.PressStartAndWait(form);

                using (Image art = Image.FromFile(Path.Combine(ipod.Music, "Album.50x50.jpg")))
                {
                    Assert.Equal(ImageFormat.Jpeg, art.RawFormat);
                    Assert.Equal(new Size(50, 50), art.Size);
                }
                Assert.Equal("2 files scanned, 1 album art extracted.", TestIpod.Find<Label>(form, "lblStatus").Text);
                Assert.True(TestIpod.Find<Button>(form, "btnViewLog").Enabled);
                // Exactly one log file matching this pattern must exist in the drive folder.
                Assert.Single(Directory.GetFiles(ipod.Drive, "Log - *.html"));
            }
        }

        [Fact]
        public void StopEndsTheRunAndKeepsWhatWasDone()
        {
            TestIpod ipod = new TestIpod();
            // Forty 1000x1000 pictures make the run slow enough to stop part way through.
            for (int i = 0; i < 40; i++)
            {
                ipod.AddSong(i + ".mp3", "Artist", "Album " + i, null, 1000, 1000);
            }
            using (Form1 form = TestIpod.OpenForm())
            {
                TestIpod.Find<ComboBox>(form, "cmbDrive").Text = ipod.Drive;
                Button start = TestIpod.Find<Button>(form, "btnStart");
                start.PerformClick();
                // Events are pumped until the first file is counted, or the run has already ended,
                // so Stop lands mid-run; DoEvents lets ProgressChanged and RunWorkerCompleted
                // reach the form.
                while (Reporter.GetNumScanned() == 0 && !start.Enabled)
                {
                    Application.DoEvents();
                }
                TestIpod.Find<Button>(form, "btnStop").PerformClick();
                TestIpod.WaitFor(start);

                // At least one and fewer than all forty files were scanned, and each completed
                // extraction left one bmp.
                Assert.InRange(Reporter.GetNumScanned(), 1, 39);
                Assert.Equal(Reporter.GetNumCompleted(), Directory.GetFiles(ipod.Music, "*.bmp").Length);
                Assert.Single(Directory.GetFiles(ipod.Drive, "Log - *.html"));
            }
        }
    }
}
