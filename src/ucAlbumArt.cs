/*
 * Shows the current cover with its two neighbours and turns a horizontal swipe into an album
 * change. A mouse-down starts tmrMov, which shifts locX by each tick's cursor movement. OnPaint
 * uses locX as the source offset of all three images, with the neighbours 480 pixels to either
 * side. Mouse-up hands over to tmrFinish, which eases locX toward Width or -Width, then resets it
 * to 0 and raises albumChanged with the swipe's direction. The images are assigned from outside,
 * possibly from another thread, so redraw requests go through updateGraphics.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace myTunes
{
    public class ucAlbumArt : UserControl
    {
        public Image albumArt = null;
        public Image previousArt = null;
        public Image nextArt = null;
        /// <summary>
        /// Value passed to albumChanged: -1 when the swipe ends near Width, 1 when it ends near
        /// -Width, 0 otherwise.
        /// </summary>
        int change = 0;
        public int locX = 0;
        public Point init;
        public int dist = 0;
        public int moved = 0;
        public double percentage = 0;
        public string AlbumName = "";        
        public string ArtistName="";
        public ImageAttributes Attr = new ImageAttributes();
        public Bitmap backBuffer;
        public Graphics g;
        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrFinish;
        private System.ComponentModel.IContainer components = null;

        public Graphics temp;
        public ucAlbumArt()
        {
            InitializeComponent();
        }

        public void updateGraphics()
        {
            // Invoke runs this same method again on the control's thread, where Invalidate is then
            // called.
            if(this.InvokeRequired)
            {
                this.Invoke(new update(updateGraphics));
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Left empty so the control is not cleared before OnPaint copies the back buffer over it.
        /// </summary>
        protected  override  void OnPaintBackground(PaintEventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // All three are checked, because the start-up scan sets them one after another on
            // its own thread.
            if (albumArt != null && previousArt != null && nextArt != null)
            {
                if (backBuffer == null)
                {
                    // Made once, at the client size of the first full paint; a later resize keeps
                    // this bitmap.
                    backBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);
                }
                g = Graphics.FromImage(backBuffer);
                // Each source x is offset by locX. With locX = 100 the current cover is read from
                // x 100 and nextArt from x -380, so nextArt's left edge shows at the right.
                g.DrawImage(previousArt, new Rectangle(0, 0, this.Width, this.Height), locX + 480, 0, previousArt.Width, previousArt.Height, GraphicsUnit.Pixel, Attr);
                g.DrawImage(albumArt, new Rectangle(0, 0, this.Width, this.Height), locX, 0, albumArt.Width, albumArt.Height, GraphicsUnit.Pixel, Attr);
                g.DrawImage(nextArt, new Rectangle(0, 0, this.Width, this.Height), locX - 480, 0, nextArt.Width, nextArt.Height, GraphicsUnit.Pixel, Attr);
                g.Dispose();
                e.Graphics.DrawImage(backBuffer, 0, 0);
            }
        }

        private void tmrMov_Tick(object sender, EventArgs e)
        {
            // moved is the cursor travel since the last tick, positive when the cursor went left,
            // which pushes locX up.
            moved = init.X - MousePosition.X;
            init = MousePosition;
            locX += moved;
            Invalidate();
        }

        private void ucAlbumArt_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // If albumArt is still null this read throws, and the catch skips the rest, so no
                // drag starts.
                percentage = (double)albumArt.Width / Width;
                // Stops a running finish so a new drag picks up from the current locX. A tap
                // that moves nothing then changes no album.
                tmrFinish.Enabled = false;
                change = 0;
                init = MousePosition;
                moved = 0;
                dist = 0;
                tmrMov.Enabled = true;
            }
            catch { }
        }

        private void ucAlbumArt_MouseUp(object sender, MouseEventArgs e)
        {
            tmrMov.Enabled = false;
            tmrFinish.Enabled = true;
        }

        private void tmrFinish_Tick(object sender, EventArgs e)
        {
            // Each tick closes a third of the gap to Width. From locX = 100 with Width 480 it goes
            // 226, 310, 366 and onward until under 4 pixels remain, then the else branch runs.
            if ((locX > 0 && locX < Width) && ((Width - locX) / 4) != 0)
            {
                locX += (Width - locX) / 3;
                change = -1;
            }
            else if ((locX < 0 && locX > -Width) && ((Width + locX) / 4) != 0)
            {
                locX -= (Width + locX) / 3;
                change = 1;
            }
            else
            {
                locX = 0;
                // Throws if albumChanged has no handler. change is 0 unless this swipe set it.
                albumChangedHandler.Invoke(change);
                tmrFinish.Enabled = false;
            }
            Invalidate();
        }      

        #region Designer

        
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
            this.tmrFinish = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // tmrMov
            // 
            this.tmrMov.Interval = 1;
            this.tmrMov.Tick += new System.EventHandler(this.tmrMov_Tick);
            // 
            // tmrFinish
            // 
            this.tmrFinish.Interval = 1;
            this.tmrFinish.Tick += new System.EventHandler(this.tmrFinish_Tick);
            // 
            // ucAlbumArt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Desktop;
            this.Name = "ucAlbumArt";
            this.Size = new System.Drawing.Size(480, 480);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucAlbumArt_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucAlbumArt_MouseUp);
            this.ResumeLayout(false);

        } 

        #endregion
        internal delegate void albChanged(int change);
        internal delegate void update();
        internal  event albChanged albumChanged
        {
            // Synchronized locks on the instance, so adding and removing handlers from different
            // threads do not interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                albumChangedHandler+= value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                albumChangedHandler -=value;
            }
        }
        albChanged albumChangedHandler;

        

        
    }
}
