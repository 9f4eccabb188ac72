/*
 * Reads and writes object properties through a COM object. It can get all properties of one
 * version, a single property by numeric ID, or properties for a batch of versions. SetProperties
 * returns the version together with its properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("F0D823D2-CD4B-4E57-BB57-E93DD4608179")]
	public partial interface IVaultObjectPropertyOperations
	{
		/// <summary>
		/// When UpdateFromServer is omitted, it is sent as false.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PropertyValues GetProperties([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer, [In] bool UpdateFromServer = false);

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ObjectVersionAndProperties SetProperties([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer, [MarshalAs(UnmanagedType.Interface), In] PropertyValues PropertyValues);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PropertyValue GetProperty([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer, [In] int Property);

		/// <summary>
		/// Takes an ObjVers collection, so many versions are read in one COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PropertyValuesOfMultipleObjects GetPropertiesOfMultipleObjects([MarshalAs(UnmanagedType.Interface), In] ObjVers ObjectVersions);
	}
}
