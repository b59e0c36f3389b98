/*
 * Draws one song row, showing the song's name and an add or delete marker at the right, through an
 * off-screen bitmap. The string constructor builds Song from the file path without running
 * InitializeComponent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace myTunes
{
    public partial class ucSong : UserControl
    {
        internal clsSong Song;
        /// <summary>
        /// Text drawn 40 px from the right edge of the row; "+" by default.
        /// </summary>
        public string sngAddDelete = "+";
        private Font fnt = new Font("Tahoma", 9, FontStyle.Regular);
        private SolidBrush backbrsh = new SolidBrush(Color.Black);
        private SolidBrush brsh = new SolidBrush(Color.White);
        public Bitmap backbuffer;
        private Graphics g;
        private Pen pn = new Pen(Color.DimGray, 3);
        public Color origColor;

        public ucSong()
        {
            InitializeComponent();
        }

        public ucSong(string file)
        {
            Song = new clsSong(file);
        }

        /// <summary>
        /// Everything is drawn into the bitmap, which is copied to the screen in one call; any
        /// error, such as a null Song, leaves the row undrawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (backbuffer == null)
                {
                    backbuffer = new Bitmap(ClientSize.Width, ClientSize.Height);
                }

                g = Graphics.FromImage(backbuffer);
                g.Clear(BackColor);

                // draw songname and +
                g.DrawString(Song.songName, fnt, brsh, new Rectangle(0, 0, Width, Height));
                g.DrawString(sngAddDelete, fnt, brsh, new Rectangle(Width - 40, 10, Width, Height));
                g.Dispose();
                
                //blit backbuffer
                e.Graphics.DrawImage(backbuffer, 0, 0);
            }
            catch { }
        }

        /// <summary>
        /// Left empty because OnPaint clears and covers the whole area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }
    }
}
