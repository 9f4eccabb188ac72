using System.Runtime.InteropServices;

namespace CyviRelAPI;

[ComImport()]
[Guid("F0D823D2-CD4B-4E57-BB57-E93DD4608179")]
[TypeIdentifier]
public interface IVaultObjectPropertyOperations
{
    /// <summary>
    /// UpdateFromServer defaults to false, so values may come without a fresh fetch from the
    /// server.
    /// </summary>
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    PropertyValuesForDisplay GetPropertiesForDisplay([In] [MarshalAs(UnmanagedType.Interface)] ObjVer ObjVer, [In] bool UpdateFromServer = false);
}
