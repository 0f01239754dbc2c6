/*
 * Starts the program by turning on visual styles and running the AutoRefresh form until it closes.
 */
namespace AutoRefresh {
    using System;
    using System.Windows.Forms;
    
    static class Program {
        
        [STAThread()]
        static void Main() {
            Application.EnableVisualStyles();
            // Must run before any window is created in the application, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AutoRefresh());
        }
    }
}
