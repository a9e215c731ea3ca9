/*
 * Checks the HTML log that Reporter writes: the settings echo, the counts, and per-file rows with
 * HTML-escaped values. It also checks the temp-folder fallback when the working directory cannot
 * be written, and that View log and the help link open the command registered for html files. That
 * last test builds a file-backed registry in the drive folder, with a shell script as the browser
 * that appends its arguments to a file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using iPodAlbumArtExtracter.AppClass;
using Microsoft.Win32;
using Xunit;

namespace iPodAlbumArtExtracter.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Returns the text from a heading's closing span up to the next hr, so a row is matched
        /// only in its own section. "No album&lt;/span&gt;" does not match inside "No album
        /// art&lt;/span&gt;", so the two sections are told apart.
        /// </summary>
        private static string Section(string log, string heading)
        {
            int start = log.IndexOf(heading + "</span>");
            return log.Substring(start, log.IndexOf("<hr />", start) - start);
        }

        [Fact]
        public void TheLogHoldsTheSettingsTheCountsAndEachFileInItsSection()
        {
            TestIpod ipod = new TestIpod();
            ipod.AddSong("a.mp3", "Artist", "Album", null, 40, 30);
            FileInfo noAlbum = ipod.AddSong("b.mp3", "Artist", null, null, 40, 30);
            // The ampersand and angle brackets must come out as &amp;, &lt; and &gt; in the log.
            FileInfo noPicture = ipod.AddSong("c.mp3", "Artist", "Tom & Jerry <Live>", null, 0, 0);
            using (Form1 form = TestIpod.OpenForm())
            {
                TestIpod.Find<CheckBox>(form, "chkCustomSize").Checked = true;
                TestIpod.Find<NumericUpDown>(form, "numSize").Value = 60;
                TestIpod.Find<CheckBox>(form, "chkWithArtist").Checked = true;
                ipod.PressStartAndWait(form);
            }

            string log = ipod.LogText();
            Assert.Contains("<strong>1</strong> files processed successfully", log);
            Assert.Contains("Album size: <strong>60</strong> pixels", log);
            // Carriage returns are removed so the expected newline matches whatever line ending
            // the log uses.
            Assert.Contains("<input type=\"checkbox\"  />\n  Specify size in each filename", log.Replace("\r", ""));
            Assert.Contains("<input type=\"checkbox\" checked=\"checked\" />\n  Include artist in filename", log.Replace("\r", ""));
            Assert.Equal("0,1,0,0,1,0,0,0,0", ipod.SummaryCounts());
            // The empty cell is the missing album; the title is the one TestIpod gives each song.
            Assert.Contains("<td>Title of b.mp3</td><td>Artist</td><td></td><td>" + noAlbum.FullName + "</td>", Section(log, "No album"));
            Assert.Contains("<td>Title of c.mp3</td><td>Artist</td><td>Tom &amp; Jerry &lt;Live&gt;</td><td>" + noPicture.FullName + "</td>", Section(log, "No album art"));
        }

        [Fact]
        public void TheLogGoesToTheTempFolderWhenTheWorkingFolderCannotBeWritten()
        {
            string temp = Path.Combine(Path.GetTempPath(), "iPodAlbumExtracterTemp");
            if (Directory.Exists(temp))
            {
                Directory.Delete(temp, true);
            }
            Reporter.Reset();
            // /proc cannot take new files, which forces GenerateReport into the temp subfolder;
            // that folder was deleted first, so the single-file check sees only this log.
            Environment.CurrentDirectory = "/proc";
            Reporter.GenerateReport(false, false, 100);
            Assert.Single(Directory.GetFiles(temp, "Log - *.html"));
        }

        [Fact]
        public void ViewLogAndTheLinksOpenTheBrowserThatTheRegistryNames()
        {
            TestIpod ipod = new TestIpod();
            string registry = Path.Combine(ipod.Drive, "registry");
            string key = Path.Combine(registry, "ClassesRoot/htmlfile/shell/open/command");
            string browser = Path.Combine(registry, "browser");
            string opened = Path.Combine(registry, "opened");
            Directory.CreateDirectory(key);
            // This file holds the key's default value for the registry read through
            // MONO_REGISTRY_PATH, naming the quoted script as the html open command.
            System.IO.File.WriteAllText(Path.Combine(key, "values.xml"), String.Format(
                "<values><value name=\"\" type=\"string\">&quot;{0}&quot; &quot;%1&quot;</value></values>", browser));
            System.IO.File.WriteAllText(browser, String.Format("#!/bin/sh\necho \"$*\" >> \"{0}\"\n", opened));
            System.Diagnostics.Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);

            using (Form1 form = TestIpod.OpenForm())
            {
                ipod.PressStartAndWait(form);
                TestIpod.Find<Button>(form, "btnViewLog").PerformClick();
                // The command is rewritten through the Registry API, without quotes, before the
                // help link fires, so both the file-written and the API-written forms get used.
                using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"htmlfile\shell\open\command"))
                {
                    command.SetValue("", browser + " %1");
                }
                LinkLabel link = TestIpod.Find<LinkLabel>(form, "linkAlbumArt");
                // OnLinkClicked is protected, so it is called through reflection to raise
                // LinkClicked as a real click would.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            }

            // The browser runs as separate processes, so the test polls for up to ten seconds
            // until both lines appear.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!(System.IO.File.Exists(opened) && System.IO.File.ReadAllLines(opened).Length == 2) && DateTime.Now < end)
            {
                System.Threading.Thread.Sleep(50);
            }
            string[] addresses = System.IO.File.ReadAllLines(opened);
            Assert.Contains(Directory.GetFiles(ipod.Drive, "Log - *.html")[0], addresses);
            Assert.Contains("http://www.rockbox.org/twiki/bin/view/Main/AlbumArt#How_To_Use_Album_Art", addresses);
        }
    }
}
