namespace myTunes
{
    partial class ucControlPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucControlPanel));
            this.pbPrevious = new System.Windows.Forms.PictureBox();
            this.pbPlay = new System.Windows.Forms.PictureBox();
            this.pbNext = new System.Windows.Forms.PictureBox();
            this.pnlSongPosition = new System.Windows.Forms.Panel();
            this.pbSongPosition = new System.Windows.Forms.PictureBox();
            this.pnlCurrentSong = new System.Windows.Forms.Panel();
            this.tmrPlayer = new System.Windows.Forms.Timer();
            this.tmrPositionMoved = new System.Windows.Forms.Timer();
            this.tmrSongInfo = new System.Windows.Forms.Timer();
            this.tmrHeadphones = new System.Windows.Forms.Timer();
            this.tmrCallStatus = new System.Windows.Forms.Timer();
            this.pnlSongPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbPrevious
            // 
            this.pbPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPrevious.Image = ((System.Drawing.Image)(resources.GetObject("pbPrevious.Image")));
            this.pbPrevious.Location = new System.Drawing.Point(0, 52);
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Size = new System.Drawing.Size(160, 85);
            this.pbPrevious.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPrevious.Click += new System.EventHandler(this.pbPrevious_Click);
            // 
            // pbPlay
            // 
            this.pbPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPlay.Image = ((System.Drawing.Image)(resources.GetObject("pbPlay.Image")));
            this.pbPlay.Location = new System.Drawing.Point(160, 52);
            this.pbPlay.Name = "pbPlay";
            this.pbPlay.Size = new System.Drawing.Size(160, 85);
            this.pbPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPlay.Click += new System.EventHandler(this.pbPlay_Click);
            // 
            // pbNext
            // 
            this.pbNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbNext.Image = ((System.Drawing.Image)(resources.GetObject("pbNext.Image")));
            this.pbNext.Location = new System.Drawing.Point(320, 52);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(160, 85);
            this.pbNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
            // 
            // pnlSongPosition
            // 
            this.pnlSongPosition.BackColor = System.Drawing.Color.Black;
            this.pnlSongPosition.Controls.Add(this.pbSongPosition);
            this.pnlSongPosition.Location = new System.Drawing.Point(0, 0);
            this.pnlSongPosition.Name = "pnlSongPosition";
            this.pnlSongPosition.Size = new System.Drawing.Size(480, 22);
            this.pnlSongPosition.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSongPosition_Paint);
            this.pnlSongPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSongPosition_MouseDown);
            this.pnlSongPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbSongPosition_MouseUp);
            // 
            // pbSongPosition
            // 
            this.pbSongPosition.Image = ((System.Drawing.Image)(resources.GetObject("pbSongPosition.Image")));
            this.pbSongPosition.Location = new System.Drawing.Point(2, 1);
            this.pbSongPosition.Name = "pbSongPosition";
            this.pbSongPosition.Size = new System.Drawing.Size(12, 19);
            this.pbSongPosition.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSongPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSongPosition_MouseDown);
            this.pbSongPosition.Paint += new System.Windows.Forms.PaintEventHandler(this.pbSongPosition_Paint);
            this.pbSongPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbSongPosition_MouseUp);
            // 
            // pnlCurrentSong
            // 
            this.pnlCurrentSong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pnlCurrentSong.Location = new System.Drawing.Point(0, 23);
            this.pnlCurrentSong.Name = "pnlCurrentSong";
            this.pnlCurrentSong.Size = new System.Drawing.Size(480, 32);
            this.pnlCurrentSong.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCurrentSong_Paint);
            this.pnlCurrentSong.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCurrentSong_MouseDown);
            this.pnlCurrentSong.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlCurrentSong_MouseUp);
            // 
            // tmrPlayer
            // 
            this.tmrPlayer.Interval = 1000;
            this.tmrPlayer.Tick += new System.EventHandler(this.tmrPlayer_Tick);
            // 
            // tmrPositionMoved
            // 
            this.tmrPositionMoved.Interval = 10;
            this.tmrPositionMoved.Tick += new System.EventHandler(this.tmrPositionMoved_Tick);
            // 
            // tmrSongInfo
            // 
            this.tmrSongInfo.Enabled = true;
            this.tmrSongInfo.Interval = 3000;
            this.tmrSongInfo.Tick += new System.EventHandler(this.tmrSongInfo_Tick);
            // 
            // tmrHeadphones
            // 
            this.tmrHeadphones.Enabled = true;
            this.tmrHeadphones.Tick += new System.EventHandler(this.tmrHeadphones_Tick);
            // 
            // tmrCallStatus
            // 
            this.tmrCallStatus.Enabled = true;
            this.tmrCallStatus.Tick += new System.EventHandler(this.tmrCallStatus_Tick);
            // 
            // ucControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlCurrentSong);
            this.Controls.Add(this.pnlSongPosition);
            this.Controls.Add(this.pbNext);
            this.Controls.Add(this.pbPlay);
            this.Controls.Add(this.pbPrevious);
            this.Name = "ucControlPanel";
            this.Size = new System.Drawing.Size(480, 137);
            this.pnlSongPosition.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbPrevious;
        private System.Windows.Forms.PictureBox pbPlay;
        private System.Windows.Forms.PictureBox pbNext;
        private System.Windows.Forms.Panel pnlSongPosition;
        private System.Windows.Forms.PictureBox pbSongPosition;
        private System.Windows.Forms.Panel pnlCurrentSong;
        private System.Windows.Forms.Timer tmrPlayer;
        private System.Windows.Forms.Timer tmrPositionMoved;
        private System.Windows.Forms.Timer tmrSongInfo;
        private System.Windows.Forms.Timer tmrHeadphones;
        private System.Windows.Forms.Timer tmrCallStatus;
    }
}
