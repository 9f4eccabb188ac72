/*
 * Extension methods on CyviRelServerApplication that run the interactive connect flow and read
 * saved server entries. PromptConnect without properties loops on a connection-properties dialog
 * and hands each confirmed set to the properties overload. That overload loops on MFLoginForm: it
 * tries the logged-on Windows user silently once, then shows the login form until a connection
 * succeeds or the user cancels. Connect and ConnectAdministrative record the credentials on the
 * properties as LastUsedCredentials before calling the API. GetAdminServerConnections builds
 * property objects from per-server subkeys in the current user's registry hive.
 */
using System;
using System.Windows.Forms;

using CyviRelAPI;
using Microsoft.Win32;
using System.Collections.Generic;

namespace CyviRel.AppUtils
{
    public static class MFServerAppExtender
    {
        /// <summary>
        /// {0} is filled with the API version's Display string, so each API version reads its own
        /// list.
        /// </summary>
        private const string SERVER_CONNECTIONS_REGPATH =
            @"Software\Motive\M-Files\{0}\ServerTools\MFAdmin\Servers";

        public static bool PromptConnect(this CyviRelServerApplication mf)
        {
            return PromptConnect(mf, false);
        }

        public static bool PromptConnect(this CyviRelServerApplication mf, MFServerConnectionProperties properties)
        {
            return PromptConnect(mf, properties, false);
        }

        public static bool PromptConnect(this CyviRelServerApplication mf, bool administrative)
        {
            MFServerConnectionProperties properties = new MFServerConnectionProperties();
            using (MFServerConnectionPropertiesDialog dialog = new MFServerConnectionPropertiesDialog(mf, properties))
            {
                DialogResult result;

                // Any exception from connecting is shown, and the properties dialog reopens with
                // the same properties object. If the login step is cancelled, the inner call
                // returns false and this dialog is shown again. Only a successful connection or a
                // non-OK properties dialog ends the loop.
                while (true)
                {
                    result = dialog.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        try
                        {
                            if (PromptConnect(mf, properties, administrative))
                                return true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "M-Files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            continue;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public static bool PromptConnect(this CyviRelServerApplication mf, MFServerConnectionProperties properties, bool administrative)
        {
            // The form edits this same object, so what the user enters is exactly what Connect or
            // ConnectAdministrative receives.
            MFAuthCredentials creds = properties.LastUsedCredentials;
            using (MFLoginForm dialog = new MFLoginForm(properties, creds))
            {
                // Keeps the silent Windows-user attempt to at most once per call, even if the user
                // picks that type again in the form.
                bool sspiAttempted = false;

                while (true)
                {
                    // handle windows authentication here
                    // no point in trying it more than once
                    if (creds.AuthType == MFAuthType.MFAuthTypeLoggedOnWindowsUser && !sspiAttempted)
                    {
                        sspiAttempted = true;
                        try
                        {
                            if (administrative)
                                mf.ConnectAdministrative(properties, creds);
                            else
                                mf.Connect(properties, creds);

                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Only a message containing this logon-failure text falls through to
                            // the login form; any other error propagates to the caller.
                            if (!ex.Message.Contains("The logon attempt failed"))
                                throw ex;
                            // else go on
                        }
                    }

                    // The form is reshown as the same instance, so the auth type, user and domain
                    // from the last try remain, while the password box has been cleared.
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        try
                        {
                            if (administrative)
                                mf.ConnectAdministrative(properties, creds);
                            else
                                mf.Connect(properties, creds);

                            return true;
                        }
                        catch (Exception ex)
                        {
                            // A failed logon is reported and the form is shown again; other errors
                            // leave the loop by propagating.
                            if (ex.Message.Contains("The logon attempt failed"))
                            {
                                MessageBox.Show(ex.Message, "M-Files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                throw ex;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public static MFServerConnection Connect(this CyviRelServerApplication mf, MFServerConnectionProperties properties, MFAuthCredentials credentials)
        {
            // Stored before the call, so it is recorded even when the connection attempt throws.
            properties.LastUsedCredentials = credentials;
            return mf.Connect(credentials.AuthType, credentials.Username, credentials.Password, credentials.Domain, properties.Protocol, properties.Host, properties.Endpoint, "", false);
        }

        public static MFServerConnection ConnectAdministrative(this CyviRelServerApplication mf, MFServerConnectionProperties properties, MFAuthCredentials credentials)
        {
            properties.LastUsedCredentials = credentials;
            return mf.ConnectAdministrative(null, credentials.AuthType, credentials.Username, credentials.Password, credentials.Domain, properties.Protocol, properties.Host, properties.Endpoint, "");
        }

        public static int TestConnection(this CyviRelServerApplication mf, MFServerConnectionProperties properties)
        {
            // Returns the API's integer result unchanged.
            return mf.TestConnectionToServer(properties.Host, properties.Endpoint, properties.Protocol);
        }

        /// <summary>
        /// Any exception from GetServerVersion is taken to mean not connected.
        /// </summary>
        public static bool IsConnected(this CyviRelServerApplication mf)
        {
            try
            {
                mf.GetServerVersion();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static List<MFServerConnectionProperties> GetAdminServerConnections(this CyviRelServerApplication mf)
        {
            List<MFServerConnectionProperties> servers = new List<MFServerConnectionProperties>();

            try
            {
                // Any failure ends in the catch and returns the entries added so far. This
                // includes a missing key, where OpenSubKey returns null and the loop then throws,
                // and a missing Authentication value, whose cast throws at that subkey.
                string path = String.Format(SERVER_CONNECTIONS_REGPATH, mf.GetAPIVersion().Display);

                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, false))
                {
                    foreach (string subkeyname in key.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = key.OpenSubKey(subkeyname))
                        {
                            MFServerConnectionProperties serverProperties = new MFServerConnectionProperties();
                            // The subkey name becomes the alias shown for the server.
                            serverProperties.Alias = subkeyname;
                            serverProperties.Host = (string)subkey.GetValue("NetworkAddress");
                            serverProperties.Endpoint = (string)subkey.GetValue("Endpoint");
                            serverProperties.Protocol = (string)subkey.GetValue("ProtocolSequence");
                            serverProperties.AuthType = (MFAuthType)subkey.GetValue("Authentication");
                            servers.Add(serverProperties);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // no connections listed, go on;
            }

            return servers;
        }
    }
}
