/*
 * Shows the given connection list in a ListView, with each item holding its connection object in
 * Tag, so the selection maps straight back to that object. Add, Edit and Remove change the given
 * list at once, through the properties dialog or directly, and each change rebuilds the view with
 * loadServers. After the dialog closes, the caller reads Server for the chosen connection.
 */
using System;
using System.Windows.Forms;

using CyviRelAPI;

namespace CyviRel.AppUtils
{
    /// <summary>
    /// Lists the saved server connections; adds, edits and removes them in the given list, and
    /// answers the chosen one as Server.
    /// </summary>
    public partial class MFServerConnectionsDialog : Form
    {
        private CyviRelServerApplication _mf;
        private MFServerConnections _servers;

        public MFServerConnectionsDialog(CyviRelServerApplication mf, MFServerConnections servers)
        {
            InitializeComponent();

            _mf = mf;
            _servers = servers;
            loadServers();
        }

        /// <summary>
        /// The selected connection, or null when none is selected.
        /// </summary>
        public MFServerConnectionProperties Server
        {
            get
            {
                if (ServerList.SelectedItems.Count == 0) return null;
                return (MFServerConnectionProperties)ServerList.SelectedItems[0].Tag;
            }
        }

        private void loadServers()
        {
            ServerList.Items.Clear();
            foreach (MFServerConnectionProperties server in _servers)
            {
                // The second column joins host and endpoint, e.g. "localhost:2266" for a new
                // connection.
                ListViewItem item = new ListViewItem(new string[] { server.Alias, server.Host + ":" + server.Endpoint });
                item.Tag = server;
                ServerList.Items.Add(item);
            }
            // Calling the handler directly after a rebuild sets Edit and Remove from the fresh
            // selection; with nothing selected, both are disabled.
            ServerListSelectedIndexChanged(null, EventArgs.Empty);
        }

        private void ServerListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Remove work on Server, so they are enabled only while an item is selected,
            // and their handlers never get null.
            EditButton.Enabled = RemoveButton.Enabled = Server != null;
        }

        private void AddButtonClick(object sender, EventArgs e)
        {
            MFServerConnectionProperties server = new MFServerConnectionProperties();
            if (new MFServerConnectionPropertiesDialog(_mf, server).ShowDialog() == DialogResult.OK)
            {
                // The new connection joins the list only on OK, so a cancelled properties dialog
                // leaves the list unchanged.
                _servers.Add(server);
                loadServers();
            }
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            // The properties dialog writes into the selected object itself, so on OK only the view
            // needs rebuilding.
            if (new MFServerConnectionPropertiesDialog(_mf, Server).ShowDialog() == DialogResult.OK)
                loadServers();
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            _servers.Remove(Server);
            loadServers();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // This handler also runs on a double-click in the list; when nothing is selected,
            // Server then answers null.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton1Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
