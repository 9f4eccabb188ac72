/*
 * COM view of an object type record, with a numeric ID, a singular name, owner-type settings and a
 * PNG icon fetch. The runtime forwards each member to the COM object, matched by dispatch ID and
 * by member order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// The COM side binds on the Guid and DispId values, and member order sets the interface slots,
	/// so changing either, or reordering members, calls different COM methods.
	/// </summary>
	[ComImport]
	[Guid("A251A69B-ABD2-468B-947B-3ED9FC15F6C7")]
	public interface IObjectType
	{
		[DispId(1)]
		int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

		[DispId(2)]
		string NameSingular { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(7)]
		bool HasOwnerType { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

		[DispId(8)]
		int OwnerType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

		[DispId(9)]
		int OwnerPropertyDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

		/// <summary>
		/// Returns the icon encoded as PNG bytes at the requested Width and Height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		byte[] GetIconAsPNG([In] int Width, [In] int Height);
	}
}
