/*
 * Fetches the items of a value list by its numeric ID through a COM object, either as the whole
 * set or as one item by its ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("6C9F341F-8CC4-478E-BFA8-8A0F8F39B81E")]
	public interface IVaultValueListItemOperations
	{
		/// <summary>
		/// When the optional arguments are omitted, the call sends false and
		/// MFExternalDBRefreshTypeNone (0).
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ValueListItems GetValueListItems([In] int ValueList, [In] bool UpdateFromServer = false, [In] MFExternalDBRefreshType RefreshTypeIfExternalValueList = MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ValueListItem GetValueListItemByID([In] int ValueList, [In] int ValueListItemID);

		/// <summary>
		/// Adds two more defaults to the list call: when omitted,
		/// ReplaceCurrentUserWithCallersIdentity is true and PropertyDef is -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ValueListItems GetValueListItemsEx2([In] int ValueList, [In] bool UpdateFromServer = false, [In] MFExternalDBRefreshType RefreshTypeIfExternalValueList = MFExternalDBRefreshType.MFExternalDBRefreshTypeNone, [In] bool ReplaceCurrentUserWithCallersIdentity = true, [In] int PropertyDef = -1);
	}
}
