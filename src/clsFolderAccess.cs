/*
 * Walks a music folder tree to collect song files, the folders that hold songs, and album art
 * images. Each get method wraps a recursive load method that fills one of three static lists, and
 * every caller shares those lists. Only the artist list is cleared before a walk, so the other two
 * grow with each call. Song files are picked by their mp3 or wma name ending, ignoring case. Art
 * loading scales a folder's picture to a fixed size and falls back to a default picture under
 * program files. It returns a 1x1 bitmap when anything throws.
 */
namespace myTunes
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Drawing;

    class clsFolderAccess
    {
        /// <summary>
        /// Song objects from every loadAllSongs walk, keyed by file name and then full path;
        /// nothing here clears it.
        /// </summary>
        internal static SortedList<string, clsSong> allSongsList = new SortedList<string, clsSong>();
        /// <summary>
        /// Folders holding at least one song, added once per folder per walk; walking the same tree
        /// again appends the same folders a second time.
        /// </summary>
        public static List<string> songDirectories = new List<string>();
        /// <summary>
        /// Song paths from the latest getArtistSongs walk. The same list object is returned, so a
        /// later call changes what earlier callers hold.
        /// </summary>
        public static List<string> artistSongs = new List<string>();
        /// <summary>
        /// Returns only the immediate subfolders of dirName, or an empty list when the folder does
        /// not exist.
        /// </summary>
        public static List<string> getFolders(string dirName)
        {
            List<string> folders = new List<string>();
            if (Directory.Exists(dirName))
            {
                foreach (String folder in Directory.GetDirectories(dirName))
                {
                    folders.Add(folder);
                }
            }
            return folders;
        }

        /// <summary>
        /// Returns song files lying directly in dirname, not in its subfolders, or an empty list
        /// when the folder is missing.
        /// </summary>
        public static List<string> getAlbumSongs(string dirname)
        {
            List<string> tempSong = new List<string>();
            if (Directory.Exists(dirname))
            {
                foreach (String song in Directory.GetFiles(dirname))
                {
                    if ((song.ToLower().EndsWith(".mp3")
                        || song.ToLower().EndsWith(".wma")))
                    {
                        tempSong.Add(song);
                    }
                }
            }
            return tempSong;
        }

        #region ArtistSongs

        /// <summary>
        /// Clears the shared list first, so the result holds only songs under dirname, taken from
        /// every subfolder level.
        /// </summary>
        public static List<string> getArtistSongs(string dirname)
        {
            artistSongs.Clear();
            loadArtistSongs(dirname);
            return artistSongs;
        }

        public static void loadArtistSongs(string dirname)
        {
            // Files are taken before subfolders, so a folder's songs come ahead of its children's.
            // Any exception, such as an unreadable folder, is swallowed. That ends the walk of
            // that folder and everything below it and keeps what was already added.
            try
            {
                foreach (string song in Directory.GetFiles(dirname))
                {
                    if ((song.ToLower().EndsWith(".mp3")
                        || song.ToLower().EndsWith(".wma")))
                    {
                        artistSongs.Add(song);
                    }
                }
                foreach (string subDir in Directory.GetDirectories(dirname))
                {
                    loadArtistSongs(subDir);
                }
            }
            catch { }
        }
        #endregion

        #region AllSongs
        /// <summary>
        /// Adds the songs under dirname to the shared sorted list and returns it; entries from
        /// earlier walks stay in it.
        /// </summary>
        public static SortedList<string, clsSong> getAllSongs(string dirname)
        {
            loadAllSongs(dirname);
            return allSongsList;
        }

        public static void loadAllSongs(string dirname)
        {

            // SortedList.Add throws on a key already present, as happens when the same tree is
            // walked twice. The empty catch then abandons the rest of that folder and its
            // subfolders.
            try
            {
                foreach (string song in Directory.GetFiles(dirname))
                {
                    if ((song.ToLower().EndsWith(".mp3")
                        || song.ToLower().EndsWith(".wma")))
                    {
                        // Keyed by file name and then the path, e.g. "Music/A/B/01.mp3" gives
                        // "01.mp3/Music/A/B/01.mp3", so the list sorts by file name and a second
                        // album's "01.mp3" is kept too.
                        allSongsList.Add(song.Substring(song.LastIndexOf('/') + 1) + "/" + song,
                            new clsSong(song));
                    }
                }
                foreach (string subDir in Directory.GetDirectories(dirname))
                {
                    loadAllSongs(subDir);
                }
            }
            catch { }

        }
        #endregion

        #region All Song Directories

        public static List<string> getAllSongFolders(string dirname)
        {
            loadAllSongFolders(dirname);
            return songDirectories;
        }

        public static void loadAllSongFolders(string dirname)
        {
            try
            {
                foreach (string song in Directory.GetFiles(dirname))
                {
                    if (song.ToLower().EndsWith("mp3")
                        || song.ToLower().EndsWith(".wma"))
                    {
                        // The break records a folder once, however many songs it holds, and the
                        // walk then continues into its subfolders.
                        songDirectories.Add(dirname);
                        break;
                    }
                }
                foreach (string subDir in Directory.GetDirectories(dirname))
                {
                    loadAllSongFolders(subDir);
                }
            }
            catch { }
        }
        #endregion

        #region images

        /// <summary>
        /// Takes folder.jpg from dirname and stretches it to 480x480 whatever its aspect ratio.
        /// Without one, the default picture is loaded. If that or anything else throws, a 1x1
        /// bitmap comes back, so callers always receive an image.
        /// </summary>
        public static Image getImage(string dirname)
        {
            try
            {
                foreach (string img in Directory.GetFiles(dirname, "folder.jpg"))
                {
                    Image temp = new System.Drawing.Bitmap(img);
                    Bitmap newImage = new Bitmap(480, 480);
                    Graphics temp1 = Graphics.FromImage(newImage);
                    temp1.DrawImage(temp, new Rectangle(0, 0, 480, 480), 0, 0, temp.Width, temp.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
                    temp1.Dispose();
                    temp.Dispose();
                    return newImage;
                }
                return new Bitmap(@"program files/mytunes/fonepics/Default.JPG");
            }
            catch
            { }
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Builds a 100x100 thumbnail from AlbumArtSmall.jpg. Without one, it draws "artist -
        /// album", taken from the last two path parts, in 5-point blue text over the default small
        /// picture.
        /// </summary>
        public static Image getSmallImage(string dirname)
        {
            Image newImage;
            string albumname = "";
            string artistname = "";
            try
            {
                // For "Music/Artist/Album" this gives album "Album" and artist "Artist". A path
                // with no slash throws on the next line and ends in the 1x1 bitmap.
                albumname = dirname.Substring(dirname.LastIndexOf('/') + 1);
                artistname = dirname.Substring(0, dirname.LastIndexOf('/'));
                artistname = artistname.Substring(artistname.LastIndexOf('/') + 1);

                foreach (string img in Directory.GetFiles(dirname, "AlbumArtSmall.jpg"))
                {
                    Image temp = new System.Drawing.Bitmap(img);
                    newImage = new Bitmap(100, 100);
                    Graphics temp1 = Graphics.FromImage(newImage);
                    temp1.DrawImage(temp, new Rectangle(0, 0, 100, 100), 0, 0, temp.Width, temp.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
                    temp1.Dispose();
                    temp.Dispose();
                    return newImage;
                }
                newImage = new Bitmap(@"program files/mytunes/fonepics/DefaultSmall.JPG");
                Graphics g = Graphics.FromImage(newImage);
                g.DrawString(artistname + " - " + albumname,
                    new Font("Tahoma", 5, FontStyle.Regular),
                    new SolidBrush(Color.RoyalBlue), new Rectangle(0, 0, 100, 100));
                g.Dispose();
                return newImage;
            }
            catch { }
            return new Bitmap(1, 1);

        }

        /// <summary>
        /// Maps each album folder to its thumbnail. A folder listed twice makes SortedList.Add
        /// throw out of this method, because nothing here catches it.
        /// </summary>
        public static SortedList<string, Image> getAlbumArt(List<String> albumList)
        {
            SortedList<string, Image> albumart = new SortedList<string, System.Drawing.Image>();

            foreach (String albumdir in albumList)
            {
                albumart.Add(albumdir, getSmallImage(albumdir));
            }
            return albumart;
        }
        #endregion
    }
}
