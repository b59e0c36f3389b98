/*
 * Lists the songs of an album or artist folder and forwards picks from its scroll list.
 * updateAlbum stores the folder and starts a lowest-priority thread on DoUpdate, which uses Invoke
 * to run itself again on the UI thread. There it loads the paths through clsFolderAccess, wraps
 * each one in a clsSong, passes them to ucScrollList1 and repaints. The bottom panel shows "artist
 * - album" taken from the first song. The top panel adds every loaded path to parentForm.playList.
 * Selections and additions in ucScrollList1 are passed on as songSelected and addSong.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace myTunes
{
    public class ucAlbumList : UserControl
    {
        #region Properties

        internal System.Windows.Forms.Panel pnlCurrentSong;
        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;
        private System.Windows.Forms.Timer tmrFill;
        private System.Windows.Forms.Panel pnlAddAllSongs;
        private ucScrollList ucScrollList1;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Song paths from the latest DoUpdate. pnlAddAllSongs_Click reads this list.
        /// </summary>
        public List<string> Songs = new List<string>();
        /// <summary>
        /// Holds one clsSong per entry of Songs, in the same order. It is handed to ucScrollList1.
        /// </summary>
        internal List<clsSong> cSongs = new List<clsSong>();
        /// <summary>
        /// One image is shared by both panels and stretched to each panel's size when they paint.
        /// </summary>
        private Image background = new Bitmap(@"program files/mytunes/fonepics/Background2.jpg");
        public ucSong selectedSong;
        public Point init;
        public int count = 0;
        public int moved=0;
        public int dist = 0;
        public string currentAlbum="";
        public string currentArtist="";
        public string directory="";
        /// <summary>
        /// 0 loads album songs. Any other value loads artist songs.
        /// </summary>
        public int type = 0;

        #endregion Properties

        #region Methods

        #region Instantiation

        public ucAlbumList()
        {
            InitializeComponent();
            ucScrollList1.itemSelect += new ucScrollList.itemSelected(ucScrollList1_itemSelect);
            ucScrollList1.AddItem += new ucScrollList.aItem(ucScrollList1_AddItem);
        }

        #endregion Instantiation

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tmrMov = new System.Windows.Forms.Timer();
            this.tmrAnimate = new System.Windows.Forms.Timer();
            this.tmrSnap = new System.Windows.Forms.Timer();
            this.tmrFill = new System.Windows.Forms.Timer();
            this.pnlCurrentSong = new System.Windows.Forms.Panel();
            this.pnlAddAllSongs = new System.Windows.Forms.Panel();
            this.ucScrollList1 = new myTunes.ucScrollList();
            this.SuspendLayout();
            // 
            // pnlCurrentSong
            // 
            this.pnlCurrentSong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlCurrentSong.BackColor = System.Drawing.Color.Black;
            this.pnlCurrentSong.Location = new System.Drawing.Point(0, 479);
            this.pnlCurrentSong.Name = "pnlCurrentSong";
            this.pnlCurrentSong.Size = new System.Drawing.Size(480, 40);
            this.pnlCurrentSong.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCurrentSong_Paint);
            this.pnlCurrentSong.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCurrentSong_MouseDown);
            // 
            // tmrMov
            // 
            this.tmrMov.Interval = 1;
            this.tmrMov.Tick += new System.EventHandler(this.tmrMov_Tick);
            // 
            // tmrAnimate
            // 
            this.tmrAnimate.Interval = 1;
            this.tmrAnimate.Tick += new System.EventHandler(this.tmrAnimate_Tick);
            // 
            // tmrSnap
            // 
            this.tmrSnap.Interval = 1;
            this.tmrSnap.Tick += new System.EventHandler(this.tmrSnap_Tick);
            // 
            // tmrFill
            // 
            this.tmrFill.Interval = 1;
            // 
            // pnlAddAllSongs
            // 
            this.pnlAddAllSongs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAddAllSongs.Location = new System.Drawing.Point(0, 0);
            this.pnlAddAllSongs.Name = "pnlAddAllSongs";
            this.pnlAddAllSongs.Size = new System.Drawing.Size(480, 40);
            this.pnlAddAllSongs.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlAddAllSongs_Paint);
            this.pnlAddAllSongs.Click += new System.EventHandler(this.pnlAddAllSongs_Click);
            // 
            // ucScrollList1
            // 
            this.ucScrollList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ucScrollList1.Location = new System.Drawing.Point(0, 40);
            this.ucScrollList1.Name = "ucScrollList1";
            this.ucScrollList1.Size = new System.Drawing.Size(480, 440);
            this.ucScrollList1.TabIndex = 2;
            // 
            // ucAlbumList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.ucScrollList1);
            this.Controls.Add(this.pnlCurrentSong);
            this.Controls.Add(this.pnlAddAllSongs);
            this.Name = "ucAlbumList";
            this.Size = new System.Drawing.Size(480, 520);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Events

        internal delegate void sSelected(string temp);
        internal event sSelected songSelected;

        internal delegate void sadd(string temp);
        internal event sadd addSong;

        private void ucScrollList1_AddItem(string item)
        {
            addSong(item);
        }

        private void ucScrollList1_itemSelect(string item)
        {
            songSelected(item);
        }

        #endregion Events

        #region Methods

        public void updateAlbum(string albumDirectory)
        {
            directory = albumDirectory;
            cSongs.Clear();
            // Kept in a field so that DoUpdate can reach the thread.
            t = new Thread(new ThreadStart(DoUpdate));
            t.Priority = ThreadPriority.Lowest;
            t.Start();
        }

        internal Thread t;

        internal delegate void invUpdate();

        public void DoUpdate()
        {
            if (this.InvokeRequired)
            {
                // On the worker thread, Invoke runs DoUpdate on the UI thread and waits for it to
                // finish. Because of this, the lists and controls are changed only on the UI
                // thread.
                this.Invoke(new invUpdate(DoUpdate));
            }
            else
            {
                // Any exception while loading is swallowed. Songs and cSongs then stay empty, and
                // ucScrollList1 keeps the list it had before.
                try
                {
                    Songs.Clear();
                    cSongs.Clear();
                    if (type == 0)
                    {
                        // Songs is replaced by the list object that clsFolderAccess returns, not
                        // filled in place.
                        Songs = clsFolderAccess.getAlbumSongs(directory);
                    }
                    else
                    {
                        Songs = clsFolderAccess.getArtistSongs(directory);
                    }
                    foreach (string temp in Songs)
                    {
                        cSongs.Add(new clsSong(temp));
                    }
                    // With no songs, currentAlbum and currentArtist keep their previous values, so
                    // the header still names the old album.
                    if (cSongs.Count > 0)
                    {
                        currentAlbum = cSongs[0].albumName;
                        currentArtist = cSongs[0].artistName;
                    }
                    ucScrollList1.setList(cSongs);
                    ucScrollList1.Invalidate();
                    pnlCurrentSong.Invalidate();
                }
                catch
                { }
                t.Abort();
            }
        }
       
        #region Drawing

        private void pnlCurrentSong_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(background,
                new Rectangle(0, 0, pnlCurrentSong.Width, pnlCurrentSong.Height), 0, 0,
                background.Width, background.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
            // The text is drawn twice: first in black, 3 pixels down and to the right, then in
            // RoyalBlue at 0,0. This gives it a drop shadow.
            e.Graphics.DrawString(currentArtist + " - " + currentAlbum, 
                new Font("Tahoma", 10, FontStyle.Bold), new SolidBrush(Color.Black), 
                new Rectangle(3, 3, pnlCurrentSong.Width, pnlCurrentSong.Height));

            e.Graphics.DrawString(currentArtist + " - " + currentAlbum, 
                new Font("Tahoma", 10, FontStyle.Bold), new SolidBrush(Color.RoyalBlue), 
                new Rectangle(0,0, pnlCurrentSong.Width, pnlCurrentSong.Height));
        }

        #endregion Drawing

        private void temp_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void temp_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void pnlAddAllSongs_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(background,
                          new Rectangle(0, 0, pnlAddAllSongs.Width, pnlAddAllSongs.Height), 0, 0,
                          background.Width, background.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
            // Uses the same black-then-blue drawing as the header to give the text a shadow.
            e.Graphics.DrawString("+ Add All Songs To Playlist...",
                new Font("Tahoma", 10, FontStyle.Bold), new SolidBrush(Color.Black),
                new Rectangle(3, 3, pnlAddAllSongs.Width, pnlAddAllSongs.Height));

            e.Graphics.DrawString("+ Add All Songs To Playlist...",
                new Font("Tahoma", 10, FontStyle.Bold), new SolidBrush(Color.RoyalBlue),
                new Rectangle(0, 0, pnlAddAllSongs.Width, pnlAddAllSongs.Height));
        }

        private void pnlAddAllSongs_Click(object sender, EventArgs e)
        {
            // Appends each loaded path in order and does not check whether it is already on the
            // playlist. With no songs loaded, nothing is added.
            foreach (string item in Songs)
            {
                parentForm.playList.Add(item);
                
            }
        }

        private void pnlCurrentSong_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises the panel above its sibling controls.
            pnlCurrentSong.BringToFront();
        }
        /// <summary>
        /// Must be set before the add-all panel is clicked, because the click handler uses its
        /// playList.
        /// </summary>
        internal MyPlayer parentForm;
        #endregion Methods
    
        #endregion Methods

       
    }

    class clsTime
    {
        public clsTime()
        {

        }
    }

    class clsSystemStates
    {
        public clsSystemStates()
        {

        }
    }
}
