/*
 * Static helpers that make tag text usable as a file name, build the default output folder, find
 * the registered browser and open pages in it, and preview the naming pattern that ArtExtracter
 * uses.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace iPodAlbumArtExtracter.AppClass
{
    class UtilHelper
    {
        /// <summary>
        /// Characters not allowed in Windows file names become "_", and a double quote becomes an
        /// apostrophe, so "AC/DC: Live" gives "AC_DC_ Live". A null input throws.
        /// </summary>
        public static string SanitizeFileName(string input)
        {
            return input.Replace("\\", "_")
                .Replace("/", "_")
                .Replace(":", "_")
                .Replace("<", "_")
                .Replace(">", "_")
                .Replace("?", "_")
                .Replace("*", "_")
                .Replace("|", "_")
                .Replace("\"","'");
        }

        /// <summary>
        /// The drive string is prefixed with no separator added, so it must already end in one, as
        /// in "E:\". The folder is created if it is missing.
        /// </summary>
        public static string  GetDefaultFinalPath(String ipodDriveLetter)
        {
            string f = String.Format(@"{0}iPod_Control\Music", ipodDriveLetter);
            if (!Directory.Exists(f))
            {
                Directory.CreateDirectory(f);
            }
            return f;
        }

        /// <summary>
        /// Works the same way as OpenUrl, with a fixed address.
        /// </summary>
        public static void OpenWebSite()
        {
            using (Process proc = new Process())
            {
                proc.StartInfo.FileName = GetDefaultBrowserPath();
                proc.StartInfo.Arguments = "http://author-blog.example/2008/03/ipod-album-art-extracter-for-rockbox.html";
                if (proc.StartInfo.FileName.Length == 0)
                {
                    proc.StartInfo = new ProcessStartInfo(proc.StartInfo.Arguments);
                }
                proc.Start();
            }
        }

        public static void OpenWikiAlbumArt()
        {
            using (Process proc = new Process())
            {
                proc.StartInfo.FileName = GetDefaultBrowserPath();
                proc.StartInfo.Arguments = "http://www.rockbox.org/twiki/bin/view/Main/AlbumArt#How_To_Use_Album_Art";
                if (proc.StartInfo.FileName.Length == 0)
                {
                    proc.StartInfo = new ProcessStartInfo(proc.StartInfo.Arguments);
                }
                proc.Start();
            }
        }

        /// <summary>
        /// Starts the registered browser with the URL as its argument. When no browser path was
        /// found, the start info is rebuilt with the URL itself as the file name, so the shell
        /// opens it with its associated handler.
        /// </summary>
        public static void OpenUrl(String url)
        {
            using (Process proc = new Process())
            {
                proc.StartInfo.FileName = GetDefaultBrowserPath();
                proc.StartInfo.Arguments = url;
                if (proc.StartInfo.FileName.Length == 0)
                {
                    proc.StartInfo = new ProcessStartInfo(proc.StartInfo.Arguments);
                }
                proc.Start();
            }
        }

        /// <summary>
        /// Reads the default value of the htmlfile open command under HKEY_CLASSES_ROOT and returns
        /// the executable path. A quoted command yields the text inside the first pair of quotes,
        /// so "\"C:\b\x.exe\" -- \"%1\"" gives C:\b\x.exe; an unquoted command yields the text
        /// before the first space. Returns null when the key or its value is missing or empty.
        /// </summary>
        public static string GetDefaultBrowserPath()
        {
            string key = @"htmlfile\shell\open\command";
            using (RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(key, false))
            {
                string command = (registryKey == null) ? null : (string)registryKey.GetValue(null, null);
                if (String.IsNullOrEmpty(command))
                {
                    return null;
                }
                if (command.StartsWith("\""))
                {
                    return command.Split('"')[1];
                }
                return command.Split(' ')[0];
            }
        }

        /// <summary>
        /// Builds a sample name in the same layout as GenerateFileName: size "100", withSize and
        /// withArtist set and "BMP" give "artist-albumtitle.100x100.bmp". Unlike GenerateFileName,
        /// the size part here depends on withSize alone.
        /// </summary>
        public static string GenerateExampleFileName(bool withSize, String size, bool withArtist, string formatOption)
        {
            string ext = formatOption.ToLower();
            string withArtistStr = "";
            string sizeStr = "";
            if (withSize)
            {
                sizeStr = String.Format(".{0}x{0}", size);
            }

            if (withArtist == false)
            {
                withArtistStr = "albumtitle";
            }
            else
            {
                withArtistStr = "artist-albumtitle";
            }
            return String.Format("{0}{1}.{2}", withArtistStr, sizeStr, ext);
        }
    }
}
