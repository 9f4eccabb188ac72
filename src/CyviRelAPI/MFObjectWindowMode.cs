/*
 * Modes passed to the object window calls, numbered from 0 (Insert) to 4.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFObjectWindowMode
	{
		MFObjectWindowModeInsert,
		MFObjectWindowModeInsertSourceFiles,
		MFObjectWindowModeInsertSaveAsType,
		MFObjectWindowModeEdit,
		MFObjectWindowModeEditApplicationModal
	}
}
