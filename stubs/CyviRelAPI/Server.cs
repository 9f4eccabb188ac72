// Stand-in for the vault server application (the vault server cannot be had here): logon and
// connection tests against the server address, port and users of the stand-in's data file.
using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace CyviRelAPI;

public class CyviRelVersion
{
    public string Display { get; internal set; }
}

public class TimeZoneInformation { }

public class CyviRelServerApplication : IMFilesServerApplication
{
    private bool _connected;

    private static void CheckAddress(VaultStore store, string address, string port)
    {
        if (!string.Equals(address, store.Address, StringComparison.OrdinalIgnoreCase) || port != store.Port)
            throw new COMException("Cannot connect to the server at " + address + ":" + port + ".");
    }

    /// <summary>
    /// This stub opens no network connection and ignores ProtocolSequence; it only compares server
    /// and port with the data file's, unlike the real API, which contacts the server.
    /// </summary>
    public int TestConnectionToServer(string Server = "localhost", string Port = "2266", string ProtocolSequence = "ncacn_ip_tcp")
    {
        CheckAddress(VaultStore.Open(), Server, Port);
        return 0;
    }

    /// <summary>A wrong user or password fails with "The logon attempt failed".</summary>
    public MFServerConnection Connect(MFAuthType AuthType, object UserName, object Password, object Domain, string ProtocolSequence, string NetworkAddress, string Endpoint, string LocalComputerName, bool AllowAnonymousConnection = false)
    {
        VaultStore store = VaultStore.Open();
        CheckAddress(store, NetworkAddress, Endpoint);
        bool windows = AuthType != MFAuthType.MFAuthTypeSpecificCyviRelUser;
        string name = AuthType == MFAuthType.MFAuthTypeLoggedOnWindowsUser ? Environment.UserName : Convert.ToString(UserName);
        XElement user;
        lock (VaultStore.Sync) user = store.User(name);
        bool valid = user != null && AuthType != MFAuthType.MFAuthTypeUnknown
            && ((bool?)user.Attribute("windows") ?? false) == windows
            && (AuthType == MFAuthType.MFAuthTypeLoggedOnWindowsUser || (string)user.Attribute("password") == Convert.ToString(Password));
        if (!valid) throw new COMException("The logon attempt failed: unknown user name or wrong password.");
        _connected = true;
        return MFServerConnection.MFServerConnectionAuthenticated;
    }

    public MFServerConnection ConnectAdministrative(TimeZoneInformation TimeZone, MFAuthType AuthType, object UserName, object Password, object Domain, string ProtocolSequence, string NetworkAddress, string Endpoint, string LocalComputerName) =>
        Connect(AuthType, UserName, Password, Domain, ProtocolSequence, NetworkAddress, Endpoint, LocalComputerName);

    public CyviRelVersion GetServerVersion() => _connected ? GetAPIVersion() : throw new COMException("Not connected to a server.");

    public CyviRelVersion GetAPIVersion() => new CyviRelVersion { Display = "1.0.0.0" };
}
