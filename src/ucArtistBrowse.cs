/*
 * A user control that stacks an artist view, an album list and an album strip and routes their
 * events. Choosing an artist copies the parent form's album images whose keys start with that
 * artist's folder into albumList, hands that list to the strip and loads the album list with type
 * 1, while choosing an album in the strip reloads the list with type 0. Added artists and songs go
 * onto the parent's playList. setParentForm must run first, since every handler but the
 * album-strip one reads parentForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public partial class ucArtistBrowse : UserControl
    {
        /// <summary>
        /// One list reused for every artist choice: it is cleared and refilled in place, and the
        /// strip is handed this same object.
        /// </summary>
        public System.Collections.Generic.SortedList<string, Image> albumList = new System.Collections.Generic.SortedList<string, Image>();
        internal MyPlayer parentForm;
        public System.Collections.Generic.SortedList<string, Image> imgList;
        public System.Collections.Generic.SortedList<string, string> artistList;

        public ucArtistBrowse()
        {
            InitializeComponent();
            ucArtistView1.artistSelected += new ucArtistView.aSelected(ucArtistView1_artistSelected);
            ucArtistView1.artistAdded += new ucArtistView.aAdded(ucArtistView1_artistAdded);
            ucAlbumList1.songSelected += new ucAlbumList.sSelected(ucAlbumList1_songSelected);
            ucAlbumList1.addSong += new ucAlbumList.sadd(ucAlbumList1_addSong);
            ucAlbumStrip1.albumSelected += new ucAlbumStrip.alSelected(ucAlbumStrip1_albumSelected);
        }

        void ucAlbumList1_addSong(string temp)
        {
            parentForm.playList.Add(temp);
        }

        public void setArtistList(System.Collections.Generic.SortedList<string, string> aList)
        {
            artistList = aList;
            ucArtistView1.artistList = artistList;
        }

        void ucArtistView1_artistAdded(string artistDir)
        {
            List<string> songs = clsFolderAccess.getArtistSongs(artistDir);
            foreach (string songFileName in songs)
            {
                parentForm.playList.Add(songFileName);
            }

        }

        void ucAlbumStrip1_albumSelected(string albDir)
        {
            ucAlbumList1.type = 0;
            ucAlbumList1.updateAlbum(albDir);
        }

        void ucAlbumList1_songSelected(string temp)
        {
            parentForm.ucAlbumList1_songSelected(temp);
        }

        void ucArtistView1_artistSelected(string artistDir)
        {
            albumList.Clear();
            for (int i = 0; i <= parentForm.albumImages.Count - 1; i++)
            {
                // A prefix match on the key, so for the artist folder Music/A an album key such as
                // Music/A/B is kept.
                if (parentForm.albumImages.Keys[i].StartsWith(artistDir))
                {

                    albumList.Add(parentForm.albumImages.Keys[i], parentForm.albumImages.Values[i]);
                }



            }

            ucAlbumStrip1.imgList = albumList;
            ucAlbumList1.type = 1;
            ucAlbumList1.updateAlbum(artistDir);
            ucAlbumStrip1.Invalidate();
        }

        public void setParentForm (MyPlayer temp)
        {
            parentForm = temp;
            ucAlbumList1.parentForm = temp;
        }
    }
}
