/*
 * Lays out album covers as a horizontally scrolling grid two rows high, with the album track list
 * above it. Covers come from imgList in key order: even indices fill the top row and odd ones the
 * bottom, each column 100 pixels wide, drawn into a 480 by 200 strip at the foot of the control. A
 * drag moves x with the cursor through tmrMov, and on release tmrAnimate keeps it moving while the
 * speed drops by one each tick. A release that travelled under 10 pixels is a tap, which loads the
 * tapped album into ucAlbumList1. The list's song events are passed on to parentForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace myTunes
{
    public class ucAlbumBrowse : UserControl
    {
        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;
        internal ucAlbumList ucAlbumList1;
        private System.ComponentModel.IContainer components = null;

        public int x = 0; // Starting X-coordinate of the image
        public SortedList<string, Image> imgList;
        public Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
        public Rectangle rct = new Rectangle(0, 200, 480, 40);
        public SolidBrush brsh = new SolidBrush(Color.RoyalBlue);
        public Bitmap backbuffer;
        public Graphics g;
        public Point init;
        public int moved;
        public int dist;
        public string aName = "";
        /// <summary>
        /// Must be set before ucAlbumList1 raises songSelected or addSong, since both handlers call
        /// into it.
        /// </summary>
        internal MyPlayer parentForm;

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
            this.tmrMov = new System.Windows.Forms.Timer();
            this.tmrAnimate = new System.Windows.Forms.Timer();
            this.tmrSnap = new System.Windows.Forms.Timer();
            this.ucAlbumList1 = new myTunes.ucAlbumList();
            this.SuspendLayout();
            // 
            // tmrMov
            // 
            this.tmrMov.Interval = 20;
            this.tmrMov.Tick += new System.EventHandler(this.tmrMov_Tick);
            // 
            // tmrAnimate
            // 
            this.tmrAnimate.Interval = 20;
            this.tmrAnimate.Tick += new System.EventHandler(this.tmrAnimate_Tick);
            // 
            // tmrSnap
            // 
            this.tmrSnap.Interval = 1;
            // 
            // ucAlbumList1
            // 
            this.ucAlbumList1.Location = new System.Drawing.Point(0, 0);
            this.ucAlbumList1.Name = "ucAlbumList1";
            this.ucAlbumList1.Size = new System.Drawing.Size(480, 500);
            this.ucAlbumList1.TabIndex = 0;
            // 
            // ucAlbumBrowse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.ucAlbumList1);
            this.Name = "ucAlbumBrowse";
            this.Size = new System.Drawing.Size(480, 700);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucAlbumBrowse_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucAlbumBrowse_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        public ucAlbumBrowse()
        {
            InitializeComponent();
            ucAlbumList1.songSelected += new myTunes.ucAlbumList.sSelected(ucAlbumList1_songSelected);
            ucAlbumList1.addSong += new myTunes.ucAlbumList.sadd(ucAlbumList1_addSong);
        }

        private void ucAlbumList1_addSong(string temp)
        {
            parentForm.playList.Add(temp);
        }

        private void ucAlbumList1_songSelected(string temp)
        {
            parentForm.ucAlbumList1_songSelected(temp);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Outside the range this pass draws nothing and only clamps x. With 20 covers and
            // width 480 the range is 0 to -1000 + 480 - 50 = -570; too few covers to fill the
            // width leave 0 alone.
            if (x <= 0 && x >= Math.Min(0, -(imgList.Values.Count * 100) / 2 + this.Width - 50))
            {
                if (backbuffer == null)
                {
                    backbuffer = new Bitmap(480, 200);
                }
                g = Graphics.FromImage(backbuffer);
                g.Clear(Color.FromArgb(64, 64, 64));

                // Starts two covers per 100 pixels scrolled and draws twelve, six columns or 600
                // pixels, enough to span 480. With x = -250 it draws covers 4 to 15, and cover 4
                // lands at 4 * 50 - 250 = -50.
                for (int i = -x / 100 * 2; i < (-x / 100 * 2) + 12; i++)
                {
                    if (i >= 0 && i <= imgList.Count - 1)
                    {
                        // A cover that fails to draw is skipped, and the rest of the strip still
                        // paints.
                        try
                        {
                            if (i % 2 == 0)
                            {
                                g.DrawImage(imgList.Values[i], ((i * 100) / 2) + x, 0);
                            }
                            else
                            {
                                g.DrawImage(imgList.Values[i], (((i - 1) * 100) / 2) + x, 100);
                            }
                        }
                        catch { }
                    }
                }
                g.Dispose();
                e.Graphics.DrawImage(backbuffer, 0, this.Height - 200);
            }
            else
            {
                if (x > 0)
                {
                    x = 0;
                }
                else
                {
                    x = Math.Min(0, -(imgList.Values.Count * 100 / 2) + this.Width - 50);
                }
            }
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // A positive moved means the cursor went left, and x drops by the same amount so the
            // covers follow it. dist sums the absolute travel for the tap test.
            moved = init.X - MousePosition.X;
            init = MousePosition;
            x -= moved;
            dist += Math.Abs(moved);
            Invalidate();
        }

        private void ucAlbumBrowse_MouseDown(object sender, MouseEventArgs e)
        {
            init = MousePosition;
            moved = 0;
            dist = 0;
            tmrMov.Enabled = true;
        }

        private void ucAlbumBrowse_MouseUp(object sender, MouseEventArgs e)
        {
            tmrMov.Enabled = false;
            tmrAnimate.Enabled = true;
            if (dist < 10)
            {
                // With the default height of 700 the strip starts at Y 500, so Y below 600 is the
                // top row and the rest is the bottom row.
                if (PointToClient(MousePosition).Y < 600)
                {
                    // Column times two gives the top cover's index. With x = -250 and a tap at X
                    // 130: (130 + 250) / 100 * 2 = 6.
                    int index = (PointToClient(MousePosition).X - x) / 100 * 2;
                    if (index >= 0 && index < imgList.Count)
                    {
                        aName = imgList.Keys[index];
                        ucAlbumList1.updateAlbum(aName);
                        // updateAlbum gets the full key, while aName keeps only the text after the
                        // last slash, or all of it if there is none.
                        aName = aName.Substring(aName.LastIndexOf('/') + 1);
                    }
                }
                else
                {
                    // The bottom cover in a column is the next index, so the same tap lower down
                    // gives 7.
                    int index = ((PointToClient(MousePosition).X - x) / 100 * 2) + 1;
                    if (index >= 0 && index < imgList.Count)
                    {
                        aName = imgList.Keys[index];
                        ucAlbumList1.updateAlbum(aName);
                        aName = aName.Substring(aName.LastIndexOf('/') + 1);
                    }
                }
            }
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // Each tick lowers the speed by one and moves x by the new speed. From moved = 5, x
            // shifts 4, 3, 2 and 1 more pixels, 10 in all, before the timer stops.
            if (moved > 0)
            {
                moved--;
                x -= moved;
            }
            else if (moved < 0)
            {
                moved++;
                x -= moved;
            }
            else
            {
                tmrAnimate.Enabled = false;
            }
            Invalidate();
            dist = dist + Math.Abs(moved);
        }
    }
}
