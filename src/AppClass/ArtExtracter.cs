/*
 * Extracts the embedded cover picture from one audio file at a time and writes it as an image file
 * named after the album. ProcessFile drives each file through the steps: it filters by extension,
 * reads the tags with TagLib, checks them with ValidateTags, builds the target path with
 * GenerateFileName, checks for an existing file, and then ExtractAlbumArt decodes the picture,
 * optionally resizes it and saves it. Every outcome except an unsupported extension goes to one of
 * Reporter's static lists, so Reporter.Reset must run before the first file. The properties are
 * read on every call, so they should be set before processing starts.
 */
using System;
using System.IO;
using TagLib;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace iPodAlbumArtExtracter.AppClass
{
    class ArtExtracter
    {
        /// <summary>
        /// Output directory; with the default empty string, Path.Combine leaves the file name
        /// relative to the current directory.
        /// </summary>
        private string _finalPath = "";
        /// <summary>
        /// Edge length in pixels of the square output, used only when CustomSizeAlbumArt is true.
        /// </summary>
        private int _size = 100;
        private Boolean _includeSizeInFilename;
        private Boolean _customSizeAlbumArt;
        private bool _overwriteFile;
        /// <summary>
        /// Sets both the extension, lower-cased, and the encoder: exactly "BMP" saves a bitmap, and
        /// any other value, including "bmp", saves a JPEG.
        /// </summary>
        private string _formatOutput = "BMP";
        private bool _withArtist;
        /// <summary>
        /// Lower-case extensions with their leading dot; the lookup ignores case because
        /// ProcessFile lower-cases the file's extension first.
        /// </summary>
        ArrayList _supportedFiles = new ArrayList();

        public bool CustomSizeAlbumArt
        {
            get { return _customSizeAlbumArt; }
            set { _customSizeAlbumArt = value; }
        }

        public string FormatOutput
        {
            get { return _formatOutput; }
            set { _formatOutput = value; }
        }

        public bool WithArtist
        {
            get { return _withArtist; }
            set { _withArtist = value; }
        }

        public bool IncludeSizeInFilename
        {
            get { return _includeSizeInFilename; }
            set { _includeSizeInFilename = value; }
        }

        public bool OverwriteFile
        {
            get { return _overwriteFile; }
            set { _overwriteFile = value; }           
        }

        public int AlbumArtSize
        {
            get { return _size; }
            set { _size = value; }
        }

        public string FinalPath
        {
            get { return _finalPath; }
            set { _finalPath = value; }
        }

        public ArtExtracter()
        {
            _supportedFiles.Add(".aac");
            _supportedFiles.Add(".mp3");
            _supportedFiles.Add(".wma");
            _supportedFiles.Add(".wmv");
            _supportedFiles.Add(".asf");
            _supportedFiles.Add(".ogg");
            _supportedFiles.Add(".mpeg");
            _supportedFiles.Add(".mpg");
            _supportedFiles.Add(".flac");
            _supportedFiles.Add(".mpc");
            _supportedFiles.Add(".mp+");
            _supportedFiles.Add(".mpp");
            _supportedFiles.Add(".wav");
            _supportedFiles.Add(".wv");
            _supportedFiles.Add(".m4a");
        }

        /// <summary>
        /// Requires a non-empty album, a non-empty first performer and at least one picture, even
        /// when the artist is not used in the file name. Each failure is reported to exactly one
        /// Reporter list and returns false. The both-missing check runs first, so a file missing
        /// both fields lands only in that list. Any exception while reading the tags is reported as
        /// a parse error instead.
        /// </summary>
        private bool ValidateTags(TagLib.File file)
        {
            try
            {
                if (String.IsNullOrEmpty(file.Tag.Album) && String.IsNullOrEmpty(file.Tag.FirstPerformer))
                {
                    Reporter.NoAlbumArtist(new FileItem(file.Name, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                    return false;
                }

                if (String.IsNullOrEmpty(file.Tag.Album))
                {
                    Reporter.NoAlbum(new FileItem(file.Name, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                    return false;
                }

                if (String.IsNullOrEmpty(file.Tag.FirstPerformer))
                {
                    Reporter.NoArtist(new FileItem(file.Name, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                    return false;
                }

                if (file.Tag.Pictures.Length <= 0)
                {
                    Reporter.NoPicture(new FileItem(file.Name, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                    return false;
                }
            }
            catch (System.Exception)
            {
                Reporter.ErrorParse(new FileItem(file.Name));
                return false;
            }
            return true;

        }

        /// <summary>
        /// Example: album "A/B", size 100 with CustomSizeAlbumArt and IncludeSizeInFilename both
        /// on, and format "BMP" gives "A_B.100x100.bmp" under FinalPath. With WithArtist and
        /// performer "Band" the name is "Band-A_B.100x100.bmp". The size part needs both flags. The
        /// whole name is sanitized, so a slash in the artist is replaced too.
        /// </summary>
        private string GenerateFileName(FileInfo fi, TagLib.File file)
        {
            string ext = _formatOutput.ToLower();
            string filename = "";
            string size = "";
            if (_customSizeAlbumArt && _includeSizeInFilename)
            {
                size = string.Format(".{0}x{0}", _size);
            }
            if (!_withArtist)
            {
                filename = UtilHelper.SanitizeFileName(file.Tag.Album);
            }
            else
            {
                string artist = file.Tag.FirstPerformer;
                // A non-empty album artist takes precedence over the first performer, so tracks
                // that share an album artist get the same file name even when their performers
                // differ.
                if (!(file.Tag.FirstAlbumArtist == null || file.Tag.FirstAlbumArtist.Equals("")))
                {
                    artist = file.Tag.FirstAlbumArtist;
                }
                filename = string.Format("{0}-{1}", artist, file.Tag.Album);
                filename = UtilHelper.SanitizeFileName(filename);
            }
            return Path.Combine(_finalPath, string.Format("{0}{1}.{2}", filename, size, ext));
        }

        /// <summary>
        /// Returns false only for an unsupported extension. Every other path reports its outcome
        /// and returns true, so the result tells whether the file was taken up, not whether art was
        /// written.
        /// </summary>
        public bool ProcessFile(FileInfo fi)
        {
            if (!_supportedFiles.Contains(fi.Extension.ToLower()))
            {
                return false;
            }

            TagLib.File file;
            try
            {
                file = TagLib.File.Create(fi.FullName);
                // A tag with no fields is treated as a parse failure and reported through the same
                // catch as a read error.
                if (file.Tag.IsEmpty)
                {
                    throw new System.Exception();
                }
            }
            catch (System.Exception)
            {
                Reporter.ErrorParse(new FileItem(fi.FullName));
                return true;
            }

            if (!ValidateTags(file))
            {
                return true;
            }

            string artFileName = GenerateFileName(fi, file);

            try
            {
                // If the target exists and OverwriteFile is off, the file is reported as skipped.
                // Because names come from the album, the second and later tracks of an album
                // normally end up here once the first has been saved.
                if (System.IO.File.Exists(artFileName) && !_overwriteFile)
                {
                    throw new System.Exception();
                }
            }
            catch (System.Exception)
            {
                Reporter.AlreadyExtracted(new FileItem(artFileName, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                return true;
            }

            ExtractAlbumArt(file, artFileName);
            return true;
        }

        private void ExtractAlbumArt(TagLib.File file, string artfilename)
        {
            byte[] array;
            MemoryStream ms;
            try
            {
                // If reading the first picture's data throws, the second picture is tried. Any
                // failure, including an empty picture array, is reported as an extraction error,
                // and nothing is written.
                IPicture[] pictures = file.Tag.Pictures;
                try
                {
                    array = pictures[0].Data.Data;
                }
                catch (System.Exception)
                {
                    array = pictures[1].Data.Data;
                }
                ms = new MemoryStream(array);
            }
            catch (System.Exception)
            {
                Reporter.ErrorPictureExtract(new FileItem(artfilename, file.Tag.Title, file.Tag.FirstPerformer, file.Tag.Album));
                return;
            }
            try
            {
                // The MemoryStream is disposed only after the image has been drawn and disposed,
                // because an image loaded from a stream keeps reading from that stream while it is
                // in use.
                Image result = Image.FromStream(ms);
                int finalX = _size;
                int finalY = _size;
                // Without a custom size the picture is redrawn at its own dimensions. With one it
                // is stretched to a square whatever its aspect ratio: a 500x400 picture becomes
                // 100x100 when the size is 100.
                if (!_customSizeAlbumArt)
                {
                    finalX = result.Size.Width;
                    finalY = result.Size.Height;
                }

                PixelFormat pixelFormat = result.PixelFormat;
                // Graphics.FromImage throws for indexed pixel formats, so palette images are drawn
                // onto a 24-bit RGB bitmap instead.
                if ((pixelFormat & PixelFormat.Indexed) != 0)
                {
                    pixelFormat = PixelFormat.Format24bppRgb;
                }
                using (Bitmap thumb = new Bitmap(finalX, finalY, pixelFormat))
                using (Graphics g = Graphics.FromImage(thumb))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(result, 0, 0, thumb.Width, thumb.Height);
                    result.Dispose();
                    // The existing file is deleted first so that Save writes a fresh file. This
                    // point is reached only when ProcessFile found no file or OverwriteFile is
                    // set.
                    if (System.IO.File.Exists(artfilename))
                    {
                        System.IO.File.Delete(artfilename);
                    }
                    ImageFormat imgForm = ImageFormat.Jpeg;
                    if (_formatOutput.Equals("BMP"))
                    {
                        imgForm = ImageFormat.Bmp;
                    }
                    thumb.Save(artfilename, imgForm);
                    Reporter.Completed(new FileItem(artfilename));
                }
            }
            catch (System.Exception)
            {
                // Any failure in decoding, drawing or saving is reported under the audio file's
                // name rather than the target path.
                Reporter.ErrorConvertBmp(new FileItem(file.Name));
            }
            ms.Dispose();
        }
    }
}
