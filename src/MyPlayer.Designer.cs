namespace myTunes
{
    partial class MyPlayer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tmrShadeMov = new System.Windows.Forms.Timer();
            this.ucMenuBar1 = new myTunes.ucMenuBar();
            this.ucAlbumList1 = new myTunes.ucAlbumList();
            this.ucVolume1 = new myTunes.ucVolume();
            this.ucControlPanel1 = new myTunes.ucControlPanel();
            this.ucAlbumArt1 = new myTunes.ucAlbumArt();
            this.tmrShadeFinish = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            //
            // tmrShadeMov
            //
            this.tmrShadeMov.Interval = 1;
            this.tmrShadeMov.Tick += new System.EventHandler(this.tmrShadeMov_Tick);
            //
            // ucMenuBar1
            //
            this.ucMenuBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMenuBar1.Location = new System.Drawing.Point(0, 700);
            this.ucMenuBar1.Name = "ucMenuBar1";
            this.ucMenuBar1.Size = new System.Drawing.Size(480, 100);
            this.ucMenuBar1.TabIndex = 4;
            //
            // ucAlbumList1
            //
            this.ucAlbumList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAlbumList1.Location = new System.Drawing.Point(0, 0);
            this.ucAlbumList1.Name = "ucAlbumList1";
            this.ucAlbumList1.Size = new System.Drawing.Size(480, 40);
            this.ucAlbumList1.TabIndex = 3;
            //
            // ucVolume1
            //
            this.ucVolume1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucVolume1.Location = new System.Drawing.Point(0, 657);
            this.ucVolume1.Name = "ucVolume1";
            this.ucVolume1.Size = new System.Drawing.Size(480, 40);
            this.ucVolume1.TabIndex = 2;
            //
            // ucControlPanel1
            //
            this.ucControlPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlPanel1.Location = new System.Drawing.Point(0, 520);
            this.ucControlPanel1.Name = "ucControlPanel1";
            this.ucControlPanel1.Size = new System.Drawing.Size(480, 137);
            this.ucControlPanel1.TabIndex = 1;
            //
            // ucAlbumArt1
            //
            this.ucAlbumArt1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAlbumArt1.Location = new System.Drawing.Point(0, 40);
            this.ucAlbumArt1.Name = "ucAlbumArt1";
            this.ucAlbumArt1.Size = new System.Drawing.Size(480, 480);
            this.ucAlbumArt1.TabIndex = 0;
            //
            // tmrShadeFinish
            //
            this.tmrShadeFinish.Interval = 1;
            this.tmrShadeFinish.Tick += new System.EventHandler(this.tmrShadeFinish_Tick);
            //
            // MyPlayer
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 800);
            this.Controls.Add(this.ucMenuBar1);
            this.Controls.Add(this.ucAlbumList1);
            this.Controls.Add(this.ucVolume1);
            this.Controls.Add(this.ucControlPanel1);
            this.Controls.Add(this.ucAlbumArt1);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "MyPlayer";
            this.Text = "MyPlayer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MyPlayer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private ucAlbumArt ucAlbumArt1;
        private ucControlPanel ucControlPanel1;
        private ucVolume ucVolume1;
        private ucAlbumList ucAlbumList1;
        private ucMenuBar ucMenuBar1;
        private System.Windows.Forms.Timer tmrShadeMov;
        private System.Windows.Forms.Timer tmrShadeFinish;
    }
}
