using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iPodAlbumArtExtracter.Tests
{
    // A folder laid out like an iPod's disk, standing in for the device; the logs of a run are written into it too.
    class TestIpod
    {
        private string _drive;

        public string Drive
        {
            get { return _drive; }
        }

        public string Music
        {
            get { return Path.Combine(_drive, "iPod_Control/Music"); }
        }

        public TestIpod()
        {
            _drive = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(Music, "F00"));
            Environment.CurrentDirectory = _drive;
        }

        public FileInfo AddSong(string name, string artist, string album, string albumArtist, int width, int height)
        {
            return AddSong(name, artist, album, albumArtist, width, height, ImageFormat.Png);
        }

        // A few bare MPEG audio frames, tagged with TagLib#; a null leaves the tag out, a width of 0 the picture.
        public FileInfo AddSong(string name, string artist, string album, string albumArtist, int width, int height, ImageFormat format)
        {
            string path = Path.Combine(Music, "F00/" + name);
            byte[] frame = new byte[417];
            frame[0] = 0xFF;
            frame[1] = 0xFB;
            frame[2] = 0x90;
            using (FileStream stream = System.IO.File.Create(path))
            {
                for (int i = 0; i < 8; i++)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }
            TagLib.File file = TagLib.File.Create(path);
            file.Tag.Title = "Title of " + name;
            if (artist != null)
            {
                file.Tag.Performers = new string[] { artist };
            }
            if (albumArtist != null)
            {
                file.Tag.AlbumArtists = new string[] { albumArtist };
            }
            file.Tag.Album = album;
            if (width > 0)
            {
                using (Bitmap picture = new Bitmap(width, height))
                using (MemoryStream data = new MemoryStream())
                {
                    picture.Save(data, format);
                    file.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(data.ToArray())) };
                }
            }
            file.Save();
            return new FileInfo(path);
        }

        public string LogText()
        {
            return System.IO.File.ReadAllText(Directory.GetFiles(_drive, "Log - *.html")[0]);
        }

        // The counts of the log's summary table, in its order: no album and no artist, no album, no artist,
        // error parsing, no album art, error extracting, error converting, error moving, skipped.
        public string SummaryCounts()
        {
            MatchCollection cells = Regex.Matches(LogText(), "<td align=\"center\">(\\d+)</td>");
            string[] counts = new string[cells.Count];
            for (int i = 0; i < cells.Count; i++)
            {
                counts[i] = cells[i].Groups[1].Value;
            }
            return String.Join(",", counts);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        // Shows the main window with the context that Application.Run installs, which brings the worker's events back to it.
        public static Form1 OpenForm()
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public void PressStartAndWait(Form1 form)
        {
            Find<ComboBox>(form, "cmbDrive").Text = _drive.TrimEnd(Path.DirectorySeparatorChar);
            Button start = Find<Button>(form, "btnStart");
            start.PerformClick();
            WaitFor(start);
        }

        public static void WaitFor(Button start)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!start.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(start.Enabled, "the run did not end");
        }
    }
}
