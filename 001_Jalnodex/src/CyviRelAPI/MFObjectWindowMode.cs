using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Insert modes create new objects, while the Edit modes open existing ones.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFObjectWindowMode")]
	public enum MFObjectWindowMode
	{
		MFObjectWindowModeInsert,
		MFObjectWindowModeInsertSourceFiles,
		MFObjectWindowModeInsertSaveAsType,
		MFObjectWindowModeEdit,
		MFObjectWindowModeEditApplicationModal
	}
}
