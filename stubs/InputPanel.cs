// Stand-in for the phone's soft keyboard, Microsoft.WindowsCE.Forms.InputPanel from the Windows
// Mobile SDK. There is no keyboard to raise here: Enabled only tells whether it would be up.
namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        // Whether the soft keyboard is up
        public bool Enabled { get; set; }
    }
}
