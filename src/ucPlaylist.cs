/*
 * Shows the current playlist as 60-pixel rows in an offscreen 480x660 buffer, painted 40 pixels
 * down under the option panel, and highlights the row at currentSongIndex. Touches run a drag,
 * flick and snap cycle: tmrMove tracks the finger, tmrAnimate carries the release speed and slows
 * it, and tmrSnap clamps y to the list's bounds. A tap under 5 pixels of movement plays a song
 * through songSelected. Tapping at the right edge, where '-' is drawn, removes the song instead.
 * The panel's buttons shuffle or clear the same list object the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public partial class ucPlaylist : UserControl
    {
        internal delegate void sSelected(String temp);
        internal event sSelected songSelected;
        public List<String> playlist;
        /// <summary>
        /// Scratch map from random key to song, used only during a shuffle and empty between
        /// shuffles.
        /// </summary>
        public SortedList<int, String> sortList = new SortedList<int, String>();
        public Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
        public SolidBrush brsh = new SolidBrush(Color.White);
        public SolidBrush backgroundBrsh = new SolidBrush(Color.FromArgb(64, 64, 64));
        public SolidBrush backgroundAltBrsh = new SolidBrush(Color.FromArgb(84, 84, 84));
        public SolidBrush selectedBrush = new SolidBrush(Color.RoyalBlue);
        public int count = 0;
        public int dist = 0;
        public int moved = 0;
        public Point init;
        private int rowheight = 60;
        private String tempsong = "";
        public ucSong selectedSong;
        /// <summary>
        /// Playlist index drawn in the highlight colour; a tap on a song sets it.
        /// </summary>
        public int currentSongIndex;

        /// <summary>
        /// Loaded once per control from a fixed path and stretched across the option panel each
        /// time the panel paints.
        /// </summary>
        Image background = new Bitmap(@"program files/mytunes/fonepics/Background2.jpg");
        frmDirHelper dirHelper;

        public ucPlaylist()
        {
            InitializeComponent();
            dirHelper = new frmDirHelper();
        }

        public Bitmap backbuffer;
        public int y = 0;
        private Graphics g;
        private Rectangle rcta;
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (backbuffer == null)
                {
                    // Fixed at 480x660 whatever the control's size; the scroll limits below use
                    // the same 660.
                    backbuffer = new Bitmap(480, 660);
                }

                g = Graphics.FromImage(backbuffer);
                g.Clear(Color.FromArgb(64, 64, 64));


                // Draws 13 rows from the one under the top edge, 780 pixels in all. That fills the
                // 660-pixel buffer while one row is partly scrolled off.
                for (int i = -y / rowheight; i <= -y / rowheight + 12; i++)
                {
                    if (i >= 0 && i < playlist.Count)
                    {
                        tempsong = playlist[i];
                        tempsong = tempsong.Substring(tempsong.LastIndexOf('/') + 1);
                        if (i == currentSongIndex)
                        {
                            g.FillRectangle(selectedBrush,
                                new Rectangle(0, y + i * rowheight, 480, rowheight));
                        } else
                        {
                            if (i % 2 == 0)
                            {
                                g.FillRectangle(backgroundBrsh,
                                    new Rectangle(0, y + i * rowheight, 480, rowheight));
                            }
                            else
                            {
                                g.FillRectangle(backgroundAltBrsh,
                                    new Rectangle(0, y + i * rowheight, 480, rowheight));
                            }
                        }
                        g.DrawString(tempsong,
                            fnt,
                            brsh,
                            new Rectangle(0, y + i * rowheight + rowheight / 4, 480, rowheight));
                        g.DrawString("-",
                            fnt,
                            brsh,
                            new Rectangle(460, y + i * rowheight + rowheight / 3, rowheight / 3, rowheight));
                    }
                }
                g.Dispose();
                // Drawn at y 40 so the rows start below the option panel.
                e.Graphics.DrawImage(backbuffer, 0, 40);                
            }
            catch { }
        }

        private void ucPlaylist_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a drag that was being tracked carries on as a flick; short lists never start
            // tmrMove.
            if (tmrMove.Enabled)
            {
                tmrMove.Enabled = false;
                tmrAnimate.Enabled = true;
            }

            if (dist < 5)
            {
                // The row under the touch comes from the scrolled offset, less the 40 pixels the
                // rows are drawn down by; the list index used below is one less.
                int index1 = (-y + PointToClient(Control.MousePosition).Y + rowheight - 40) / rowheight;
                // Adding one row before dividing stops truncation toward zero from folding taps
                // just above the first row into it. With y = 0, client Y 10 gives 30 / 60 = 0 and
                // is ignored, while Y 70 gives 90 / 60 = 1, the first song.
                if (index1 >= 1 && index1 <= playlist.Count)
                {
                    // Left of x 400 the song is played through songSelected, which needs a handler
                    // attached. At the right edge the row is removed and the later rows move up
                    // one place.
                    if (PointToClient(Control.MousePosition).X < 400 && index1 - 1 < playlist.Count)
                    {
                        currentSongIndex = index1 - 1;
                        songSelected(playlist[index1 - 1]);
                    }
                    else
                    {
                        if (index1 -1 < playlist.Count)
                            playlist.RemoveAt(index1 - 1);
                    }
                }
                Invalidate();
            }
        }

        private void ucPlaylist_MouseDown(object sender, MouseEventArgs e)
        {
            dist = 0;
            moved = 0;
            init = Control.MousePosition;
            // Dragging only starts when the rows are taller than the control, so a short list
            // stays at 0.
            if (playlist.Count * rowheight > this.Height)
                tmrMove.Enabled = true;
        }

        private void tmrMove_Tick(object sender, EventArgs e)
        {
            // moved is positive when the finger moves up, and subtracting it scrolls the list the
            // same way.
            moved = init.Y - Control.MousePosition.Y;
            init = Control.MousePosition;
            y -= moved;
            dist += Math.Abs(moved);
            Invalidate();
        }

        private void tmrAnimate_Tick(object sender, EventArgs e)
        {
            // The step is applied before the bounds check, so y can pass the limit by one step
            // before tmrSnap pulls it back. For 20 songs the limit is -1200 + 660 = -540.
            y -= moved;
            if (y <= 0 && y > -playlist.Count * rowheight + 660)
            {
                if (moved > 0)
                    moved--;
                else if (moved < 0)
                    moved++;
                else
                    tmrAnimate.Enabled = false;
                Invalidate();
            }
            else
            {
                tmrAnimate.Enabled = false;
                tmrSnap.Enabled = true;
            }
        }

        private void tmrSnap_Tick(object sender, EventArgs e)
        {
            // A list shorter than 660 pixels, whose lower limit is positive, always settles at 0.
            if (y > 0 || -playlist.Count * rowheight + 660 > 0)
            {
                y = 0;
            }
            else if (y < -playlist.Count * rowheight + 660)
            {
                y = -playlist.Count * rowheight + 660;
            }
            Invalidate();
            tmrSnap.Enabled = false;
        }

        #region events
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        private void pnlOptions_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(background, new Rectangle(0, 0, pnlOptions.Width, pnlOptions.Height), 0, 0, background.Width, background.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
        }

        #endregion

        /// <summary>
        /// Each song gets a random key from 0 to 999999, moved up to the next unused value on a
        /// clash so no song is lost. Reading the sorted values back orders the songs by key: keys
        /// 512, 17 and 900 give the second, first, then third song.
        /// </summary>
        private void btnShuffle_Click(object sender, EventArgs e)
        {
            Random random = new Random();
            foreach (String song in playlist)
            {
                int randomNumber = random.Next(0, 1000000);
                while (sortList.Keys.Contains(randomNumber))
                {
                    randomNumber++;
                }
                sortList.Add(randomNumber, song);
            }
            playlist.Clear();
            foreach(String temp in sortList.Values){
                playlist.Add(temp);
            }
            Invalidate();
            // Emptied after use so the next shuffle starts with no keys.
            sortList.Clear();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            playlist.Clear();
            // Scrolling returns to the top so songs added later are shown from row 0.
            y = 0;
            Invalidate();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Shows the directory helper form and listens for its selection, whose handler below
            // hides the form again.
            dirHelper.Visible = true;
            dirHelper.Show();
            dirHelper.dirSelected += new frmDirHelper.dSelected(dirHelper_dirSelected);
        }

        void dirHelper_dirSelected(string temp)
        {
            dirHelper.Visible = false;
        }

        private void ucPlaylist_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the pointer's vertical distance from init on every move, even while tmrMove is
            // off, so a press on a short list can still exceed the tap limit.
            dist += Math.Abs(init.Y - Control.MousePosition.Y);
        }
    }
}
