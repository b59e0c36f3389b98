namespace myTunes
{
    partial class ucArtistBrowse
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
            this.ucAlbumStrip1 = new myTunes.ucAlbumStrip();
            this.ucArtistView1 = new myTunes.ucArtistView();
            this.ucAlbumList1 = new myTunes.ucAlbumList();
            this.SuspendLayout();
            // 
            // ucAlbumStrip1
            // 
            this.ucAlbumStrip1.Location = new System.Drawing.Point(0, 599);
            this.ucAlbumStrip1.Name = "ucAlbumStrip1";
            this.ucAlbumStrip1.Size = new System.Drawing.Size(480, 100);
            this.ucAlbumStrip1.TabIndex = 0;
            // 
            // ucArtistView1
            // 
            this.ucArtistView1.Location = new System.Drawing.Point(0, 0);
            this.ucArtistView1.Name = "ucArtistView1";
            this.ucArtistView1.Size = new System.Drawing.Size(480, 300);
            this.ucArtistView1.TabIndex = 1;
            // 
            // ucAlbumList1
            // 
            this.ucAlbumList1.Location = new System.Drawing.Point(0, 300);
            this.ucAlbumList1.Name = "ucAlbumList1";
            this.ucAlbumList1.Size = new System.Drawing.Size(480, 300);
            this.ucAlbumList1.TabIndex = 2;
            // 
            // ucArtistBrowse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.ucAlbumList1);
            this.Controls.Add(this.ucArtistView1);
            this.Controls.Add(this.ucAlbumStrip1);
            this.Name = "ucArtistBrowse";
            this.Size = new System.Drawing.Size(480, 700);
            this.ResumeLayout(false);

        }

        private ucAlbumStrip ucAlbumStrip1;
        private ucArtistView ucArtistView1;
        private ucAlbumList ucAlbumList1;
    }
}
