/*
 * Holds a file's path and, when the second constructor is used, the name, artist and album read
 * for it. All four are set only at construction and exposed read-only.
 */
namespace iPodAlbumArtExtracter.AppClass
{
    class FileItem
    {
        private string _path;
        private string _name;
        private string _artist;
        private string _album;

        public string Path
        {
            get { return _path; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Artist
        {
            get { return _artist; }
        }

        public string Album
        {
            get { return _album; }
        }

        /// <summary>
        /// With only a path, Name, Artist and Album stay null.
        /// </summary>
        public FileItem(string path)
        {
            _path = path;
        }

        public FileItem(string path, string name, string artist, string album)
        {
            _path = path;
            _name = name;
            _artist = artist;
            _album = album;
        }
    }
}
