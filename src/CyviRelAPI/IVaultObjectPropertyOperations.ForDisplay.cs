/*
 * Adds a COM call that returns an object version's property values formatted for display.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI;

public partial interface IVaultObjectPropertyOperations
{
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    PropertyValuesForDisplay GetPropertiesForDisplay([In] [MarshalAs(UnmanagedType.Interface)] ObjVer ObjVer, [In] bool UpdateFromServer = false);
}
