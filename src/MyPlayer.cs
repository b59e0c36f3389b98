/*
 * Main window that ties the album cover view, the song list, the playback panel, the volume
 * control and the menu bar together around a shared playlist of song file names. The constructor
 * restores the saved playlist from the storage card and loads its first song, and Load wires the
 * child controls' events to this form and starts a background scan. The scan runs in two steps:
 * setUpDirs finds album folders, builds the artist list and fills the cover view, and only then
 * starts setUpSongs, which reads allSongDirs. Playback walks playList by nowPlayingIndex, wrapping
 * at both ends, and savePlaylist writes the list back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;

namespace myTunes
{
    public partial class MyPlayer : Form
    {
        [DllImport("coredll.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        private const int SW_MINIMIZED = 6;

        /// <summary>
        /// Gives the form a control box with minimize and maximize buttons, then has the native
        /// ShowWindow minimize it through its window handle.
        /// </summary>
        internal void Minimize()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = true;
            this.MinimizeBox = true;
            this.MaximizeBox = true;
            ShowWindow(this.Handle, SW_MINIMIZED);
        }

        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyPlayer));
        private Microsoft.WindowsMobile.Status.SystemState ss = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.ConnectionsCount);

        /// <summary>
        /// moved and dist, together with init, track the drag on the current-song panel that slides
        /// the album list open or shut.
        /// </summary>
        public int moved = 0;
        public int dist = 0;
        private string path;

        // The playlist 
        public List<string> playList = new List<string>();

        /// <summary>
        /// Artist folder name mapped to that artist folder's path, filled by getArtists.
        /// </summary>
        public SortedList<string, string> Artists = new SortedList<string, string>();

        // The scan's shared list from the start, so the menu bar's song list that Load hands it
        // to fills as the scan runs.
        internal SortedList<string, clsSong> allSongs = clsFolderAccess.allSongsList;

        // All directories of all folders with songs
        public List<string> allSongDirs;

        public List<string> Albums;

        public string startDir = @"Storage card/Music/";
        public string playlistString = @"Storage card/Music/MyTunes.tmpls";

        // Index for allalbumDir for the current Album
        public int currentAlbumIndex = 0;

        // Index for Playlist for the current song
        public int nowPlayingIndex = 0;

        // Images of the ablums
        public SortedList<string, Image> albumImages;

        public Point init;
        #region Threads
        // Thread to get all the songs
        public Thread allSongsThread;
        public Thread allSongDirsThread;
        #endregion

        public ucSong currentSong;
        public ucPlaylist currentPlaylist;
       

        public MyPlayer()
        {
            path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            InitializeComponent();

            // Without a saved playlist file playList stays empty and no song is loaded.
            if (File.Exists(playlistString))
            {
                playList = clsPlaylistAccess.readPlaylist(playlistString);
            }
            if (playList.Count > 0)
            {
                // Only the first saved song is loaded; nowPlayingIndex starts at 0 to match it.
                ucControlPanel1.loadSong(new clsSong(playList[0]));
            }

            this.Refresh();
        }


        private void MyPlayer_Load(object sender, EventArgs e)
        {
            ucMenuBar1.parentForm = this;
            ucControlPanel1.parentForm = this;
            ucAlbumList1.parentForm = this;
            ucAlbumList1.pnlCurrentSong.MouseDown += new MouseEventHandler(pnlCurrentSong_MouseDown);
            ucAlbumList1.pnlCurrentSong.MouseUp += new MouseEventHandler(pnlCurrentSong_MouseUp);
            ucAlbumList1.songSelected += new ucAlbumList.sSelected(ucAlbumList1_songSelected);
            ucAlbumList1.addSong += new ucAlbumList.sadd(ucAlbumList1_addSong);
            ucVolume1.volumeChanged += new ucVolume.volChanged(ucVolume1_volumeChanged);
            ucAlbumArt1.albumChanged += new ucAlbumArt.albChanged(ucAlbumArt1_albumChanged);

            // Threadstart for Getting songs and album art
            allSongsThread = new Thread(setUpSongs);

            // Threadstart for Getting album directories.
            allSongDirsThread = new Thread(setUpDirs);
            // Only the folder thread starts here; it starts allSongsThread itself once allSongDirs
            // exists.
            allSongDirsThread.Start();

            currentPlaylist = ucMenuBar1.currentPlaylist;
            currentPlaylist.songSelected += new ucPlaylist.sSelected(currentPlaylist_songSelected);

            currentPlaylist = ucMenuBar1.currentPlaylist;
            this.ucControlPanel1.songFinished += new ucControlPanel.songEnded(ucControlPanel1_songFinished);
            ucMenuBar1.allSongs.songlist = allSongs;

            // Starts the volume control at the player's current volume; later changes flow back
            // through ucVolume1_volumeChanged.
            ucVolume1.setVolume(ucControlPanel1.Player.settings.volume);
        }
        #region Handler

        internal void ucAlbumList1_addSong(string temp)
        {
            // Queues a song at the end of the playlist without playing it; duplicates are kept.
            playList.Add(temp);
        }

        internal void currentPlaylist_songSelected(string temp)
        {
            ucControlPanel1.play(new clsSong(temp));
            // Takes the first entry equal to the chosen file, so with duplicates the earliest
            // becomes current; if none matches, nowPlayingIndex keeps its value.
            for (int i = 0; i < playList.Count; i++)
            {
                if (playList[i].Equals(temp))
                {
                    nowPlayingIndex = i;
                    break;
                }
            }

            this.ucMenuBar1.currentPlaylist.currentSongIndex = nowPlayingIndex;
        }

        void ucControlPanel1_songFinished(clsSong curSong)
        {
            // Playback continues through the playlist each time the control panel reports a
            // finished song.
            playNextSong();
        }

        #endregion

        #region Playlist Changes

        public void playNextSong()
        {
            // Wraps around: with 3 entries, index 2 goes to 0, as does an index left past the end.
            // Nothing to play in an empty playList; the playlist view is then given the new index.
            if (playList.Count == 0)
            {
                return;
            }
            if (nowPlayingIndex >= playList.Count - 1)
            {
                nowPlayingIndex = 0;
            }
            else
            {
                nowPlayingIndex++;
            }
            ucControlPanel1.play(new clsSong(playList[nowPlayingIndex]));
            this.ucMenuBar1.currentPlaylist.currentSongIndex = nowPlayingIndex;
        }
        public void playPreviousSong()
        {
            // Wraps around the other way: index 0, or an index past Count, goes to the last entry.
            if (playList.Count == 0)
            {
                return;
            }
            if (nowPlayingIndex == 0 || nowPlayingIndex > playList.Count)
            {
                nowPlayingIndex = playList.Count - 1;
            }
            else
            {
                nowPlayingIndex--;
            }
            ucControlPanel1.play(new clsSong(playList[nowPlayingIndex]));
            this.ucMenuBar1.currentPlaylist.currentSongIndex = nowPlayingIndex;
        }
        #endregion


        internal void ucAlbumArt1_albumChanged(int change)
        {
            // Nothing happens until the folder scan has filled allSongDirs. change 1 steps to the
            // previous folder and -1 to the next, wrapping at both ends: with 5 folders, index 0
            // and change 1 gives 4, index 4 and change -1 gives 0, index 2 and change 1 gives 1.
            if (allSongDirs != null && allSongDirs.Count > 0)
            {
                if (currentAlbumIndex == 0 && change == 1)
                {
                    currentAlbumIndex = allSongDirs.Count - 1;
                }
                else if (currentAlbumIndex == allSongDirs.Count - 1 && change == -1)
                {
                    currentAlbumIndex = 0;
                }
                else
                {
                    currentAlbumIndex -= change;
                }

                ucAlbumArt1.updateGraphics();
                // Passes the same change on so cached covers shift instead of all being reloaded.
                updateAlbumControls(change);
            }

        }

        #region Helper-Methods

        /// <summary>
        /// Starts the Thread for all necessary operations
        /// </summary>
        public void setUpDirs()
        {
            // Get all directories containing songs and seting the thumbnail-controls
            allSongDirs = clsFolderAccess.getAllSongFolders(startDir);
            // Artists and the first covers are set up before the song scan starts, because
            // setUpSongs needs allSongDirs.
            getArtists();
            
            // A card without album folders has no cover to show.
            if (allSongDirs.Count > 0)
            {
                this.updateAlbumControls(0);
                ucAlbumArt1.updateGraphics();
            }

            allSongsThread.Start();
        }

        public void getArtists ()
        {
            foreach (string album in allSongDirs)
            {
                // Drops the album folder from the path, so Music/ArtistA/Album1 gives the key
                // ArtistA and the value Music/ArtistA.
                string temp = album.Substring(0, album.LastIndexOf('/'));
                if (!Artists.Values.Contains(album))
                {
                    try
                    {
                        // SortedList.Add throws on an existing key and the catch absorbs it, so
                        // each artist keeps the path of its first folder.
                        Artists.Add(temp.Substring(temp.LastIndexOf('/') + 1), temp);
                    }
                    catch
                    {
                        // do nothing, because artist already is in sorted list
                    }
                }
            }
        }

        public void setUpSongs()
        {
            this.allSongs = clsFolderAccess.getAllSongs(startDir);
            // Album art is looked up per folder in allSongDirs, which setUpDirs has filled before
            // starting this thread.
            albumImages = clsFolderAccess.getAlbumArt(allSongDirs);
            
        }

        /// <summary>
        /// Updates the three album-thumbnails. Change can have three states <para>1 -> Go right</para> <para>-1 -> Go left</para> <para>0 -> Update only middle thumbnail</para>
        /// </summary>
        /// <param name="change"></param>
        public void updateAlbumControls(int change)
        {
            // The scan thread hands this to the UI thread, which owns the controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new ucAlbumArt.albChanged(updateAlbumControls), change);
                return;
            }
            // Only change 0 reads the centre cover from disk; for 1 and -1 the centre comes from a
            // cached neighbour.
            if (change == 0) // Update everything
            {
                ucAlbumArt1.albumArt = clsFolderAccess.getImage(allSongDirs[currentAlbumIndex]);
            }
            if (change == -1) // Go "Left"
            {
                ucAlbumArt1.previousArt = ucAlbumArt1.albumArt;
                ucAlbumArt1.albumArt = ucAlbumArt1.nextArt;
            }
            if (change == 1) // Go "Right"
            {
                ucAlbumArt1.nextArt = ucAlbumArt1.albumArt;
                ucAlbumArt1.albumArt = ucAlbumArt1.previousArt;
            }
            else // only update right thumbnail
            {
                // Runs for 0 and -1, since this else pairs only with change == 1: after going left
                // the old next cover is now the centre and the cover after it is loaded, using the
                // first folder after the last.
                if (currentAlbumIndex < allSongDirs.Count - 1) // if it is not the last album just use the next-album's thumbnail as image
                {
                    ucAlbumArt1.nextArt = clsFolderAccess.getImage(allSongDirs[currentAlbumIndex + 1]);
                }
                else // else just use the first-album's thumbnail as image
                {
                    ucAlbumArt1.nextArt = clsFolderAccess.getImage(allSongDirs[0]);
                }
            }
            // After going right or a full refresh the previous cover is reloaded, using the last
            // folder when the index is 0.
            if (change == 0 || change == 1)
            {
                if (currentAlbumIndex > 0)// if it is not the first album just use the previous-album's thumbnail as image
                {
                    ucAlbumArt1.previousArt = clsFolderAccess.getImage(allSongDirs[currentAlbumIndex - 1]);
                }
                else
                {
                    ucAlbumArt1.previousArt = clsFolderAccess.getImage(allSongDirs[allSongDirs.Count - 1]);
                }
            }
            // On every change the album list shows the current folder's songs.
            this.ucAlbumList1.updateAlbum(allSongDirs[currentAlbumIndex]);
        }

        #endregion

        #region Handler's
        private void ucVolume1_volumeChanged(int volume)
        {
            ucControlPanel1.Player.settings.volume = volume;
        }

        #endregion
        #region Listcontrol
        internal void ucAlbumList1_songSelected(string temp)
        {
            ucControlPanel1.play(new clsSong(temp));
            // Plays the chosen song at once and also appends it to the playlist; nowPlayingIndex
            // is not moved.
            playList.Add(temp);
        }
        #endregion
        #region Shading
        private void pnlCurrentSong_MouseUp(object sender, MouseEventArgs e)
        {
            tmrShadeMov.Enabled = false;
            tmrShadeFinish.Enabled = true;
        }

        private void pnlCurrentSong_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises the list above the album art so it can slide down over it.
            ucAlbumList1.BringToFront();
            tmrShadeMov.Enabled = true;
            init = Control.MousePosition;
            moved = 0;
            dist = 0;
        }

        private void tmrShadeMov_Tick(object sender, EventArgs e)
        {
            // moved is the total vertical travel since the press, because init is not moved here.
            moved = Control.MousePosition.Y - init.Y;
            // The list height follows the finger's screen Y only while it stays strictly between
            // the panel height and the control panel's top, so the list neither vanishes nor
            // covers the playback controls.
            if (!(Control.MousePosition.Y <= ucAlbumList1.pnlCurrentSong.Height
                || Control.MousePosition.Y >= ucControlPanel1.Top)
                )
            {
                ucAlbumList1.Height = Control.MousePosition.Y;
            }
        }

        private void tmrShadeFinish_Tick(object sender, EventArgs e)
        {
            // On release the list opens fully to the control panel's top if the finger ended below
            // where it started, otherwise it shrinks to the current-song panel; the timer acts
            // once.
            if (moved > 0)
            {
                ucAlbumList1.Height = ucControlPanel1.Top;
            }
            else
            {
                ucAlbumList1.Height = ucAlbumList1.pnlCurrentSong.Height;
            }
            tmrShadeFinish.Enabled = false;
        }
        #endregion

        public void savePlaylist()
        {
            // Writes to the same file the constructor reads, so the queue survives a restart.
            clsPlaylistAccess.writePlaylist(playlistString, playList);
        }
    }
}
