using System;
using System.Windows.Forms;

namespace Set4DigitalOutputs
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Set4DigitalOutputs());
        }
    }
}
