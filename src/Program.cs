/*
 * Starts the program with its main window.
 */
using System;

namespace Dcide
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
