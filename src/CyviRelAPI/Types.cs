/*
 * Enumerations for the connection methods: the connection kind they report and the authentication
 * type a caller requests.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI;

public enum MFServerConnection
{
    MFServerConnectionNone = 0,
    MFServerConnectionAuthenticated = 1,
    MFServerConnectionAnonymous = 2,
}

public enum MFAuthType
{
    MFAuthTypeUnknown = 0,
    MFAuthTypeLoggedOnWindowsUser = 1,
    MFAuthTypeSpecificWindowsUser = 2,
    MFAuthTypeSpecificCyviRelUser = 3,
}
