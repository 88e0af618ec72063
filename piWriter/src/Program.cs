/*
 * Starts the Writer by running frmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace piWriter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
