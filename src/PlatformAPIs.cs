/*
 * Declares the Windows CE coredll.dll AlphaBlend function so managed code can blend one device
 * context's pixels onto another's.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Runtime.InteropServices;

namespace myTunes
{
		public class PlatformAPIs
		{
			[DllImport("coredll.dll", EntryPoint = "AlphaBlend")]
			public static extern int AlphaBlend(IntPtr hdcDest, int xDest, int yDest, int cxDest, int cyDest,
IntPtr hdcSrc, int xSrc, int ySrc, int cxSrc, int cySrc, BlendFunction blendFunction);
		}
}
