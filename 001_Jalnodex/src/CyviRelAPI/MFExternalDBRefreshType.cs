using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// None = 0, Quick = 1, Full = 2.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFExternalDBRefreshType")]
	public enum MFExternalDBRefreshType
	{
		MFExternalDBRefreshTypeNone,
		MFExternalDBRefreshTypeQuick,
		MFExternalDBRefreshTypeFull
	}
}
