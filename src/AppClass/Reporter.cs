/*
 * Collects the outcome of each processed file in static lists, one list per kind of outcome, plus
 * a scan counter, and turns them into an HTML log. Reset creates the lists and must run before any
 * of the record methods, which only append. GenerateReport writes a summary table of the counts
 * and then one detail section per list. It also stores the log path that OpenLog later hands to
 * the browser helper. All state is static and shared across runs until Reset is called again.
 */
using System;
using System.IO;
using System.Net;

namespace iPodAlbumArtExtracter.AppClass
{
    class Reporter
    {
        /// <summary>
        /// Each list holds FileItem entries; all of them stay null until Reset, so a record call
        /// made before Reset throws a NullReferenceException.
        /// </summary>
        static System.Collections.ArrayList _noAlbum;
        static System.Collections.ArrayList _noArtist;
        static System.Collections.ArrayList _noAlbumArtist;
        static System.Collections.ArrayList _noPicture;
        static System.Collections.ArrayList _errorPictureExtract;
        static System.Collections.ArrayList _alreadyExtracted;
        static System.Collections.ArrayList _errorConvertBmp;
        static System.Collections.ArrayList _errorParse;
        static System.Collections.ArrayList _completed;
        /// <summary>
        /// Shown in the report with the path-only table, like _errorConvertBmp.
        /// </summary>
        static System.Collections.ArrayList _errorMovingFinal;
        /// <summary>
        /// Changed only by incrementScanned and Reset. It is kept apart from the lists, so it need
        /// not equal the sum of their counts.
        /// </summary>
        static int _scanned;
        /// <summary>
        /// Path of the most recent log written by GenerateReport; null until the first report.
        /// </summary>
        static string _logFile;
        /// <summary>
        /// Replaces every list with a new empty one and sets the counter to zero; earlier entries
        /// are dropped.
        /// </summary>
        public static void Reset()
        {
            _noAlbum = new System.Collections.ArrayList();
            _noArtist = new System.Collections.ArrayList();
            _noAlbumArtist = new System.Collections.ArrayList();
            _noPicture = new System.Collections.ArrayList();
            _errorPictureExtract = new System.Collections.ArrayList();
            _alreadyExtracted = new System.Collections.ArrayList();
            _errorConvertBmp = new System.Collections.ArrayList();
            _errorParse = new System.Collections.ArrayList();
            _completed = new System.Collections.ArrayList();
            _errorMovingFinal = new System.Collections.ArrayList();
            _scanned = 0;
        }

        /// <summary>
        /// Each record method only appends, so a file reported twice is listed twice in the log.
        /// </summary>
        public static void NoAlbum(FileItem item)
        {
            _noAlbum.Add(item);

        }

        public static void NoArtist(FileItem item)
        {
            _noArtist.Add(item);
        }

        public static void NoAlbumArtist(FileItem item)
        {
            _noAlbumArtist.Add(item);
        }

        public static void NoPicture(FileItem item)
        {
            _noPicture.Add(item);
        }

        public static void ErrorPictureExtract(FileItem item)
        {
            _errorPictureExtract.Add(item);
        }

        public static void AlreadyExtracted(FileItem item)
        {
            _alreadyExtracted.Add(item);
        }

        public static void ErrorConvertBmp(FileItem item)
        {
            _errorConvertBmp.Add(item);
        }

        public static void ErrorParse(FileItem item)
        {
            _errorParse.Add(item);
        }

        public static void Completed(FileItem item)
        {
            _completed.Add(item);
        }

        public static void ErrorMovingFinal(FileItem item)
        {
            _errorMovingFinal.Add(item);
        }

        /// <summary>
        /// Nothing in this class calls this, so the scanned count moves only when a caller
        /// increments it.
        /// </summary>
        public static void incrementScanned()
        {
            _scanned++;
        }

        /// <summary>
        /// Counts successful saves only; the report's "files processed successfully" line uses the
        /// same count.
        /// </summary>
        public static int GetNumCompleted()
        {
            return _completed.Count;
        }

        public static int GetNumScanned()
        {
            return _scanned;
        }

        /// <summary>
        /// Opens the log from the last GenerateReport; before any report it passes null to OpenUrl.
        /// </summary>
        public static void OpenLog()
        {
            UtilHelper.OpenUrl(_logFile);
        }

        /// <summary>
        /// Writes the whole log in one pass: header, title, settings, summary table, then eight
        /// detail sections in a fixed order, each followed by a rule. The arguments only fill the
        /// settings block and do not change which entries are listed. The completed list is counted
        /// in the summary, but its entries are never listed.
        /// </summary>
        public static void GenerateReport(bool withArtist, bool withSize, int size)
        {
            int c = 0;
            String timestamp, logColor;
            StreamWriter logFile;
            DateTime date = DateTime.Now;
            // Dots stand in for the colons of a time, because a colon cannot appear in a Windows
            // file name; the same stamp also fills the log title.
            timestamp = date.ToString("yyyy.MM.dd HH.mm.ss");
            logColor = String.Empty;
            
			// The first choice is the process's current directory, with a file named "Log - "
			// followed by the timestamp and ".html".
			string f = string.Format("{0}{1}Log - {2}.html", System.Environment.CurrentDirectory, Path.DirectorySeparatorChar, timestamp);
            // If that file cannot be created or written, the log goes to a subfolder of the
            // temporary directory instead. A failure there is not caught and propagates to the
            // caller.
            try
            {
                logFile = new StreamWriter(f);
                logFile.Write(GetHTMLHeader());
            }
            catch (Exception)
            {
                f = string.Format("{0}iPodAlbumExtracterTemp{1}Log - {2}.html", Path.GetTempPath(), Path.DirectorySeparatorChar, timestamp);
                Directory.CreateDirectory(Path.GetDirectoryName(f));
                logFile = new StreamWriter(f);
                logFile.Write(GetHTMLHeader());
            }
            // Stored only after the writer is open, so OpenLog points at whichever of the two
            // locations was actually used.
            _logFile = f;
            logFile.Write(String.Format(GetLogTitle(), timestamp));
            // Fills the settings template: {0} gets the completed count, {1} and {2} get a checked
            // attribute or nothing for the size and artist boxes, and {3} gets the size. The boxes
            // only display these values.
            logFile.Write(String.Format(GetSettingsUsed(), _completed.Count,
                (withSize ? "checked=\"checked\"" : ""),
                (withArtist ? "checked=\"checked\"" : ""),
                size
                ));
            // The argument order must match GetItemsTable's placeholders {0} to {8}, row by row
            // from "No album and no artist" to "Skipped".
            logFile.Write(String.Format(GetItemsTable(), 
                _noAlbumArtist.Count, 
                _noAlbum.Count, 
                _noArtist.Count,
                _errorParse.Count,
                _noPicture.Count,
                _errorPictureExtract.Count,
                _errorConvertBmp.Count,
                _errorMovingFinal.Count,
                _alreadyExtracted.Count)
                );

            // The heading is always written, but the table is emitted only when the list has
            // entries, so an empty outcome shows a heading with nothing under it.
            logFile.Write("<p class=\"Estilo3\">No album and no artist</p>");
            if (_noAlbumArtist.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _noAlbumArtist)
                {
                    // Odd values of c shade the row. Because c starts at 0 and is incremented
                    // before printing, row numbers start at 1 and rows 2, 4, 6 and so on are grey.
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    // Every field is HTML-encoded so that tag text containing characters such as <
                    // or & cannot break the markup.
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }

            logFile.Write("<hr />\n");
            // Reset between sections so each table numbers its rows from 1 and restarts the
            // shading.
            c = 0;
            
            // Headings after the first carry a link back to the "top" anchor defined in the page
            // header.
            logFile.Write("<p><span class=\"Estilo3\">No album</span> - <a href=\"#top\">top</a> </p>");
            if (_noAlbum.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _noAlbum)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;
            
            logFile.Write("<p><span class=\"Estilo3\">No artist</span> - <a href=\"#top\">top</a> </p>");
            if (_noArtist.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _noArtist)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;
            
            logFile.Write("<p><span class=\"Estilo3\">Error parsing metadata</span> - <a href=\"#top\">top</a> </p>");
            if (_errorParse.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _errorParse)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;
            logFile.Write("<p><span class=\"Estilo3\">No album art</span> - <a href=\"#top\">top</a> </p>");
            if (_noPicture.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _noPicture)
                {
                    
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;
            logFile.Write("<p><span class=\"Estilo3\">Error extracting album art</span> - <a href=\"#top\">top</a> </p>");
            if (_errorPictureExtract.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _errorPictureExtract)
                {
                    
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;
            
            // These entries use the two-column table, so only their Path is printed and the other
            // fields are left out.
            logFile.Write("<p><span class=\"Estilo3\">Error converting album art to bmp</span> - <a href=\"#top\">top</a> </p>");
            if (_errorConvertBmp.Count > 0)
            {
                logFile.Write(GetMinTableHeader());

                foreach (FileItem n in _errorConvertBmp)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td></tr>\n",logColor, c, WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }
            logFile.Write("<hr />\n");
            c = 0;

            // Also uses the path-only table, with the same numbering and shading rules as the
            // other sections.
            logFile.Write("<p><span class=\"Estilo3\">Error moving bmp to final location</span> - <a href=\"#top\">top</a> </p>");
            if (_errorMovingFinal.Count > 0)
            {
                logFile.Write(GetMinTableHeader());

                foreach (FileItem n in _errorMovingFinal)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td></tr>\n", logColor, c, WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }

            logFile.Write("<hr />\n");
            c = 0;
            
            // The "Skipped" section lists the entries recorded through AlreadyExtracted, using the
            // full five-column table.
            logFile.Write("<p><span class=\"Estilo3\">Skipped</span> - <a href=\"#top\">top</a> </p>");
            if (_alreadyExtracted.Count > 0)
            {
                logFile.Write(GetFullTableHeader());

                foreach (FileItem n in _alreadyExtracted)
                {
                    if (c % 2 == 1)
                    {
                        logColor = " bgcolor=\"#E6E6E6\"";
                    }
                    else
                    {
                        logColor = "";
                    }
                    c++;
                    logFile.Write(string.Format("<tr{0}><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        logColor, c, WebUtility.HtmlEncode(n.Name), WebUtility.HtmlEncode(n.Artist),
                        WebUtility.HtmlEncode(n.Album), WebUtility.HtmlEncode(n.Path)));
                }

                logFile.Write("</table>");
            }

            logFile.Write("<hr />\n");

            // Closes the body and html elements opened by GetHTMLHeader; Close then flushes the
            // writer and releases the file.
            logFile.Write(@"<p>&nbsp;</p></body></html>");
            logFile.Close();
        }

        /// <summary>
        /// Static start of the page: doctype, inline styles for the Estilo classes used by
        /// headings, and the "top" anchor. It has no placeholders and is written directly, not
        /// passed through String.Format.
        /// </summary>
        static string GetHTMLHeader()
        {
            return @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<title>Log - Album Art Extracter for Rockbox</title>
<style type=""text/css"">
body {
	font-family: Verdana, Arial, Helvetica, sans-serif;    
}
.Estilo2 {
	font-size: x-large;
	font-weight: bold;
}
.Estilo3 {
	font-size: large;
	font-weight: bold;
}
body,td,th {
	font-size: x-small;
}
a:link {
	text-decoration: none;
}
a:visited {
	text-decoration: none;
}
a:hover {
	text-decoration: underline;
}
a:active {
	text-decoration: none;
}
.Estilo4 {
	font-size: small;
	font-weight: bold;
}
</style>
</head>
<body>
<p><span class=""Estilo2""><a name=""top"">Album Art Extracter for Rockbox</a></span><br />
  <a href=""http://author-blog.example/2008/09/album-art-extracter-for-rockbox.html"">http://author-blog.example/2008/09/album-art-extracter-for-rockbox.html</a></p>";
        }

        /// <summary>
        /// {0} receives the timestamp.
        /// </summary>
        static string GetLogTitle()
        {
            return @"<p class=""Estilo3"">Log - {0} </p>";
        }

        /// <summary>
        /// Passed through String.Format, so any literal brace added to this template must be
        /// doubled.
        /// </summary>
        static string GetSettingsUsed()
        {
            return @"<p><strong>{0}</strong> files processed successfully. </p>
<p><strong>Settings used:</strong><br />
 Album size: <strong>{3}</strong> pixels.<br />
  <input type=""checkbox"" {1} />
  Specify size in each filename.<br />
  <input type=""checkbox"" {2} />
  Include artist in filename.</p>
";
        }

        /// <summary>
        /// Nine placeholders, {0} to {8}, in the order the rows appear; GenerateReport supplies the
        /// counts in that same order.
        /// </summary>
        static string GetItemsTable()
        {
            return @"<table width=""500"" border=""1"" cellspacing=""0"" cellpadding=""3"">
  <tr>
    <th width=""413"" scope=""col"">Item</th>
    <th width=""77"" scope=""col"">#</th>
  </tr>
  <tr>
    <td><span class=""Estilo4"">No album and no artist </span><br />
    files with no album and no artist in the metadata cannot be processed because those are necessary for filename of album art. </td>
    <td align=""center"">{0}</td>
  </tr>
  <tr bgcolor=""#E6E6E6"">
    <td bgcolor=""#E6E6E6""><span class=""Estilo4"">No album </span><br />
    this is necessary for filename.</td>
    <td align=""center"">{1}</td>
  </tr>
  <tr>
    <td><span class=""Estilo4"">No artist</span> <br />
    this is necessary for filename but only if you checked to include it in filename. </td>
    <td align=""center"">{2}</td>
  </tr>
  <tr bgcolor=""#E6E6E6"">
    <td><span class=""Estilo4"">Error parsing metadata</span><br />
    it was no possible to parse metadata of the file, maybe it is corrupted or it is not complaint with the standard. </td>
    <td align=""center"">{3}</td>
  </tr>
  <tr>
    <td><span class=""Estilo4"">No album art </span><br />
      does not have album art embedded. </td>
    <td align=""center"">{4}</td>
  </tr>
  <tr bgcolor=""#E6E6E6"">
    <td><span class=""Estilo4"">Error extracting album art </span><br />
    it was no possible extract album art, maybe it is corrupted or incompatible format. </td>
    <td align=""center"">{5}</td>
  </tr>
  <tr>
    <td><span class=""Estilo4"">Error converting album art to bmp </span><br />
    There it was a error converting format of album art to bmp. </td>
    <td align=""center"">{6}</td>
  </tr>
  <tr bgcolor=""#E6E6E6"">
    <td><span class=""Estilo4"">Error moving bmp to final location </span><br />
    the final locatin is not writable or there is a file with the same name and can't be deleted. </td>
    <td align=""center"">{7}</td>
  </tr>
  <tr>
    <td><span class=""Estilo4"">Skipped</span><br />
      These are not errors, only files skipped because it was successfully processed another file with the same album name. </td>
    <td align=""center"">{8}</td>
  </tr>
</table>
";
        }

        /// <summary>
        /// Opens a five-column table and writes its header row; the caller writes the data rows and
        /// the closing tag.
        /// </summary>
        static string GetFullTableHeader()
        {
            return @"<table width=""995"" border=""0"" cellspacing=""0"" cellpadding=""3"">
<tr>
<th width=""35"" scope=""col"">#</th>
<th width=""190"" scope=""col"">Title</th>
<th width=""150"" scope=""col"">Artist</th>
<th width=""150"" scope=""col"">Album</th>
<th width=""440"" scope=""col"">File path </th>
</tr>
";
        }

        /// <summary>
        /// Two-column variant of the table for sections that show only the path.
        /// </summary>
        static string GetMinTableHeader()
        {
            return @"<table width=""995"" border=""0"" cellspacing=""0"" cellpadding=""3"">
  <tr>
    <th width=""35"" scope=""col"">#</th>
    <th width=""948"" scope=""col"">File path </th>
  </tr>
";
        }
    }
}
