/*
 * Opens a view or property folder in a window, and registers a temporary search view built from a
 * View plus SearchCriteria.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("9215DD87-79CC-46DE-B003-AF7F605ABCF5")]
	public interface IVaultViewOperations
	{
		/// <summary>
		/// PropertyFolders is optional, so a caller can open just the view by its number.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowViewOrPropertyFolder([In] IntPtr ParentWindow, [In] int View, [Optional] [In] [MarshalAs(UnmanagedType.Interface)] TypedValues PropertyFolders);

		/// <summary>
		/// The Reserved conditions argument is optional and may be left out.
		/// </summary>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		View AddTemporarySearchView([MarshalAs(UnmanagedType.Interface), In] View View, [In] [MarshalAs(UnmanagedType.Interface)] SearchCriteria SearchCriteria, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] SearchConditions Reserved);
	}
}
