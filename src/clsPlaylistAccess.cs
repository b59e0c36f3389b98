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
            // The playlist is written fresh. Errors while writing are swallowed, which can leave a
            // partial file.
            if (File.Exists(playlistFileName))
            {
                File.Delete(playlistFileName);
            }
            StreamWriter sw = new StreamWriter(playlistFileName);
            try
            {
                foreach (string line in playlist)
                {
                    sw.WriteLine(line);
                }
                sw.Close();
            }
            catch { }
        }
    }
}
