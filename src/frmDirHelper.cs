/*
 * Shows the immediate subfolders of a directory as a list that is scrolled by touch and drawn
 * through an off-screen bitmap. A press starts tmrMov, which turns pointer movement into changes
 * of the vertical offset y. On release, tmrAnimate keeps the last movement going and slows it by
 * one pixel per tick, and tmrSnap pulls y back into range once it leaves it. A release that moved
 * less than 10 pixels counts as a tap on the row under the pointer: the left part raises
 * dirSelected, and the right part replaces the list with that folder's subfolders. The handlers
 * share y, moved, dist and init, so each timer depends on values the previous stage left behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public partial class frmDirHelper : Form
    {
        /// <summary>
        /// This form returns a directory view.  Allowing you to select the directory you are interested in.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        public String direct = @".";
        public List<string> directories = new List<string>();
        /// <summary>
        /// Vertical scroll offset in pixels, 0 at the top and negative once scrolled. Row i is
        /// drawn at y + i * rowheight.
        /// </summary>
        public int y;
        /// <summary>
        /// Pixels the pointer moved in the latest tmrMov tick, positive when it moved up.
        /// tmrAnimate reuses it as momentum.
        /// </summary>
        public int moved;
        /// <summary>
        /// Total absolute pointer travel since the press. A release with less than 10 is treated as
        /// a tap.
        /// </summary>
        public int dist;
        /// <summary>
        /// Last pointer position in screen coordinates, as read from Control.MousePosition.
        /// </summary>
        public Point init;
        /// <summary>
        /// Created at the form's size on the first paint and reused after that, so later size
        /// changes do not resize it.
        /// </summary>
        public Bitmap backBuffer;
        public Rectangle rcta;

        public Font fnt = new Font("Tahoma",10,FontStyle.Regular);
        public Brush bckrnd = new SolidBrush(Color.FromArgb(84, 84, 84));
        public Brush altBack = new SolidBrush(Color.FromArgb(64, 64, 64));
        public int rowheight = 60;

        public Graphics g;


        #region Instantiation
        public frmDirHelper()
        {
            InitializeComponent();
            // Starts from "." as the directory to list.
            getDirs(direct);
        }

        public frmDirHelper(string directory)
        {
            InitializeComponent();
            getDirs(directory);
        }
        #endregion Instantiation

        #region Dispose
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
        #endregion Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.tmrMov = new System.Windows.Forms.Timer();
            this.tmrAnimate = new System.Windows.Forms.Timer();
            this.tmrSnap = new System.Windows.Forms.Timer();
            this.SuspendLayout();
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
            // frmDirHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 800);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmDirHelper";
            this.Text = "frmDirHelper";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmDirHelper_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDirHelper_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDirHelper_MouseMove);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        internal delegate void dSelected(string temp);
        internal event dSelected dirSelected;

        /// <summary>
        /// Left empty so the background is not erased before OnPaint copies the full buffered image
        /// over the form.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the list with the immediate subfolders of directory. Exceptions from
        /// Directory.GetDirectories reach the caller.
        /// </summary>
        public void getDirs(string directory)
        {
            directories.Clear();
            string[] tdirs = System.IO.Directory.GetDirectories(directory);
            for (int i = 0; i < tdirs.Length; i++)
            {
                directories.Add(tdirs[i]);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (backBuffer == null)
            {
                backBuffer = new Bitmap(this.Width, this.Height);
            }
            g = Graphics.FromImage(backBuffer);
            g.Clear(Color.Black);

            // The first visible row is -y / rowheight, and the loop covers 15 rows. With y = -130,
            // rows 2 to 16 are drawn, and row 2 starts at -10, partly above the top edge. The
            // check below skips indexes outside the list.
            for (int i = -y / rowheight; i <= -y / rowheight + 14; i++)
            {
                if (i >= 0 && i < directories.Count)
                {
                    // The name gets the width minus 80, which leaves room for the ">" drawn in the
                    // last 40 pixels.
                    g.DrawString(directories[i], fnt, bckrnd, new Rectangle(0, y + i * rowheight, this.Width-80, rowheight));

                    g.DrawString(">", fnt, bckrnd, new Rectangle(this.Width - 40, y + (i) * rowheight, 40, rowheight));
                }
            }

            g.Dispose();
            e.Graphics.DrawImage(backBuffer,0,0);
        }

        /// <summary>
        /// Only sets direct. The list itself is not reloaded here.
        /// </summary>
        public void drillDown(string dirname)
        {
            direct = dirname;
        }


        private void frmDirHelper_MouseDown(object sender, MouseEventArgs e)
        {
            dist = 0;
            moved = 0;
            init = Control.MousePosition;
            // tmrMov keeps tracking the pointer until MouseUp turns it off.
            tmrMov.Enabled = true;
        }

        private void frmDirHelper_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void frmDirHelper_MouseUp(object sender, MouseEventArgs e)
        {
            tmrMov.Enabled = false;
            // tmrAnimate also starts after a tap. With moved at 0 it stops on its first tick, or
            // hands over to tmrSnap if y is out of range.
            tmrAnimate.Enabled = true;
            int index;
            if (dist < 10)
            {
                // The client Y is shifted by the scroll offset to find the row. With y = -120 and
                // a tap at Y 70, (120 + 70) / 60 = 3.
                index = (-y+ this.PointToClient(Control.MousePosition).Y) / rowheight;
                if (index >= 0 && index < directories.Count)
                {
                    // Taps left of X 400 select the folder and raise dirSelected. Taps further
                    // right, where the ">" is drawn, open the folder and list its subfolders
                    // instead.
                    if (this.PointToClient(Control.MousePosition).X < 400)
                    {
                            direct = directories[index];
                            dirSelected(direct);
                    }
                    else
                    {
                        direct = directories[index];
                        // The new subfolders replace the list, and y keeps its current value.
                        getDirs(direct);
                    }
                }
                this.Invalidate();
            }
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // With init.Y 300 and the pointer now at 280, moved is 20 and y drops by 20, so the
            // content follows the pointer upward.
            moved = init.Y - Control.MousePosition.Y;
            init = Control.MousePosition;
            y -= moved;
            dist += Math.Abs(moved);
            this.Invalidate();
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // The momentum step is applied first. Then moved moves one step toward 0, so a speed
            // of 5 covers 5 + 4 + 3 + 2 + 1 pixels before the timer stops. If the list is shorter
            // than the form, the range is empty and control goes straight to tmrSnap.
            y -= moved;
            if (y <= 0 && y > -directories.Count * rowheight + this.Height)
            {
                if (moved > 0)
                    moved--;
                else if (moved < 0)
                    moved++;
                else
                    tmrAnimate.Enabled = false;
                this.Invalidate();
            }
            else
            {
                tmrAnimate.Enabled = false;
                tmrSnap.Enabled = true;
            }
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
            // Clamps y so the list starts at the top or its last row ends at the bottom edge. With
            // 20 rows of 60 and Height 800, the lowest y is -400; a shorter list stays at 0.
            if (y > 0 || -directories.Count * rowheight + this.Height > 0)
                y = 0;
            else if (y < -directories.Count * rowheight + this.Height)
                y = -directories.Count * rowheight + this.Height;
            this.Invalidate();
            tmrSnap.Enabled = false;
        }

    }
}
