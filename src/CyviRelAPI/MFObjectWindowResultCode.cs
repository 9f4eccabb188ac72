/*
 * Codes read from IObjectWindowResult.Result: Ok 0, Cancel 1, OkToAll 2, SkipThis 3.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFObjectWindowResultCode
	{
		MFObjectWindowResultCodeOk,
		MFObjectWindowResultCodeCancel,
		MFObjectWindowResultCodeOkToAll,
		MFObjectWindowResultCodeSkipThis
	}
}
