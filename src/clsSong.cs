using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace myTunes
{
    class clsSong
    {
        public string fileName;
        public string folderName;
        public string songName;
        public string albumName;
        public string artistName;
        public clsSong(string fName)
        {
            fileName = fName;
            folderName = fileName.Substring(0, fileName.LastIndexOf('/'));




            // The path must end in artist/album/file.ext. For example, Music/A/B/C.mp3 gives
            // artist A, album B and song C.
            string[] sng = fileName.Split('/');
            songName = sng[sng.Length-1];
            songName = songName.Substring(0, songName.LastIndexOf("."));
            albumName = sng[sng.Length-2];
            artistName = sng[sng.Length-3];
        }
    }
}
