using System;
using System.Windows.Forms;
using CyviRel.AppUtils;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    internal static class Program
    {
        /// <summary>
        /// Asks for the vault, then runs the main window; with no vault chosen the program ends.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Vault vault = MFClientHelper.GetVault();
            if (vault == null)
                return;

            Application.Run(new MainForm(vault));
        }
    }
}
