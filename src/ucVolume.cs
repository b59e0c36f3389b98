using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace myTunes
{
    /// <summary>
    /// Volume slider. The bar's width as a share of the panel's width is the volume, 0 to 100. The
    /// mute button sits to the left of the panel.
    /// </summary>
    public class ucVolume : UserControl        
    {
        private System.Windows.Forms.Panel pnlVolume;
        private System.Windows.Forms.PictureBox pbVolume;
        private System.Windows.Forms.PictureBox pbMute;
        private System.Windows.Forms.Timer tmrVolume;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Loaded once from a fixed device path. The paint handler stretches it to fill the panel.
        /// </summary>
        private System.Drawing.Image background = new Bitmap("program files/mytunes/fonepics/Background2.jpg"); // Background bitmap of volume control
        public int volume = 100;    // Stores the volume percentage value
        public double percentage = 1.0; // Stores the volume percentage value in decimal form
        public bool mute = false;   // Stores whether player is muted
        public double savedVolume = 0.0;    // Stores the last non-zero volume when muted

        // Process volume changed events
        internal delegate void volChanged(int volume);
        /// <summary>
        /// The handlers call volumeChangedHandler directly, so a listener must be attached before
        /// the bar is touched or mute is pressed.
        /// </summary>
        private volChanged volumeChangedHandler;
        internal event volChanged volumeChanged
        {
            add
            {
                volumeChangedHandler += value;
            }
            remove
            {
                volumeChangedHandler -= value;
            }
        }

        /// <summary>
        /// Constructor for Volume control
        /// </summary>
        public ucVolume()
        {
            InitializeComponent();
        }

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

        /// <summary>
        /// Component Designer generated code - Please do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVolume));
            this.pnlVolume = new System.Windows.Forms.Panel();
            this.pbVolume = new System.Windows.Forms.PictureBox();
            this.pbMute = new System.Windows.Forms.PictureBox();
            this.tmrVolume = new System.Windows.Forms.Timer();
            this.pnlVolume.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVolume
            // 
            this.pnlVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVolume.BackColor = System.Drawing.Color.Black;
            this.pnlVolume.Controls.Add(this.pbVolume);
            this.pnlVolume.Location = new System.Drawing.Point(61, 0);
            this.pnlVolume.Name = "pnlVolume";
            this.pnlVolume.Size = new System.Drawing.Size(419, 40);
            this.pnlVolume.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVolume_Paint);
            this.pnlVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbVolume_MouseDown);
            this.pnlVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbVolume_MouseUp);
            // 
            // pbVolume
            // 
            this.pbVolume.Image = ((System.Drawing.Image)(resources.GetObject("pbVolume.Image")));
            this.pbVolume.Location = new System.Drawing.Point(2, 0);
            this.pbVolume.Name = "pbVolume";
            this.pbVolume.Size = new System.Drawing.Size(412, 41);
            this.pbVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbVolume_MouseDown);
            this.pbVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbVolume_MouseUp);
            // 
            // pbMute
            // 
            this.pbMute.Image = ((System.Drawing.Image)(resources.GetObject("pbMute.Image")));
            this.pbMute.Location = new System.Drawing.Point(0, 1);
            this.pbMute.Name = "pbMute";
            this.pbMute.Size = new System.Drawing.Size(61, 37);
            this.pbMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMute.Click += new System.EventHandler(this.pbMute_Click);
            // 
            // tmrVolume
            // 
            this.tmrVolume.Interval = 1;
            this.tmrVolume.Tick += new System.EventHandler(this.tmrVolume_Tick);
            // 
            // ucVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pbMute);
            this.Controls.Add(this.pnlVolume);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucVolume";
            this.Size = new System.Drawing.Size(480, 40);
            this.pnlVolume.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /*******************************************************************/
        // UI
        /*******************************************************************/
        // Volume background
        private void pnlVolume_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(background, new Rectangle(0, 0, pnlVolume.Width, pnlVolume.Height), 0, 0, background.Width, background.Height, GraphicsUnit.Pixel, new System.Drawing.Imaging.ImageAttributes());
        }
        // While the volume control is held down, move the bar to the cursor position
        private void tmrVolume_Tick(object sender, EventArgs e)
        {
            // With a 1 ms interval, the bar follows the finger for as long as the press lasts. X
            // is measured from the panel's left edge, so it maps straight to the bar width.
            pbVolume.Width = pnlVolume.PointToClient(Control.MousePosition).X; // Resize the bar to the cursor current pos
            // Listeners get the new percentage on every tick, not just on release.
            volumeChangedHandler(getVolume());
        }
        // Volume bar clicked on
        private void pbVolume_MouseDown(object sender, MouseEventArgs e)
        {
            // Both the panel and the bar start tracking, so pressing the empty part of the track
            // also works.
            tmrVolume.Enabled = true; // Start slider movement
        }
        // Volume bar clicked off
        private void pbVolume_MouseUp(object sender, MouseEventArgs e)
        {
            tmrVolume.Enabled = false; // Stop slider movement
        }
        // Sets the volume to a new position
        public void setVolume(double volume)
        {
            // For example, volume 50 on a 419-pixel panel gives a width of 209.
            pbVolume.Width = (int)(pnlVolume.Width * (volume / 100.0));
        }
        // Returns the volume as a percentage
        public int getVolume()
        {
            // This also updates the percentage field as a side effect. For example, width 209 over
            // 419 gives 0.4988, which rounds to 50, so a width that setVolume gives for a percent
            // reads back as that percent.
            percentage = (double)pbVolume.Width / pnlVolume.Width; // Get position of bar as a decimal percentage of total
            return (int)Math.Round(percentage * 100.0 );
        }
        // Mute button
        private void pbMute_Click(object sender, EventArgs e)
        {
            if (mute == false) // If unmuted
            {
                mute = true; // Set mute flag
                // This keeps the whole-number percent that unmute will restore.
                savedVolume = getVolume(); // Save current volume
                setVolume(0); // Set volume to 0
                // Listeners are told the volume is now 0.
                volumeChangedHandler(getVolume());
                pbMute.Image = new Bitmap("program files/mytunes/fonepics/volumeOff.jpg");
            }
            else // If already muted
            {
                mute = false; // Reset mute flag
                setVolume(savedVolume); // Set the volume to last non-zero volume
                volumeChangedHandler(getVolume());
                pbMute.Image = new Bitmap("program files/mytunes/fonepics/volumeOn.jpg");
            }
        }
    }
}
