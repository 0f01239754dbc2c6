/*
 * Starts the Windows Forms application with visual styles enabled and runs the
 * ReadMoreAnalogInputs form on the STA main thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace ReadMoreAnalogInputs
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ReadMoreAnalogInputs());
        }
    }
}
