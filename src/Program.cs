/*
 * Sets up visual styles and text rendering, then runs a new Notepad as the main window until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace NotepadSharp
{
    static class Program
    {
        /// <summary>
        /// Opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Notepad());
        }
    }
}
