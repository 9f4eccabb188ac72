/*
 * Keeps the list of server connections for a CyviRelServerApplication, loading it from settings
 * under the "server_connections" key on construction and writing it back through SaveConnections.
 * The dialog methods pass the same MFServerConnections instance to the dialogs, which edit it
 * directly. The select and manage dialogs save only when closed with OK. PromptNewServerConnection
 * and PromptRemoveConnection change the list in memory without saving.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using CyviRelAPI;
using System.Xml.Serialization;
using CyviRel.AppUtils;

namespace CyviRel.AppUtils
{
    public class MFServerConnectionManager
    {
        private const string SERIALIZATION_KEY = "server_connections";

        private CyviRelServerApplication _mf;
        private MFServerConnections _servers;
        private int _selected = -1;

        public MFServerConnectionManager(CyviRelServerApplication mfApp)
        {
            _mf = mfApp;
            LoadConnections();
        }

        public MFServerConnections Servers
        {
            get { return _servers; }
        }

        public MFServerConnectionProperties ShowSelectConnectionDialog()
        {
            MFServerConnectionProperties serverProps = null;

            // Edits the dialog made to _servers before a non-OK close stay in memory, unsaved.
            MFServerConnectionsDialog dialog = new MFServerConnectionsDialog(_mf, _servers);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                serverProps = dialog.Server;
                SaveConnections();
            }
            dialog.Dispose();
            return serverProps;
        }

        public void ShowManageConnectionsDialog()
        {
            MFServerConnectionsDialog dialog = new MFServerConnectionsDialog(_mf, _servers);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SaveConnections();
            }
            dialog.Dispose();
        }

        public MFServerConnectionProperties PromptNewServerConnection()
        {
            // The properties dialog edits the object passed in, so on OK that same instance comes
            // back and is added; on cancel, null is returned and nothing is added.
            MFServerConnectionProperties serverProps = PromptEditServerConnection(new MFServerConnectionProperties());
            if (serverProps != null)
                _servers.Add(serverProps);
            return serverProps;
        }

        public MFServerConnectionProperties PromptEditServerConnection(MFServerConnectionProperties serverProps)
        {
            using (MFServerConnectionPropertiesDialog dialog = new MFServerConnectionPropertiesDialog(_mf, serverProps))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    return serverProps;
                else
                    return null;
            }
        }
        
        public bool PromptRemoveConnection(MFServerConnectionProperties serverProps)
        {
            DialogResult result = MessageBox.Show("Delete server connection: " + serverProps.Alias + "?", "M-Files", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                // Returns false if the object is not in the list.
                return _servers.Remove(serverProps);
            }
            else
                return false;
        }

        public void SaveConnections()
        {
            MFSettings.Save(SERIALIZATION_KEY, MFSettingsScope.LocalPreferUser, _servers);
        }

        public void LoadConnections()
        {
            // Replaces the reference returned by Servers, so callers holding the old collection no
            // longer see later changes.
            _servers = MFSettings.Load<MFServerConnections>(SERIALIZATION_KEY, MFSettingsScope.LocalPreferUser);
        }
    }
}
