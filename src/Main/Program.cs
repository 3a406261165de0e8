/*
 * Starts the application on an STA thread with visual styles and runs MainForm.
 */
using System;
using System.Windows.Forms;

namespace RF_Setting
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
