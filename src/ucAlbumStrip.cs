/*
 * Shows album covers in a horizontal strip, 100 pixels per cover, that can be dragged sideways. x
 * is the horizontal offset. A press starts tmrMov only when the covers are wider than the control.
 * Release hands the movement to tmrAnimate for momentum, and tmrSnap then clamps x to the strip's
 * ends. A release with less than 10 pixels of travel picks the cover under the pointer and raises
 * albumSelected with its key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public class ucAlbumStrip : UserControl
    {
        internal MyPlayer parentForm;

        /// <summary>
        /// Sorted by key, so covers appear in key order. The cover at index i is drawn at i * 100 +
        /// x.
        /// </summary>
        public SortedList<string, Image> imgList = new SortedList<string, Image>();
        public Bitmap backbuffer;
        public Graphics g;

        /// <summary>
        /// Horizontal offset in pixels, 0 at the left end and negative once scrolled.
        /// </summary>
        public int x = 0;
        public string aName = "";
        public Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
        public Rectangle rct = new Rectangle(0, 200, 480, 40);
        public SolidBrush brsh = new SolidBrush(Color.RoyalBlue);
        public Pen pn = new Pen(Color.RoyalBlue,4);
        public Pen bpn = new Pen(Color.Black, 2);
        public Point init;
        public int moved;
        public int dist;

        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;

        private System.ComponentModel.IContainer components = null;

        public string Artist="";
        #region settingSelection
        internal delegate void alSelected(string albDir);
        internal event alSelected albumSelected;
        #endregion
        


        public ucAlbumStrip()
        {
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws only while x is within (-Count * 100, 0]. Outside that range nothing is
            // painted for that call.
            if (x <= 0 && x> -(imgList.Values.Count*100))
            {
                if (backbuffer == null)
                {
                    backbuffer = new Bitmap(this.Width, this.Height);
                }
                g = Graphics.FromImage(backbuffer);
                g.Clear(Color.FromArgb(84, 84, 84));

                // A 4-pixel blue line with a 2-pixel black line drawn on top of it.
                g.DrawLine(pn, 0, 0, 480, 0);
                g.DrawLine(bpn, 0, 0, 480, 0);
                // Starts at the first visible cover, -x / 100, and draws at most 6. With x = -250,
                // covers 2 to 7 are drawn, and cover 2 starts at -50.
                for (int i = -x / 100; i >= 0 && i < imgList.Count && i < -x / 100 + 6; i++)
                {
                    try
                    {
                        // Each image is drawn at its own size, and a failing image is skipped.
                        g.DrawImage(imgList.Values[i], (i * 100) + x, 0);
                    }
                    catch { }
                }
                g.Dispose();
                e.Graphics.DrawImage(backbuffer, 0, 0);
            }
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // moved is positive when the pointer moves left, and x -= moved shifts the strip left
            // with it.
            moved = init.X - Control.MousePosition.X;
            init = Control.MousePosition;
            x -= moved;
            dist += Math.Abs(moved);
            this.Invalidate();
        }

        private void ucAlbumStrip_MouseDown(object sender, MouseEventArgs e)
        {
            init = Control.MousePosition;
            moved = 0;
            dist = 0;
            // Dragging starts only when the covers overflow the control's width. Otherwise MouseUp
            // skips the momentum step.
            if (imgList.Count * 100 > this.Width)
            {
                tmrMov.Enabled = true;
            }
        }

        private void ucAlbumStrip_MouseUp(object sender, MouseEventArgs e)
        {
            int index;
            // Momentum runs only after a drag.
            if (tmrMov.Enabled == true)
            {
                tmrMov.Enabled = false;
                tmrAnimate.Enabled = true; 
            }
            if (dist < 10)
            {
                // With x = -250, a tap at X 130 gives (130 + 250) / 100 = 3.
                index = (PointToClient(Control.MousePosition).X - x) / 100;
                if (index >= 0 && index < imgList.Count)
                {
                    // Keys and Values share SortedList order, so the key at this index belongs to
                    // the cover drawn there. albumSelected receives the full key, and aName then
                    // keeps only the text after the last slash.
                    aName = imgList.Keys[index];
                    albumSelected(aName);
                    aName = aName.Substring(aName.LastIndexOf('/') + 1);
                }
            }
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // With 8 covers and a width of 480, x may range down to -320.
            if (x <= 0 && x > -imgList.Count * 100 + this.Width)
            {
                // moved is stepped toward 0 before it is applied, so a speed of 5 moves 4 + 3 + 2
                // + 1 pixels.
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
                    tmrAnimate.Enabled = false;
                this.Invalidate();
                // dist keeps growing during the momentum phase.
                dist += Math.Abs(moved);
            }
            else
            {
                tmrAnimate.Enabled = false;
                tmrSnap.Enabled = true;
            }
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
            if (x > 0)
                x = 0;
            else if (x < -imgList.Count * 100 + this.Width)
                x = -imgList.Count * 100 + this.Width;
            this.Invalidate();
            tmrSnap.Enabled = false;
        }

        private void ucAlbumStrip_MouseMove(object sender, MouseEventArgs e)
        {
            // init changes only in tmrMov, so each move event adds the travel since the press or
            // the last tick. A pointer that moves 10 pixels or more is then not treated as a tap,
            // even if no drag started.
            dist += Math.Abs(init.X-Control.MousePosition.X);
        }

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
            this.SuspendLayout();
            // 
            // tmrMov
            // 
            this.tmrMov.Interval = 10;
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
            // ucAlbumStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "ucAlbumStrip";
            this.Size = new System.Drawing.Size(480, 100);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucAlbumStrip_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucAlbumStrip_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucAlbumStrip_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

    }
}
