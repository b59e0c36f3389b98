/*
 * Draws a scrolling list of songs in 70-pixel rows below a 40-pixel search bar, and turns taps
 * into play or add requests on parentForm. selectedList is what is shown, either songlist or
 * filteredList after a search on file names. Dragging moves y through tmrMov. Release hands over
 * to tmrAnimate, which coasts with falling speed until y leaves its range, and then tmrSnap clamps
 * it once. A touch with under 10 pixels of travel is a tap: left of X 400 it plays the song, to
 * the right it adds it. The soft input panel SIP shows while the search box has focus and hides
 * when a search runs or is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Runtime.CompilerServices;


namespace myTunes
{
    public class ucAllSongsList : UserControl
    {
        private Panel pnlSearch;
        private TextBox txtSearch;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;
        private PictureBox pictureBox2;
        private Microsoft.WindowsCE.Forms.InputPanel SIP;
        private System.ComponentModel.IContainer components = null;
        System.Drawing.Image background = new Bitmap(@"program files/mytunes/fonepics/Background2.jpg");
        internal SortedList<string, clsSong> songlist;
        internal SortedList<string, clsSong> filteredList = new SortedList<string, clsSong>();
        /// <summary>
        /// Read by painting, hit tests and scroll bounds. While it is null, OnPaint draws nothing
        /// and MouseDown throws at its Count check.
        /// </summary>
        internal SortedList<string, clsSong> selectedList;
        public Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
        public SolidBrush brsh = new SolidBrush(Color.White);
        public SolidBrush brshArtist = new SolidBrush(Color.Black);
        public SolidBrush pressedBrsh = new SolidBrush(Color.RoyalBlue);
        public SolidBrush backgroundBrsh = new SolidBrush(Color.FromArgb(64, 64, 64));
        public SolidBrush backgroundAltBrsh = new SolidBrush(Color.FromArgb(84, 84, 84));
        public Bitmap backbuffer;
        public string tempsong = "";
        public string tempArtist = "";
        public string tempAlbum = "";
        public int clickedIndex = 0;
        public int moved = 0;
        public int dist = 0;
        /// <summary>
        /// Stays between 0 and 660 minus the list height once tmrSnap runs; with 20 songs that is 0
        /// to -740.
        /// </summary>
        public int y = 0; // Starting y-coordinate for the graphics
        private Graphics g;
        private int rowHeight = 70;
        Rectangle rcta;
        public MyPlayer parentForm;
        /// <summary>
        /// Row index drawn in the highlight colour while a finger is down; -1 means none.
        /// </summary>
        public int pressedSong = -1;
        public Point init;

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAllSongsList));
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.tmrMov = new System.Windows.Forms.Timer();
            this.tmrAnimate = new System.Windows.Forms.Timer();
            this.tmrSnap = new System.Windows.Forms.Timer();
            this.SIP = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearch.BackColor = System.Drawing.Color.Black;
            this.pnlSearch.Controls.Add(this.pictureBox2);
            this.pnlSearch.Controls.Add(this.pictureBox1);
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(480, 40);
            this.pnlSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSearch_Paint);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(441, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(41, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(400, 41);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.GotFocus += new System.EventHandler(this.txtSearch_GotFocus);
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
            // ucAllSongsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlSearch);
            this.Name = "ucAllSongsList";
            this.Size = new System.Drawing.Size(480, 700);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucAllSongsList_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucAllSongsList_MouseUp);
            this.pnlSearch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors and Methods

        public ucAllSongsList()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Made once at 480 by 660, the space under the search bar in the default 700-pixel
                // height.
                if (backbuffer == null)
                {
                    backbuffer = new Bitmap(480, 660);
                }
                g = Graphics.FromImage(backbuffer);
                g.Clear(Color.FromArgb(64, 64, 64));

                // Draws eleven rows starting at the first visible one. With y = -150 the first is
                // row 2 (150/70), drawn at -10, so rows 2 to 12 cover the 660 pixels.
                for (int i = -y / rowHeight; i <= (-y / rowHeight) + 10; i++)
                {
                    if (i >= 0 && i < selectedList.Count)
                    {
                        song = selectedList.Values[i];
                        if (i == pressedSong)
                        {
                            g.FillRectangle(pressedBrsh, new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                        }
                        else
                        {
                            if (i % 2 == 0)
                            {
                                g.FillRectangle(backgroundBrsh, new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                            }
                            else
                            {
                                g.FillRectangle(backgroundAltBrsh, new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                            }
                        }

                        // Title at the top of the row, artist and album 40 pixels lower, and the
                        // add mark at X 460, right of the 400-pixel split that MouseUp uses.
                        g.DrawString(song.songName, fnt, brsh, new Rectangle(0, y + i * rowHeight, 400, 25));
                        g.DrawString(song.artistName + " - " + song.albumName, fnt, brshArtist, new Rectangle(0, y + i * rowHeight + 40, 400, 25));
                        g.DrawString("+", fnt, brsh, new Rectangle(460, y + i * rowHeight + 20, 80, rowHeight));
                    }
                }


                g.Dispose();
                e.Graphics.DrawImage(backbuffer, 0, 40);
            }
            catch { }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void pnlSearch_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

        internal clsSong song;


        private void ucAllSongsList_MouseDown(object sender, MouseEventArgs e)
        {
            // Same row formula as MouseUp, less the 40-pixel search panel. With y = 0 and a touch
            // at Y = 200: (200 + 30) / 70 - 1 = 2.
            pressedSong = (-y + (PointToClient(MousePosition).Y + rowHeight - 40)) / rowHeight - 1;
            moved = 0;
            init = MousePosition;
            dist = 0;

            // Dragging only starts when the rows are taller than the 660-pixel view, so a shorter
            // list never scrolls.
            if (selectedList.Count * rowHeight > 660)
            {
                tmrMov.Enabled = true;
            }
            Invalidate();
        }

        private void ucAllSongsList_MouseUp(object sender, MouseEventArgs e)
        {
            pressedSong = -1;
            // tmrAnimate continues from the last tick's moved, and only if a drag was running.
            if (tmrMov.Enabled == true)
            {
                tmrMov.Enabled = false;
                tmrAnimate.Enabled = true;
            }
            if (dist < 10)
            {
                // Worked case: with y = -150 and a touch at Y 100, (150 + 100 + 30) / 70 = 4, so
                // row 3 is chosen, the row at list Y 210.
                int index = (-y + (PointToClient(MousePosition).Y + rowHeight - 40)) / rowHeight;
                if (index - 1 >= 0 && index - 1 < selectedList.Count)
                {
                    if (PointToClient(MousePosition).X < 400)
                    {
                        parentForm.ucAlbumList1_songSelected(selectedList.Values[index - 1].fileName);
                    }
                    else
                    {
                        parentForm.ucAlbumList1_addSong(selectedList.Values[index - 1].fileName);
                    }
                }
            }
            Invalidate();
        }


        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // A positive moved means the cursor went down, and y grows with it so the rows follow.
            // dist adds the absolute travel for the tap test.
            moved = MousePosition.Y - init.Y;
            init = MousePosition;
            y += moved;
            Invalidate();
            dist = dist + Math.Abs(moved);
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // Coasts only while y is strictly inside its range. At or beyond either end the timer
            // stops, and tmrSnap clamps y on its next tick.
            if (y < 0 && y > -selectedList.Values.Count * rowHeight + 660)
            {
                // y moves by the speed before the speed decays, so moved = 3 adds 3, 2 and 1, and
                // then the timer stops.
                y += moved;
                if (moved > 0)
                {
                    moved--;
                }
                else if (moved < 0)
                {
                    moved++;
                }
                else
                {
                    tmrAnimate.Enabled = false;
                }
                Invalidate();
                dist = dist + Math.Abs(moved);
            }
            else
            {
                tmrAnimate.Enabled = false;
                tmrSnap.Enabled = true;
            }
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
            if (y > 0)
            {
                y = 0;
            }
            else if (y < -selectedList.Values.Count * rowHeight + 660)
            {
                y = -selectedList.Values.Count * rowHeight + 660;
            }
            Invalidate();
            tmrSnap.Enabled = false;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            filteredList.Clear();
            SIP.Enabled = false;
            pictureBox1.Focus();
            // Matches are copied under their original keys, so filteredList keeps songlist's
            // order.
            for (int i = 0; i < songlist.Count; i++)
            {
                // Case-insensitive substring match on the file name, not on the song title.
                if (songlist.Values[i].fileName.ToLower().IndexOf(txtSearch.Text.ToLower()) != -1)
                {
                    filteredList.Add(songlist.Keys[i], songlist.Values[i]);
                }
            }
            // selectedList now refers to filteredList itself, so the next search's Clear empties
            // the shown list before refilling it.
            selectedList = filteredList;
            y = 0;
            Invalidate();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            SIP.Enabled = false;
            filteredList.Clear();
            txtSearch.Text = "";
            selectedList = songlist;
            // Resetting y to 0 keeps the scroll position within the new list's range.
            y = 0;
            Invalidate();
        }

        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            // The soft input panel stays up until a search or a clear turns it off.
            SIP.Enabled = true;
        }
    }
}
