namespace myTunes
{
    partial class frmDirHelper
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Timer tmrMov;
        private System.Windows.Forms.Timer tmrAnimate;
        private System.Windows.Forms.Timer tmrSnap;
    }
}
