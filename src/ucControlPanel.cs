/*
 * Wraps a Windows Media Player control with play, previous and next buttons, a seek bar and a
 * rotating song-info line. Once play(clsSong) starts a song, tmrPlayer polls the player each
 * second to move the bar and raises songFinished when the state leaves the playing-related states.
 * Dragging the bar swaps that timer for tmrPositionMoved, which follows the mouse, and releasing
 * seeks the player. Other timers rotate the info line every 3 seconds and pause or resume playback
 * on headset and call changes. parentForm must be set before next, previous or a tap on the info
 * panel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace myTunes
{
    public partial class ucControlPanel : UserControl
    {

        internal delegate void songEnded(clsSong curSong);
        internal event songEnded songFinished;


        /// <summary>
        /// Drawn behind the seek bar by the panel's paint handler, cropped to the panel's size.
        /// </summary>
        Image background = new Bitmap("program files/mytunes/fonepics/Background.jpg");


        public AxWMPLib.AxWindowsMediaPlayer Player = new AxWMPLib.AxWindowsMediaPlayer();

        /// <summary>
        /// Position and length are in seconds; percentage, from 0 to 1, is shared by the polling
        /// and drag paths.
        /// </summary>
        double currentPos = 0;
        string currentPosString = "00:00";
        double songLength = 0;
        string durationString = "00:00";
        double percentage;
        /// <summary>
        /// The last headset state seen, so that only a change from one poll to the next pauses or
        /// resumes playback.
        /// </summary>
        public bool headphonesConnected = false;
        /// <summary>
        /// Set only when a call paused playing music, so only that case is resumed when the call
        /// ends.
        /// </summary>
        public bool incall = false;
        internal clsSong currentSong;
        internal clsSong previousSong, nextSong;
        internal MyPlayer parentForm;

        /// <summary>
        /// Chooses the shown line: 0 song name, 1 artist, 2 album.
        /// </summary>
        int infoLine = 0;

        public ucControlPanel()
        {
            InitializeComponent();
        }

        private void pnlSongPosition_Paint(object sender, PaintEventArgs e)
        {
            //draw background
            e.Graphics.DrawImage(background, pnlSongPosition.Bounds, 0, 0, pnlSongPosition.Width, pnlSongPosition.Height, GraphicsUnit.Pixel, new ImageAttributes());
            // The duration is drawn right-aligned in the last 70 px of the panel; drawing errors
            // are ignored.
            try
            {
                e.Graphics.DrawString(durationString, new Font("Tahoma", 6, FontStyle.Regular), new SolidBrush(Color.Black), new Rectangle(pnlSongPosition.Width - 70, 0, 70, pnlSongPosition.Height));
            }
            catch { }
        }

        private void pbPlay_Click(object sender, EventArgs e)
        {

            // With no song loaded, play(currentSong) throws on the null song, and this catch turns
            // the tap into no action.
            try
            {
                // Stopped, or undefined before the player has had any song, means nothing has
                // been started yet, so currentSong is played through play(clsSong), which also
                // starts the position timer. Any state other than playing resumes.
                if (Player.playState == WMPLib.WMPPlayState.wmppsStopped || Player.playState == WMPLib.WMPPlayState.wmppsUndefined) //no song playing
                {
                    play(currentSong);
                }
                else if (Player.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    pause();
                }
                else
                {
                    play();
                }
            }
            catch { }
        }

        public void play()
        {
            try
            {

                Player.Ctlcontrols.play();
                // The button then shows the pause image, so the next tap pauses; the image is read
                // from disk on each call.
                pbPlay.Image = new Bitmap("program files/mytunes/fonepics/pause.jpg");
            }
            catch { }
        }

        public void pause()
        {
            try
            {
                Player.Ctlcontrols.pause();
                pbPlay.Image = new Bitmap("program files/mytunes/fonepics/play.jpg");
            }
            catch { }
        }

        internal void play(clsSong song)
        {
            // The URL is set before play() so the new file is what starts, and the timer is
            // enabled afterwards to begin polling its position.
            currentSong = song;
            Player.URL = song.fileName;
            play();
            pnlCurrentSong.Invalidate();
            tmrPlayer.Enabled = true;


        }

        /// <summary>
        /// Only records the song and shows its name; a later play tap, while the player is stopped,
        /// starts it.
        /// </summary>
        internal void loadSong(clsSong song)
        {
            currentSong = song;
            pnlCurrentSong.Invalidate();
        }

        public void updateTicker()
        {

            currentPosString = Player.Ctlcontrols.currentPositionString;
            currentPos = Player.Ctlcontrols.currentPosition;
            songLength = Player.currentMedia.duration;
            durationString = Player.currentMedia.durationString;
            // The fraction played, from 0 to 1. For example, 30 s of a 120 s song gives 0.25, so
            // the bar is 120 px wide on a 480 px panel.
            // A duration the player doesn't know yet reads 0 and leaves the bar empty.
            percentage = songLength > 0 ? currentPos / songLength : 0;
            //set position indicator

            pbSongPosition.Width = (int)(pnlSongPosition.Width * percentage);
            // Repaints the bar so its paint handler draws the new position text.
            pbSongPosition.Invalidate();
        }

        private void tmrPlayer_Tick(object sender, EventArgs e)
        {

            // Any state other than playing, paused, or the transitioning, buffering and ready
            // states of a song being started counts as the end of the song. It raises
            // songFinished on every tick while that state lasts.
            if (Player.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                // Called only while playing, when the current media is loaded and has a position.
                updateTicker();
            }
            else if(Player.playState != WMPLib.WMPPlayState.wmppsPaused
                && Player.playState != WMPLib.WMPPlayState.wmppsTransitioning
                && Player.playState != WMPLib.WMPPlayState.wmppsBuffering
                && Player.playState != WMPLib.WMPPlayState.wmppsReady)
            {
                //end of song
                songFinished(currentSong);

            }
        }

        /// <summary>
        /// Runs every 10 ms during a drag: the bar width follows the mouse X. For example, x = 240
        /// on a 480 px panel gives 0.5, so a 200 s song gets currentPos 100; the player itself
        /// moves only on mouse up.
        /// </summary>
        private void tmrPositionMoved_Tick(object sender, EventArgs e)
        {
            pbSongPosition.Width = pnlSongPosition.PointToClient(Control.MousePosition).X;
            percentage = (double)pbSongPosition.Width / pnlSongPosition.Width;

            currentPos = songLength * percentage;
            pbSongPosition.Invalidate();
        }

        /// <summary>
        /// Stopping tmrPlayer keeps updateTicker from overwriting the width while the user drags.
        /// </summary>
        private void pbSongPosition_MouseDown(object sender, MouseEventArgs e)
        {
            if (currentSong != null)
            {
                tmrPlayer.Enabled = false;
                tmrPositionMoved.Enabled = true;
            }
        }

        private void pbSongPosition_MouseUp(object sender, MouseEventArgs e)
        {
            if (currentSong != null)
            {
                // Seeks to the dragged position before polling resumes, so the next tick reads the
                // new position.
                Player.Ctlcontrols.currentPosition = currentPos;
                tmrPositionMoved.Enabled = false;
                tmrPlayer.Enabled = true;
            }
        }

        /// <summary>
        /// Each name is drawn twice: in black offset by 3 px, then in royal blue at the origin,
        /// giving a drop shadow.
        /// </summary>
        private void pnlCurrentSong_Paint(object sender, PaintEventArgs e)
        {
            if (currentSong != null)
            {
                if (infoLine == 0)
                {
                    e.Graphics.DrawString(currentSong.songName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.Black), new Rectangle(3, 3, pnlCurrentSong.Width, pnlCurrentSong.Height));
                    e.Graphics.DrawString(currentSong.songName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.RoyalBlue), new Rectangle(0, 0, pnlCurrentSong.Width, pnlCurrentSong.Height));
                }

                if (infoLine == 1)
                {
                    e.Graphics.DrawString(currentSong.artistName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.Black), new Rectangle(3, 3, pnlCurrentSong.Width, pnlCurrentSong.Height));
                    e.Graphics.DrawString(currentSong.artistName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.RoyalBlue), new Rectangle(0, 0, pnlCurrentSong.Width, pnlCurrentSong.Height));
                }

                if (infoLine == 2)
                {
                    e.Graphics.DrawString(currentSong.albumName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.Black), new Rectangle(3, 3, pnlCurrentSong.Width, pnlCurrentSong.Height));
                    e.Graphics.DrawString(currentSong.albumName, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.RoyalBlue), new Rectangle(0, 0, pnlCurrentSong.Width, pnlCurrentSong.Height));
                }
            }
        }

        private void pbSongPosition_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The bar covers the panel's own duration text when it nears the right end, so
                // within 60 px of it the bar draws the duration again at almost the same place.
                e.Graphics.DrawString(currentPosString, new Font("Tahoma", 6, FontStyle.Regular), new SolidBrush(Color.Black), new Rectangle(0, 0, 70, pnlSongPosition.Height));
                //right  justify if near right hand size
                if (pbSongPosition.Width > pnlSongPosition.Width - 60)
                {
                    e.Graphics.DrawString(durationString, new Font("Tahoma", 6, FontStyle.Regular), new SolidBrush(Color.Black), new Rectangle(pnlSongPosition.Width - 70, 0, 70, pnlSongPosition.Height));
                }
            }
            catch { }

        }

        private void pbNext_Click(object sender, EventArgs e)
        {
            parentForm.playNextSong();
        }

        private void pbPrevious_Click(object sender, EventArgs e)
        {
            parentForm.playPreviousSong();
        }

        private void tmrSongInfo_Tick(object sender, EventArgs e)
        {
            infoLine++;
            // Cycles 0, 1, 2, 0: from 2, the increment gives 3, and 3 % 3 == 0 resets it.
            if (infoLine % 3 == 0)
            {
                infoLine = 0;
            }
            pnlCurrentSong.Invalidate();
        }

        private void pnlCurrentSong_MouseDown(object sender, MouseEventArgs e)
        {
            // Highlights the panel while pressed; mouse up restores the designer's grey.
            pnlCurrentSong.BackColor = Color.RoyalBlue;
        }

        private void pnlCurrentSong_MouseUp(object sender, MouseEventArgs e)
        {
            pnlCurrentSong.BackColor = Color.FromArgb(64, 64, 64);

            if (currentSong == null)
            {
                return;
            }

            //Click to see album art

            string sngDir = currentSong.fileName;
            // The song's folder, for example Music/A/B/C.mp3 gives Music/A/B.
            sngDir = sngDir.Substring(0, sngDir.LastIndexOf('/'));


            // Every directory starting with that folder sets the parent's album index and calls
            // albumChanged(0), so with several matches the last one's index remains.
            for (int i = 0; i < parentForm.allSongDirs.Count; i++)
            {
                if (parentForm.allSongDirs[i].StartsWith(sngDir))
                {
                    parentForm.currentAlbumIndex =i;
                    parentForm.ucAlbumArt1_albumChanged(0);
                }

            }

        }

        /// <summary>
        /// Polls the headset at the default timer interval; a plug-in resumes only a paused song,
        /// and removal always pauses.
        /// </summary>
        private void tmrHeadphones_Tick(object sender, EventArgs e)
        {
            if (Player != null)
            {
                //headphones plugged in
                if (Microsoft.WindowsMobile.Status.SystemState.HeadsetPresent && !headphonesConnected)
                {
                    headphonesConnected = true;

                    if (Player.playState == WMPLib.WMPPlayState.wmppsPaused && currentSong != null)
                    {

                        play();

                    }

                }

                else if (!Microsoft.WindowsMobile.Status.SystemState.HeadsetPresent && headphonesConnected)
                {
                    headphonesConnected = false;
                    pause();

                }


                
            }
        }

        private void tmrCallStatus_Tick(object sender, EventArgs e)
        {



            //call started
            try
            {

                // Pauses only music that is playing, and marks incall so the end of the call
                // resumes it.
                if ((Microsoft.WindowsMobile.Status.SystemState.PhoneIncomingCall || Microsoft.WindowsMobile.Status.SystemState.PhoneCallCalling || Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking) && Player.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    incall = true;
                    pause();
                }
                //call ended

                
                if (!Microsoft.WindowsMobile.Status.SystemState.PhoneIncomingCall && !Microsoft.WindowsMobile.Status.SystemState.PhoneCallCalling && !Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking && incall)
                {
                    // Runs once all three call states are clear; any error from the status or
                    // player calls is ignored.
                    incall = false;
                    Player.Ctlcontrols.play();
                    play();

                }
            }
            catch { }
        }

        


    }
}
