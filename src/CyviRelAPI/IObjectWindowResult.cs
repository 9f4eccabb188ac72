/*
 * Read-only COM wrapper that exposes one MFObjectWindowResultCode, where 0 is Ok.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("5A9E8A39-1EA3-4EE4-A8BB-CFB59B655CD0")]
	public interface IObjectWindowResult
	{
		[DispId(1)]
		MFObjectWindowResultCode Result { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
	}
}
