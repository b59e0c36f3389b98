/*
 * Shows songs as a vertically scrolling list of fixed-height rows that the finger drags, that
 * coasts after release and that snaps back into range. tmrMov samples the drag, release hands the
 * last per-tick movement to tmrAnimate for a slowing glide, and tmrSnap then clamps the scroll
 * offset y to the list's ends. A press and release that travelled under 10 pixels counts as a tap,
 * which raises itemSelect, or AddItem on the right side where each row shows a plus sign. Painting
 * goes through a reused off-screen bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace myTunes
{
    public partial class ucScrollList : UserControl
    {
        public Bitmap backbuffer;
        public Point init;

        internal delegate void itemSelected(string item);
        internal event itemSelected itemSelect;
        internal delegate void aItem(string item);
        internal event aItem AddItem;

        internal List<clsSong> songList = new List<clsSong>();

        public Brush brsh = new SolidBrush(Color.White);
        public Brush bckBrsh = new SolidBrush(Color.FromArgb(64, 64, 64));
        public Brush altbckBrsh = new SolidBrush(Color.FromArgb(84, 84, 84));
        public Brush pressedBrsh = new SolidBrush(Color.RoyalBlue);
        public Font fnt = new Font("Tahoma", 10, FontStyle.Regular);

        /// <summary>
        /// Pixels the finger moved in the last tmrMov tick; after release it serves as the glide
        /// speed.
        /// </summary>
        public int moved = 0;
        /// <summary>
        /// Total finger travel since the press, used to tell a tap from a drag.
        /// </summary>
        public int dist = 0;
        public int itemHeight = 60;
        public int itemPressed = -1;
        /// <summary>
        /// Scroll offset in pixels, zero at the top and negative when scrolled down; row i is drawn
        /// at y + i * itemHeight.
        /// </summary>
        public int y = 0;
        internal Graphics g;

        public ucScrollList()
        {
            InitializeComponent();
        }

        internal void setList(List<clsSong> templist)
        {
            // Keeps the caller's list instance and scrolls back to the top.
            songList = templist;
            y = 0;
        }

        #region overridden
        protected override void OnPaint(PaintEventArgs e)
        {

            if (backbuffer == null || backbuffer.Height != Height || backbuffer.Width != Width)
            {
                backbuffer = new Bitmap(Width, Height);
            }
            g = Graphics.FromImage(backbuffer);
            g.Clear(BackColor);

            // Draws only rows that can be on screen. With y = -90, itemHeight 60 and Height 300, i
            // runs from 1 to 7, covering the partly visible rows at both edges; indexes outside
            // the list are skipped.
            for (int i = -y / itemHeight; i <= -y / itemHeight + Height / itemHeight + 1; i++)
            {
                if (i >= 0 && i < songList.Count)
                {
                    if (i == itemPressed)
                    {
                        g.FillRectangle(pressedBrsh, new Rectangle(0, y + i * itemHeight, 480, itemHeight));
                    }
                    else if (i % 2 == 0)
                    {
                        g.FillRectangle(bckBrsh, new Rectangle(0, y + i * itemHeight, 480, itemHeight));
                    }
                    else
                    {
                        g.FillRectangle(altbckBrsh, new Rectangle(0, y + i * itemHeight, 480, itemHeight));
                    }
                    g.DrawString(songList[i].songName, fnt, brsh, new Rectangle(0, y + i * itemHeight, 480, itemHeight));
                    // The plus sign marks the area that queues the song instead of playing it.
                    g.DrawString("+", fnt, brsh, new Rectangle(460, y + i * itemHeight + 20, 80, itemHeight));
                }
            }
            g.Dispose();
            e.Graphics.DrawImage(backbuffer, 0, 0);
        }

        /// <summary>
        /// Left empty so nothing is erased before OnPaint, which covers the whole control from the
        /// buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        #endregion

        #region Events

        private void ucScrollList_MouseDown(object sender, MouseEventArgs e)
        {
            moved = 0;
            init = Control.MousePosition;
            dist = 0;
            // Adding itemHeight and subtracting 1 after the integer division makes a point above
            // the first row give -1 rather than 0. With y = -90 and a touch at Y 50: (90 + 50 +
            // 60) / 60 - 1 = 2.
            itemPressed = (-y + (PointToClient(Control.MousePosition).Y + itemHeight))/itemHeight - 1;
            // Dragging only scrolls when the rows are taller than the control.
            if (songList.Count * itemHeight > Height)
            {
                tmrMov.Enabled = true;
            }
            Invalidate();
        }

        private void ucScrollList_MouseUp(object sender, MouseEventArgs e)
        {
            itemPressed = -1;
            // A release after dragging starts the glide with the last tick's movement.
            if (tmrMov.Enabled)
            {
                tmrMov.Enabled = false;
                tmrAnimate.Enabled = true;
            }
            // Under 10 pixels of travel counts as a tap on the row under the finger.
            if ( dist < 10 )
            {
                int item = (-y + (PointToClient(Control.MousePosition).Y + itemHeight)) / itemHeight;
                if (item-1 >= 0 && item-1 < songList.Count)
                {
                    // Taps at client X 400 or more queue the song through AddItem, others play it
                    // through itemSelect.
                    if (PointToClient(Control.MousePosition).X < 400)
                    {itemSelect(songList[item - 1].fileName);}
                    else
                    {AddItem(songList[item-1].fileName);}
                }
                
            }
            Invalidate();
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            if (songList.Count * itemHeight > Height)
            {
                // Measures movement since the previous tick and moves init along, so moved is a
                // per-tick delta.
                moved = Control.MousePosition.Y - init.Y;
                init = Control.MousePosition;
                y += moved;
                Invalidate();
                dist += System.Math.Abs(moved);
            }
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // Glides only while y is strictly inside its range; the speed shrinks by one each
            // tick, so moved = 5 adds 5 + 4 + 3 + 2 + 1 = 15 pixels before stopping. Leaving the
            // range hands over to tmrSnap.
            if (y < 0 && y > -songList.Count * itemHeight + Height)
            {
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
                dist += System.Math.Abs(moved);
            }
            else
            {
                tmrAnimate.Enabled = false;
                tmrSnap.Enabled = true;
            }
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
            // Clamps y to the range from Height - Count * itemHeight up to 0; with 20 songs of 60
            // pixels and Height 300 the lowest offset is -900.
            if (y > 0)
            {
                y = 0;
            }
            else if (y < -(songList.Count * itemHeight) + Height)
            {
                y = -songList.Count * itemHeight + Height;
            }
            Invalidate();
            tmrSnap.Enabled = false;
        }
        #endregion

        private void ucScrollList_Click(object sender, EventArgs e)
        {

        }

        private void ucScrollList_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the distance from init, which tmrMov keeps moving, so a drag of any speed
            // pushes dist past the tap limit.
            dist += System.Math.Abs(Control.MousePosition.Y - init.Y);
        }

    }
}
