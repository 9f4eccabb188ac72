/*
 * Binds object operations exposed by a COM object. These show the edit, new-object, relationship,
 * history and comments windows; check objects out, in or undo a checkout; remove objects; resolve
 * the latest version; and build a link. Calls take an ObjID where no version is needed and an
 * ObjVer where one is: CheckOut takes an ObjID, while CheckIn and UndoCheckout take an ObjVer, and
 * all three return an ObjectVersion. Each call is forwarded by the runtime to the COM object,
 * matched on its DispId and on member order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("93D011B5-2F65-4FDB-AD0A-08CD1EB5B5CF")]
	public interface IVaultObjectOperations
	{
		/// <summary>
		/// ParentWindow travels as a raw pointer-sized handle value, and Mode picks the variant
		/// from MFObjectWindowMode, for example MFObjectWindowModeEdit (3).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(4)]
		ObjectWindowResult ShowEditObjectWindow([In] IntPtr ParentWindow, [In] MFObjectWindowMode Mode, [MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ObjectVersion CheckIn([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer);

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ObjectVersion CheckOut([MarshalAs(UnmanagedType.Interface), In] ObjID ObjID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ObjectVersionAndProperties GetObjectVersionAndProperties([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer, [In] bool UpdateFromServer = false);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ObjectVersion UndoCheckout([MarshalAs(UnmanagedType.Interface), In] ObjVer ObjVer);

		[DispId(27)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ObjectVersion RemoveObject([MarshalAs(UnmanagedType.Interface), In] ObjID ObjID);

		/// <summary>
		/// AllowCheckedOut has no default and must always be passed; UpdateFromServer defaults to
		/// false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ObjVer GetLatestObjVer([MarshalAs(UnmanagedType.Interface), In] ObjID ObjID, [In] bool AllowCheckedOut, [In] bool UpdateFromServer = false);

		/// <summary>
		/// When URLType is left out, the call sends CyviRelURLTypeShow (0); TargetVersion and
		/// SpecificVersion are passed through as given.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCyviRelURLForObject([MarshalAs(UnmanagedType.Interface), In] ObjID ObjID, [In] int TargetVersion, [In] bool SpecificVersion, [In] CyviRelURLType URLType = CyviRelURLType.CyviRelURLTypeShow);

		/// <summary>
		/// PrefilledPropertyValues and AccessControlList are marked optional, so callers may leave
		/// them out.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ObjectWindowResult ShowPrefilledNewObjectWindow([In] IntPtr ParentWindow, [In] MFObjectWindowMode Mode, [In] [MarshalAs(UnmanagedType.Interface)] ObjectCreationInfo ObjectCreationInfo, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] PropertyValues PrefilledPropertyValues, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] AccessControlList AccessControlList);

		/// <summary>
		/// Modeless defaults to false; unlike the history and comments calls below, this dialog can
		/// be opened modeless.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowRelationshipsDialog([In] IntPtr ParentWindow, [In] [MarshalAs(UnmanagedType.Interface)] ObjVer ObjectVersion, [In] bool Modeless = false);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowHistoryDialogModal([In] IntPtr ParentWindow, [In] [MarshalAs(UnmanagedType.Interface)] ObjID ObjectID);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowCommentsDialogModal([In] IntPtr ParentWindow, [MarshalAs(UnmanagedType.Interface), In] ObjID ObjectID);
	}
}
