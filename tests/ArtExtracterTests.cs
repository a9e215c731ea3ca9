/*
 * Exercises ArtExtracter.ProcessFile directly on songs written into a TestIpod folder, without the
 * form. Each test gets a fresh instance, so the constructor resets the static Reporter and points
 * output at the test music folder. Art files are then checked by name, format and pixel size, and
 * Report turns the run's totals into a comma-separated count string.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iPodAlbumArtExtracter.AppClass;
using Xunit;

namespace iPodAlbumArtExtracter.Tests
{
    public class ArtExtracterTests
    {
        private TestIpod _ipod = new TestIpod();
        private ArtExtracter _extracter = new ArtExtracter();

        public ArtExtracterTests()
        {
            Reporter.Reset();
            _extracter.FinalPath = _ipod.Music;
        }

        /// <summary>
        /// Generates the report with the extracter's current settings first, then returns
        /// TestIpod's summary of the counts.
        /// </summary>
        private string Report()
        {
            Reporter.GenerateReport(_extracter.WithArtist, _extracter.IncludeSizeInFilename, _extracter.AlbumArtSize);
            return _ipod.SummaryCounts();
        }

        [Fact]
        public void FilesThatCannotBeNamedOrReadAreRecordedAndNotExtracted()
        {
            // A missing album, a missing artist, both missing, a zero-size picture and a non-audio
            // body all return true, while a .txt file returns false.
            Assert.True(_extracter.ProcessFile(_ipod.AddSong("noalbum.mp3", "Artist", null, null, 40, 30)));
            Assert.True(_extracter.ProcessFile(_ipod.AddSong("noartist.mp3", null, "Album", null, 40, 30)));
            Assert.True(_extracter.ProcessFile(_ipod.AddSong("neither.mp3", null, null, null, 40, 30)));
            Assert.True(_extracter.ProcessFile(_ipod.AddSong("nopicture.mp3", "Artist", "Album", null, 0, 0)));
            string unreadable = Path.Combine(_ipod.Music, "F00/unreadable.mp3");
            System.IO.File.WriteAllText(unreadable, "not music");
            Assert.True(_extracter.ProcessFile(new FileInfo(unreadable)));
            string text = Path.Combine(_ipod.Music, "F00/notes.txt");
            System.IO.File.WriteAllText(text, "not music");
            Assert.False(_extracter.ProcessFile(new FileInfo(text)));

            Assert.Equal("1,1,1,1,1,0,0,0,0", Report());
            Assert.Equal(0, Reporter.GetNumCompleted());
            // None of these cases may leave an art file in the output folder.
            Assert.Empty(Directory.GetFiles(_ipod.Music));
        }

        [Fact]
        public void ExistingArtIsSkippedUnlessOverwriteIsTicked()
        {
            FileInfo song = _ipod.AddSong("a.mp3", "Artist", "Album", null, 40, 30);
            // The second call finds the art already written and leaves the completed count at 1;
            // once OverwriteFile is set, the third call writes it again.
            _extracter.ProcessFile(song);
            _extracter.ProcessFile(song);
            Assert.Equal(1, Reporter.GetNumCompleted());
            _extracter.OverwriteFile = true;
            _extracter.ProcessFile(song);
            Assert.Equal(2, Reporter.GetNumCompleted());
            Assert.Equal("0,0,0,0,0,0,0,0,1", Report());
        }

        /// <summary>
        /// The source art is 40x30. Without custom size it keeps that size; with custom size and
        /// AlbumArtSize 25 it becomes 25x25, and the name gains .25x25 only when size-in-filename
        /// is also on.
        /// </summary>
        [Theory]
        [InlineData(false, true, "BMP", "Album.bmp", 40, 30)]
        [InlineData(true, true, "JPG", "Album.25x25.jpg", 25, 25)]
        [InlineData(true, false, "BMP", "Album.bmp", 25, 25)]
        public void ArtIsSavedAtItsOwnOrACustomSize(bool customSize, bool sizeInFilename, string format, string name, int width, int height)
        {
            _extracter.CustomSizeAlbumArt = customSize;
            _extracter.IncludeSizeInFilename = sizeInFilename;
            _extracter.AlbumArtSize = 25;
            _extracter.FormatOutput = format;
            _extracter.ProcessFile(_ipod.AddSong("a.mp3", "Artist", "Album", null, 40, 30));

            using (Image art = Image.FromFile(Path.Combine(_ipod.Music, name)))
            {
                Assert.Equal(format == "BMP" ? ImageFormat.Bmp : ImageFormat.Jpeg, art.RawFormat);
                Assert.Equal(new Size(width, height), art.Size);
            }
        }

        [Fact]
        public void ArtStoredWithAPaletteIsExtracted()
        {
            // The picture is embedded as GIF, a palette format, yet a BMP must still appear.
            _extracter.ProcessFile(_ipod.AddSong("a.mp3", "Artist", "Album", null, 40, 30, ImageFormat.Gif));
            Assert.True(System.IO.File.Exists(Path.Combine(_ipod.Music, "Album.bmp")));
        }

        [Fact]
        public void ArtistAlbumNamePrefersTheAlbumArtistAndReplacesWhatAFileNameCannotHold()
        {
            _extracter.WithArtist = true;
            // Band is passed as album artist and replaces Singer in the name. Slash, colon and
            // question mark each become underscores, e.g. A/B: C? becomes A_B_ C_; without an
            // album artist the track artist is used.
            _extracter.ProcessFile(_ipod.AddSong("a.mp3", "Singer", "A/B: C?", "Band", 40, 30));
            _extracter.ProcessFile(_ipod.AddSong("b.mp3", "Singer", "Solo", null, 40, 30));

            Assert.True(System.IO.File.Exists(Path.Combine(_ipod.Music, "Band-A_B_ C_.bmp")));
            Assert.True(System.IO.File.Exists(Path.Combine(_ipod.Music, "Singer-Solo.bmp")));
        }
    }
}
