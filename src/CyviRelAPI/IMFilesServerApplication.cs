/*
 * Declares the COM interface through which a client tests and opens server connections and reads
 * server and API versions. Each member carries a DispId for the COM runtime, and string arguments
 * cross as BSTRs. Omitted optional arguments fall back to localhost, endpoint 2266 and the
 * ncacn_ip_tcp protocol sequence.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI;

/// <summary>
/// COM interop type for the server application object; the Guid must match the type library so the
/// runtime treats it as the same interface at run time.
/// </summary>
[ComImport()]
[Guid("DFBFE1F5-A381-466B-93CA-FA7C4C9BC0AB")]
public interface IMFilesServerApplication
{
    /// <summary>
    /// Takes no credentials, unlike the two connect methods, and passes the port as text.
    /// </summary>
    [DispId(7)]
    int TestConnectionToServer([In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("localhost")] [Optional] string Server, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("2266")] [Optional] string Port, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("ncacn_ip_tcp")] [Optional] string ProtocolSequence);
    /// <summary>
    /// Takes the same address arguments as Connect, but starts with a time zone and has no
    /// anonymous-connection flag. UserName, Password and Domain are object, so they marshal as
    /// VARIANTs.
    /// </summary>
    [DispId(13)]
    MFServerConnection ConnectAdministrative([In] [Optional] [MarshalAs(UnmanagedType.Interface)] TimeZoneInformation TimeZone, [In] [Optional] [DefaultParameterValue(MFAuthType.MFAuthTypeLoggedOnWindowsUser)] MFAuthType AuthType, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object UserName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Password, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Domain, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("ncacn_ip_tcp")] [Optional] string ProtocolSequence, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("localhost")] [Optional] string NetworkAddress, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("2266")] [Optional] string Endpoint, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("")] [Optional] string LocalComputerName);
    /// <summary>
    /// AuthType defaults to the logged-on Windows user, so credentials may be left out;
    /// AllowAnonymousConnection stays false unless passed.
    /// </summary>
    [DispId(1)]
    MFServerConnection Connect([In] [Optional] [DefaultParameterValue(MFAuthType.MFAuthTypeLoggedOnWindowsUser)] MFAuthType AuthType, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object UserName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Password, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Domain, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("ncacn_ip_tcp")] [Optional] string ProtocolSequence, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("localhost")] [Optional] string NetworkAddress, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("2266")] [Optional] string Endpoint, [In] [MarshalAs(UnmanagedType.BStr)] [DefaultParameterValue("")] [Optional] string LocalComputerName, [In] bool AllowAnonymousConnection = false);
    /// <summary>
    /// Returned as a COM interface pointer wrapped in CyviRelVersion, as GetAPIVersion below is.
    /// </summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CyviRelVersion GetServerVersion();
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CyviRelVersion GetAPIVersion();
}
