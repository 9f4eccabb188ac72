using System;
using System.Windows.Forms;
using CyviRel.AppUtils;
using CyviRelAPI;

namespace AppUtilsExample
{
    /// <summary>
    /// The library's example: a host program's part against the vault stand-in. It connects to the
    /// server, picks a vault, shows one object in a properties panel and opens the filter dialog.
    /// Cancel at any dialog ends it.
    /// </summary>
    internal static class Program
    {
        // The sample vault's "Kick-off meeting".
        private const int ObjectType = 103;
        private const int ObjectID = 1;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            CyviRelServerApplication server = new CyviRelServerApplication();
            MFServerConnectionManager manager = new MFServerConnectionManager(server);
            MFServerConnectionProperties connection = manager.ShowSelectConnectionDialog();
            if (connection == null)
            {
                Console.WriteLine("No server connection chosen.");
                return;
            }
            bool connected = server.PromptConnect(connection, false);
            Console.WriteLine(connected ? "Connected to " + connection.Host + ":" + connection.Endpoint + "." : "Not connected.");
            if (!connected)
                return;

            Vault vault = MFClientHelper.GetVault();
            if (vault == null)
            {
                Console.WriteLine("No vault chosen.");
                return;
            }
            ObjectVersion obj = vault.FindObject(ObjectType, ObjectID);
            Console.WriteLine("Found: " + obj.Title);
            using (Form window = new Form { Text = obj.Title, Width = 600, Height = 400 })
            {
                window.Controls.Add(new ScrollablePropertiesPanel { Vault = vault, ObjectVersion = obj, Dock = DockStyle.Fill });
                window.ShowDialog();
            }

            using (FilterDialog filter = new FilterDialog())
            {
                Console.WriteLine("Filter dialog: " + filter.ShowDialog());
            }
        }
    }
}
