namespace myTunes
{
    partial class ucScrollList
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            // ucScrollList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Name = "ucScrollList";
            this.Size = new System.Drawing.Size(480, 300);
            this.Click += new System.EventHandler(this.ucScrollList_Click);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucScrollList_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucScrollList_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucScrollList_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;

    }
}
