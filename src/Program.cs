/*
 * Starts the Windows Forms message loop with a new DisplayTest window.
 */
using System;
using System.Windows.Forms;

namespace PrinterUpload
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new DisplayTest());
        }
    }
}
