/*
 * Gives shared access to one lazily created client application object and finds vaults through it.
 * GetVault(guid) scans the client's vault connections for one whose ServerVaultGUID equals the
 * guid and binds to it. If nothing matched, or binding threw (the error is shown in a message
 * box), it falls back to the parameterless GetVault, which lets the user pick a vault in a
 * selection dialog and returns null if no connection was chosen. GetVaultName does the same scan
 * and returns "???" when nothing matches.
 */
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
                    // The instance is cached and shared by every caller.
                    _mf = new CyviRelClientApplication();
                }
                return _mf;
            }
        }

        public static Vault GetVault()
        {
            using (VaultSelectionDialog selDialog = new VaultSelectionDialog())
            {
                selDialog.ShowDialog();
                // Only VaultConnection decides the outcome, whatever ShowDialog returned; null
                // leads to a null return.
                if (selDialog.VaultConnection != null)
                    return selDialog.VaultConnection.BindToVault(IntPtr.Zero, true, true);
                else 
                    return null;
            }
        }

        public static Vault GetVault(string guid)
        {
            Vault vault = null;

            foreach (VaultConnection vaultConn in MFClientApp.GetVaultConnections())
            {
                // The match is an exact, case-sensitive string comparison. The loop does not stop
                // at a match, so when several connections match, the last successful bind is kept.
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
            return "???";
        }
    }
}
