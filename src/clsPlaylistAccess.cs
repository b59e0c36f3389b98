using System.Collections.Generic;
using System.IO;

namespace myTunes
{
    class clsPlaylistAccess
    {
        /// <summary>
        /// Reads each line of the playlist file; stops at the first read error.
        /// </summary>
        /// <param name="playlistFile">Playlist file to read.</param>
        /// <returns></returns>
        public static List<string> readPlaylist(string playlistFile)
        {
            List<string> playlist = new List<string>();
            // The reader is opened outside the try, so a missing file throws to the caller. Read
            // errors are swallowed, and the lines read so far are returned.
            StreamReader sr = new StreamReader(playlistFile);
            try
            {
                // Each line becomes one entry in file order, empty lines included.
                while (!sr.EndOfStream)
                {
                    playlist.Add(sr.ReadLine());
                }
                sr.Close();
            }
            catch { }
            return playlist;
        }

        public static void writePlaylist(string playlistFileName, List<string> playlist)
        {
            // The playlist is written fresh to a new file, which replaces the old one only once
            // it is whole. An error while writing reaches the caller and leaves the old file.
            StreamWriter sw = new StreamWriter(playlistFileName + ".new");
            try
            {
                foreach (string line in playlist)
                {
                    sw.WriteLine(line);
                }
            }
            finally
            {
                sw.Close();
            }
            if (File.Exists(playlistFileName))
            {
                File.Delete(playlistFileName);
            }
            File.Move(playlistFileName + ".new", playlistFileName);
        }
    }
}
