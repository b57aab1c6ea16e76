/*
 * Entry point: enables visual styles and GDI text rendering, then runs the wizard as the main form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace zennono
{
    static class Program
    {
        /// <summary>
        /// Starts the cluster configuration wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ClusterConfigWizard());
        }
    }
}
