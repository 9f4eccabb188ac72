using System;
using System.Windows.Forms;

using CyviRelAPI;
using CyviRel.AppUtils;

namespace CyviRel.AppUtils
{
    public static class MFClientHelper
    {
        private static CyviRelClientApplication _mf;
        public static CyviRelClientApplication MFClientApp
        {
            get
            {
                if (_mf == null)
                {
                    // Creates the client application through COM by class id; the instance is
                    // cached and shared by every caller.
                    Type type = Type.GetTypeFromCLSID(new Guid("40B0BC8B-C6B1-43CD-97F9-0C25DE420075"));
                    _mf = (CyviRelClientApplication)Activator.CreateInstance(type);
                }
                return _mf;
            }
        }

        /// <summary>
        /// Shows the vault picker; returns null when the user closes it without choosing a
        /// connection.
        /// </summary>
        public static Vault GetVault()
        {
            VaultSelectionDialog selDialog = new VaultSelectionDialog();
            selDialog.ShowDialog();
            if (selDialog.VaultConnection != null)
                return selDialog.VaultConnection.BindToVault(IntPtr.Zero, true, true);
            else 
                return null;
        }

        public static Vault GetVault(string guid)
        {
            Vault vault = null;

            // Every matching connection is tried, so with duplicates the last successful bind
            // wins; a failed bind only shows its message.
            foreach (VaultConnection vaultConn in MFClientApp.GetVaultConnections())
            {
                if (guid == vaultConn.ServerVaultGUID)
                {
                    try
                    {
                        // Bind to vault
                        vault = vaultConn.BindToVault(IntPtr.Zero, true, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            // if couldn't find a vault just get one
            if (vault == null)
            {
                vault = GetVault();
            }
            return vault;
        }

        public static string GetVaultName(string guid)
        {
            foreach (VaultConnection vaultConn in MFClientApp.GetVaultConnections())
            {
                if (guid == vaultConn.ServerVaultGUID)
                {
                    return vaultConn.Name;
                }
            }
            // Placeholder shown when no connection has this GUID.
            return "???";
        }
    }
}
