/*
 * Draws a scrolling list of artist names, one 40-pixel row each, and turns touches into drags,
 * flicks and taps. The field y is the list's vertical offset and is zero or negative once settled.
 * During a drag, tmrMov moves it with the finger; on release tmrAnimate carries on the last step
 * and slows it one pixel per tick, then tmrSnap pulls y back inside the list's bounds. A release
 * after under 10 pixels of movement counts as a tap and raises artistSelected, or artistAdded on
 * the '+' side. artistList must be set before the control is touched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public partial class ucArtistView : UserControl
    {
        /// <summary>
        /// Artists as folder paths in the values; only the part after the last '/' is shown, and
        /// rows follow the list's key order.
        /// </summary>
        public SortedList<string, string> artistList;
        internal delegate void aSelected(string artistDir);
        internal event aSelected artistSelected;
        public Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
        public SolidBrush brsh = new SolidBrush(Color.White);
        public SolidBrush backgroundBrsh = new SolidBrush(Color.FromArgb(64, 64, 64));
        public SolidBrush backgroundAltBrsh = new SolidBrush(Color.FromArgb(84, 84, 84));

        /// <summary>
        /// Offscreen image sized from Width and Height at the first paint and reused for every
        /// later paint.
        /// </summary>
        public Bitmap backbuffer;

        /// <summary>
        /// Scroll offset in pixels, added to each row's top: with -85, row 2 starts at -5.
        /// </summary>
        public int y = 0;

        /// <summary>
        /// Pixels moved on the last tick; after release it is the flick speed that tmrAnimate
        /// counts down.
        /// </summary>
        public int moved = 0;

        /// <summary>
        /// Total movement since the last press, used to tell a tap from a drag.
        /// </summary>
        public int dist = 0;

        public MyPlayer parentForm;

        /// <summary>
        /// Last sampled pointer position in screen coordinates, as read from Control.MousePosition.
        /// </summary>
        public Point init;

        private int rowHeight = 40;
        private Graphics g;

        private Rectangle rcta;
        public string tempArtist = "";

        internal delegate void aAdded(string artistDir);
        internal event aAdded artistAdded;

        public ucArtistView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty so the control is not erased before OnPaint covers it with the buffered
        /// image, which avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (backbuffer == null)
                {
                    backbuffer = new Bitmap(Width, Height);
                }

                g = Graphics.FromImage(backbuffer);
                g.Clear(Color.FromArgb(64,64,64));


                // Draws 13 rows from the one under the top edge; integer division picks that row.
                // With y = -85 that is rows 2 to 14, the first starting at -5 and partly hidden.
                for (int i = -y / rowHeight;
                    i <= (-y / rowHeight) + 12; i++)
                {
                    if (i >= 0 && i < artistList.Values.Count)
                    {
                        tempArtist = artistList.Values[i];
                        tempArtist = tempArtist.Substring(tempArtist.LastIndexOf('/') + 1);
                        if (i % 2 == 0)
                        {
                            g.FillRectangle(backgroundBrsh,
                                new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                        }
                        else
                        {
                            g.FillRectangle(backgroundAltBrsh,
                                new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                        }
                        g.DrawString(tempArtist,
                            fnt,
                            brsh,
                            new Rectangle(0, y + i * rowHeight, 480, rowHeight));
                        g.DrawString("+",
                            fnt,
                            brsh,
                            new Rectangle(460, y + i * rowHeight, 80, rowHeight));
                    }
                }

                g.Dispose();
                e.Graphics.DrawImage(backbuffer, 0, 0);
             }
            catch { }
        }

        private void ucArtistView_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing stops any flick still running and resets the counters, so this press is
            // measured on its own.
            tmrAnimate.Enabled = false;
            moved = 0;
            init = Control.MousePosition;
            dist = 0;
            tmrMov.Enabled = true;
        }

        private void ucArtistView_MouseUp(object sender, MouseEventArgs e)
        {
            tmrMov.Enabled = false;
            tmrAnimate.Enabled = true;

            // Rows are found from the scrolled offset: with y = -85, a tap at client Y 30 gives
            // (85 + 30) / 40 = 2. Taps left of x 400 select the artist, and the rest, where the
            // '+' is drawn, add it. Both events need a handler attached, as they are raised
            // without a null check.
            if (dist < 10)
            {
                int index1 = (-y + PointToClient(Control.MousePosition).Y) / rowHeight;
                if (index1 >= 0 && index1 < artistList.Count)
                {
                    if (PointToClient(Control.MousePosition).X < 400)
                    {
                        artistSelected(artistList.Values[index1]);
                    }
                    else
                    {
                        artistAdded(artistList.Values[index1]);
                    }
                }
            }
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // The pointer is sampled every 10 ms, and the list follows its vertical change.
            moved = Control.MousePosition.Y - init.Y;
            init = Control.MousePosition;
            y += moved;
            Invalidate();
            dist += Math.Abs(moved);
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // lowestY is the offset that puts the last row at the bottom: 20 artists in a
            // 300-pixel control give -800 + 300 = -500.
            int lowestY = -((artistList.Values.Count) * rowHeight) + this.Height;
            // Inside the range the flick moves y and loses one pixel of speed per tick. Once a
            // step has carried y out of the range, the next tick hands over to snapping.
            if (y <= 0 && y > lowestY)
            {
                y += moved;
                if (moved > 0)
                    moved--;
                else
                    if (moved < 0)
                        moved++;
                    else
                        tmrAnimate.Enabled = false;

                Invalidate();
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
            // A list shorter than the control has a positive lower limit and goes back to 0.
            // Otherwise y is clamped between the lower limit and 0 in a single step.
            if (y > 0 || -artistList.Values.Count * rowHeight + Height > 0)
            {
                y = 0;
            }
            else
            {
                if (y < -artistList.Values.Count * rowHeight + Height)
                {
                    y = -artistList.Values.Count * rowHeight + Height;
                }
            }
            Invalidate();

            tmrSnap.Enabled = false;
        }
    }
}
