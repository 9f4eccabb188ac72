/*
 * Declares managed views of three COM interfaces so that .NET code can call the CyviRelAPI
 * library: a bag of values looked up by name, a description of an object class, and a client
 * application that hands out vault connections. Each interface is ComImport with a fixed Guid. Its
 * members carry DispIds and marshalling attributes that tell the runtime how strings, variants and
 * interface pointers cross the COM boundary. No member has a managed body, so every call goes to
 * the underlying COM object.
 */
using System;

#region CyviRelAPI interop interfaces
namespace CyviRelAPI
{
    /// <summary>
    /// These are COM interop declarations, matched to the real interface by Guid, so the Guid must
    /// not change.
    /// </summary>
    [System.Runtime.InteropServices.Guid("D7844D41-C94B-4F16-9441-2FB55F308446")]
    [System.Runtime.InteropServices.ComImport]
    public interface INamedValues
    {
        /// <summary>
        /// IndexerName gives the indexer the member name Value in place of the default Item. DispId
        /// 0 makes it the default member of the dispatch interface. The key crosses as a BSTR, and
        /// the value, an object marshalled as UnmanagedType.Struct, crosses as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Value")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string ValueName]
        {
            // InternalCall means there is no managed body here; the runtime routes the getter to
            // the COM object. The same holds for every accessor and method in these interfaces.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Names has only a getter, so callers can read the collection of names but never replace
        /// it; it comes back as a COM interface pointer wrapped as Strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        Strings Names
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    };

    /// <summary>
    /// No InterfaceType attribute is given, so this interface, like the other two, is treated as
    /// dual. The order in which members are declared therefore fixes their vtable slots, and
    /// reordering or inserting members would send calls to the wrong COM method.
    /// </summary>
    [System.Runtime.InteropServices.Guid("FEC85652-DF3E-40D6-9B97-386EF85B1EF9")]
    [System.Runtime.InteropServices.ComImport]
    public interface IObjectClass
    {
        /// <summary>
        /// ID, Workflow and ObjectType are plain 32-bit integers passed by value with no
        /// marshalling attribute. Each has a getter and a setter under the same DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Name is converted to a BSTR and back in both directions, so managed strings never cross
        /// the boundary directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// AssociatedPropertyDefs crosses as a COM interface pointer when read and when written.
        /// The property shares its name with its type, which C# allows.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        AssociatedPropertyDefs AssociatedPropertyDefs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(4)]
        int Workflow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        [System.Runtime.InteropServices.DispId(5)]
        int ObjectType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    };

    [System.Runtime.InteropServices.Guid("5CD4A113-A9D3-4F14-B765-2A25F6006A75")]
    [System.Runtime.InteropServices.ComImport]
    public interface IMFilesClientApplication
    {
        /// <summary>
        /// Takes no arguments and returns a VaultConnections interface pointer. DispId 1 identifies
        /// it to late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VaultConnections GetVaultConnections();
    };

}
#endregion
