/*
 * Launches the Windows Forms app: enables visual styles and GDI+ text rendering, then runs
 * FormRF_Predict until it closes.
 */
using System;
using System.Windows.Forms;

namespace Cluster
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Clust.FormRF_Predict());
        }
    }
}
