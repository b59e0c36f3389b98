using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace myTunes
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread()]
        static void Main()
        {
            // Runs MyPlayer as the main form until it closes.
            Application.Run(new MyPlayer());
        }
    }
}
