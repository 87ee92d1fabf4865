/*
 * Starts the program: turns off cross-thread control checks and runs frmMain until it closes.
 */
namespace NextMIDI_110
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // This must come before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Control.CheckForIllegalCrossThreadCalls = false;
            Application.Run(new frmMain());
        }
    }
}
