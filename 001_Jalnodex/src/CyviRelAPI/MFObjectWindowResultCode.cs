using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Ok = 0 and Cancel = 1; the other two codes come from multi-object windows.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFObjectWindowResultCode")]
	public enum MFObjectWindowResultCode
	{
		MFObjectWindowResultCodeOk,
		MFObjectWindowResultCodeCancel,
		MFObjectWindowResultCodeOkToAll,
		MFObjectWindowResultCodeSkipThis
	}
}
