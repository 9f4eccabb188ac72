/*
 * Refresh depth for external value lists: None 0, Quick 1, Full 2.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFExternalDBRefreshType
	{
		MFExternalDBRefreshTypeNone,
		MFExternalDBRefreshTypeQuick,
		MFExternalDBRefreshTypeFull
	}
}
