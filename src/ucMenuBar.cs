/*
 * Builds a two-row menu bar whose top row of four picture buttons each swaps one of four prebuilt
 * browse controls into pnlContents, and whose bottom row holds action buttons and a clock.
 * Choosing a list grows the bar to full screen height at the top and copies the data that control
 * needs from parentForm, so parentForm must be set before any list button is tapped.
 * currentControl records what is showing, so tapping the same button again does nothing until the
 * collapse button clears it. A one-minute timer reads the system time, formats it in 12-hour form
 * into time, and repaints pctClose, whose Paint handler draws that string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;

namespace myTunes
{
    public class ucMenuBar : UserControl
    {
        private System.Windows.Forms.Panel pnlLists;
        private System.Windows.Forms.PictureBox pctAlbum;
        private System.Windows.Forms.PictureBox pctPlaylist;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.PictureBox pctAllSongs;
        private System.Windows.Forms.PictureBox pctArtist;
        private System.Windows.Forms.PictureBox pctClose;
        private System.Windows.Forms.PictureBox pctCloseMenu;
        private System.Windows.Forms.Panel pnlContents;
        private System.Windows.Forms.Timer tmrClock;
        private System.Windows.Forms.PictureBox pctMinimize;
        private System.Windows.Forms.PictureBox pctMenu;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each browse control is created once and reused on every switch, so anything set on it
        /// survives moving between lists.
        /// </summary>
        public ucPlaylist currentPlaylist = new ucPlaylist(); // Playlist user control
        public ucAlbumBrowse albumBrowse = new ucAlbumBrowse(); // Album browse control
        public ucAllSongsList allSongs = new ucAllSongsList(); // All songs browse control
        public ucArtistBrowse artistBrowse = new ucArtistBrowse(); // Artist browse control
        /// <summary>
        /// Null before any list is chosen and after a collapse, which lets the next list tap load
        /// even the same control again.
        /// </summary>
        public Control currentControl; // Active user control
        public MyPlayer parentForm; // Form that is the parent of the menu bar
        /// <summary>
        /// Written by setTimer and read by pctClose_Paint on every repaint.
        /// </summary>
        public string time = "00:00"; // Time string
        public int Hour = 0;    // Hours of time
        public int Minute = 0;  // Minutes of time

        /// <summary>
        /// Default constructor
        /// Sets default starting time and begins the clock
        /// </summary>
        public ucMenuBar()
        {
            InitializeComponent();
            // Called here so the clock shows the real time at once, rather than waiting the full
            // 60000 ms for the first tick.
            updateTime();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component Designer generated code - Please do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMenuBar));
            this.pnlLists = new System.Windows.Forms.Panel();
            this.pctAllSongs = new System.Windows.Forms.PictureBox();
            this.pctArtist = new System.Windows.Forms.PictureBox();
            this.pctAlbum = new System.Windows.Forms.PictureBox();
            this.pctPlaylist = new System.Windows.Forms.PictureBox();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.pctClose = new System.Windows.Forms.PictureBox();
            this.pctMinimize = new System.Windows.Forms.PictureBox();
            this.pctMenu = new System.Windows.Forms.PictureBox();
            this.pctCloseMenu = new System.Windows.Forms.PictureBox();
            this.pnlContents = new System.Windows.Forms.Panel();
            this.tmrClock = new System.Windows.Forms.Timer();
            this.pnlLists.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLists
            // 
            this.pnlLists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLists.BackColor = System.Drawing.Color.Black;
            this.pnlLists.Controls.Add(this.pctAllSongs);
            this.pnlLists.Controls.Add(this.pctArtist);
            this.pnlLists.Controls.Add(this.pctAlbum);
            this.pnlLists.Controls.Add(this.pctPlaylist);
            this.pnlLists.Location = new System.Drawing.Point(0, 0);
            this.pnlLists.Name = "pnlLists";
            this.pnlLists.Size = new System.Drawing.Size(480, 40);
            // 
            // pctAllSongs
            // 
            this.pctAllSongs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctAllSongs.Image = ((System.Drawing.Image)(resources.GetObject("pctAllSongs.Image")));
            this.pctAllSongs.Location = new System.Drawing.Point(358, 0);
            this.pctAllSongs.Name = "pctAllSongs";
            this.pctAllSongs.Size = new System.Drawing.Size(121, 40);
            this.pctAllSongs.Click += new System.EventHandler(this.pctAllSongs_Click);
            // 
            // pctArtist
            // 
            this.pctArtist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctArtist.Image = ((System.Drawing.Image)(resources.GetObject("pctArtist.Image")));
            this.pctArtist.Location = new System.Drawing.Point(238, 0);
            this.pctArtist.Name = "pctArtist";
            this.pctArtist.Size = new System.Drawing.Size(121, 40);
            this.pctArtist.Click += new System.EventHandler(this.pctArtist_Click);
            // 
            // pctAlbum
            // 
            this.pctAlbum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctAlbum.Image = ((System.Drawing.Image)(resources.GetObject("pctAlbum.Image")));
            this.pctAlbum.Location = new System.Drawing.Point(119, 0);
            this.pctAlbum.Name = "pctAlbum";
            this.pctAlbum.Size = new System.Drawing.Size(121, 40);
            this.pctAlbum.Click += new System.EventHandler(this.pctAlbum_Click);
            // 
            // pctPlaylist
            // 
            this.pctPlaylist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctPlaylist.Image = ((System.Drawing.Image)(resources.GetObject("pctPlaylist.Image")));
            this.pctPlaylist.Location = new System.Drawing.Point(0, 0);
            this.pctPlaylist.Name = "pctPlaylist";
            this.pctPlaylist.Size = new System.Drawing.Size(121, 40);
            this.pctPlaylist.Click += new System.EventHandler(this.pctPlaylist_Click);
            // 
            // pnlMenu
            // 
            this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMenu.BackColor = System.Drawing.Color.Black;
            this.pnlMenu.Controls.Add(this.pctClose);
            this.pnlMenu.Controls.Add(this.pctMinimize);
            this.pnlMenu.Controls.Add(this.pctMenu);
            this.pnlMenu.Controls.Add(this.pctCloseMenu);
            this.pnlMenu.Location = new System.Drawing.Point(0, 40);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(480, 60);
            // 
            // pctClose
            // 
            this.pctClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctClose.Image = ((System.Drawing.Image)(resources.GetObject("pctClose.Image")));
            this.pctClose.Location = new System.Drawing.Point(358, 0);
            this.pctClose.Name = "pctClose";
            this.pctClose.Size = new System.Drawing.Size(121, 60);
            this.pctClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctClose.Click += new System.EventHandler(this.pctClose_Click);
            this.pctClose.Paint += new System.Windows.Forms.PaintEventHandler(this.pctClose_Paint);
            // 
            // pctMinimize
            // 
            this.pctMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctMinimize.Image = ((System.Drawing.Image)(resources.GetObject("pctMinimize.Image")));
            this.pctMinimize.Location = new System.Drawing.Point(238, 0);
            this.pctMinimize.Name = "pctMinimize";
            this.pctMinimize.Size = new System.Drawing.Size(121, 60);
            this.pctMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctMinimize.Click += new System.EventHandler(this.pctMinimize_Click);
            // 
            // pctMenu
            // 
            this.pctMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctMenu.Image = ((System.Drawing.Image)(resources.GetObject("pctMenu.Image")));
            this.pctMenu.Location = new System.Drawing.Point(119, 0);
            this.pctMenu.Name = "pctMenu";
            this.pctMenu.Size = new System.Drawing.Size(121, 60);
            this.pctMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctMenu.Click += new System.EventHandler(this.pctMenu_Click);
            // 
            // pctCloseMenu
            // 
            this.pctCloseMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pctCloseMenu.Image = ((System.Drawing.Image)(resources.GetObject("pctCloseMenu.Image")));
            this.pctCloseMenu.Location = new System.Drawing.Point(0, 0);
            this.pctCloseMenu.Name = "pctCloseMenu";
            this.pctCloseMenu.Size = new System.Drawing.Size(121, 60);
            this.pctCloseMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctCloseMenu.Click += new System.EventHandler(this.pctCloseMenu_Click);
            // 
            // pnlContents
            // 
            this.pnlContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContents.Location = new System.Drawing.Point(0, 41);
            this.pnlContents.Name = "pnlContents";
            this.pnlContents.Size = new System.Drawing.Size(480, 0);
            // 
            // tmrClock
            // 
            this.tmrClock.Enabled = true;
            this.tmrClock.Interval = 60000;
            this.tmrClock.Tick += new System.EventHandler(this.tmrClock_Tick);
            // 
            // ucMenuBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlContents);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlLists);
            this.Name = "ucMenuBar";
            this.Size = new System.Drawing.Size(480, 100);
            this.pnlLists.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Buttons that load the various menu controls
        private void pctPlaylist_Click(object sender, EventArgs e)
        {
            // The negated test runs the body when nothing is shown or another control is shown; a
            // tap on the control already showing changes nothing.
            if (!(currentControl != null && currentControl.Equals(currentPlaylist)))
            {
                currentControl = currentPlaylist;
                this.BringToFront();
                // Removes the previously shown browse control so only one sits in pnlContents.
                pnlContents.Controls.Clear();
                // With Top set to 0 on the next line, the bar fills the screen, and pnlContents,
                // anchored on all sides, grows to hold the browse control.
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Top = 0;
                currentPlaylist.Top = 0;
                currentPlaylist.Left = 0;
                // Reassigned on every switch so the control picks up parentForm's current list; a
                // null parentForm throws here.
                currentPlaylist.playlist = parentForm.playList;
                pnlContents.Controls.Add(currentPlaylist);
            }
        }

        private void pctAlbum_Click(object sender, EventArgs e)
        {
            if (!(currentControl != null && currentControl.Equals(albumBrowse)))
            {
                currentControl = albumBrowse;
                this.BringToFront();
                pnlContents.Controls.Clear();
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Top = 0;
                albumBrowse.Top = 0;
                albumBrowse.Left = 0;
                albumBrowse.imgList = parentForm.albumImages;
                // Both the album browse control and its inner album list receive parentForm.
                albumBrowse.parentForm = parentForm;
                albumBrowse.ucAlbumList1.parentForm = parentForm;
                pnlContents.Controls.Add(albumBrowse);
            }
        }

        private void ucAlbumList1_songSelected(string temp)
        {
            parentForm.ucAlbumList1_addSong(temp);
        }

        private void pctAllSongs_Click(object sender, EventArgs e)
        {
            if (!(currentControl != null && currentControl.Equals(allSongs)))
            {
                currentControl = allSongs;
                this.BringToFront();
                pnlContents.Controls.Clear();
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Top = 0;
                allSongs.Top = 0;
                allSongs.Left = 0;
                allSongs.parentForm = parentForm;
                allSongs.songlist = parentForm.allSongs;
                // The selected list starts as the full song list each time this view is opened.
                allSongs.selectedList = allSongs.songlist;
                pnlContents.Controls.Add(allSongs);
            }
        }

        private void pctArtist_Click(object sender, EventArgs e)
        {
            if (!(currentControl != null && currentControl.Equals(artistBrowse)))
            {
                currentControl = artistBrowse;
                this.BringToFront();
                pnlContents.Controls.Clear();
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.Top = 0;
                artistBrowse.Top = 0;
                artistBrowse.Left = 0;
                // The artist control takes its form and list through methods rather than fields.
                artistBrowse.setParentForm(parentForm);
                artistBrowse.setArtistList(parentForm.Artists);
                pnlContents.Controls.Add(artistBrowse);
            }
        }
        // Collapses the control at the bottom
        private void pctCloseMenu_Click(object sender, EventArgs e)
        {
            // At the designed height of 100, pnlContents, at y 41 and anchored top and bottom, has
            // zero height, so collapsing hides the browse control without removing it.
            this.Height = 100;
            this.Top = 700;
            currentControl = null;
        }

        // Minimize Button
        private void pctClose_Click(object sender, EventArgs e)
        {
            parentForm.Minimize();
            // Runs after Minimize, so the playlist is saved whenever this button is used.
            parentForm.savePlaylist(); // Causes saving of playlist
        }

        // Draws current time withing minimize button
        private void pctClose_Paint(object sender, PaintEventArgs e)
        {
            // The first call draws the time in black 2 pixels right and down of the RoyalBlue copy
            // on the next line, giving it a shadow.
            e.Graphics.DrawString(time, new Font("Tahoma", 12, FontStyle.Bold), new SolidBrush(Color.Black), new Rectangle(12, 2, pctClose.Width, pctClose.Height));
            e.Graphics.DrawString(time, new Font("Tahoma", 12, FontStyle.Bold), new SolidBrush(Color.RoyalBlue), new Rectangle(10, 0, pctClose.Width, pctClose.Height));
        }
        /// <summary>
        /// Sets the formatted time to timer
        /// </summary>
        /// <param name="hour">Current hour</param>
        /// <param name="minute">Current minute</param>
        public void setTimer(int hour, int minute)
        {
            // For example, hour 0 becomes 12 and gives "12:05" for minute 5, hour 13 becomes 1 and
            // gives "01:07", and hour 12 is kept as "12:30".
            if (hour == 0) hour = 12; // Adjust hour to 12 hour clock.
            if (hour > 12 && hour < 24) hour -= 12; // Remainder of 12 hour clock conversion is done here
            time = hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0'); // Formats the time to two digits of hour, minute
        }
        
        /*************************************************************/
        // UI
        /*************************************************************/
        // Clock
        private void tmrClock_Tick(object sender, EventArgs e)
        {
            updateTime();
        }

        // Retrieve the time from the system clock
        public void updateTime()
        {
            Hour = SystemState.Time.Hour;
            Minute = SystemState.Time.Minute;
            setTimer(Hour, Minute);
            // Invalidate makes pctClose repaint, so its Paint handler draws the new time string.
            pctClose.Invalidate();
        }

        private void pctMenu_Click(object sender, EventArgs e)
        {
        }

        private void pctMinimize_Click(object sender, EventArgs e)
        {
            // Opens a Start Menu shortcut, by relative path with no arguments, through the shell.
            System.Diagnostics.Process.Start(@"Windows/Start Menu/Programs/PsShutXP.lnk", "");
        }
    }
}
