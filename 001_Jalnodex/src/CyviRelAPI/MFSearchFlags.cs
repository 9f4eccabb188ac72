using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Bit flags; the lower ones are 1, 2 and 4, and the higher ones skip values, such as 16, 64
	/// and 128.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFSearchFlags")]
	public enum MFSearchFlags
	{
		MFSearchFlagNone,
		MFSearchFlagLookInAllVersions,
		MFSearchFlagReturnLatestVisibleVersion,
		MFSearchFlagLookAllObjectTypes = 4,
		MFSearchFlagDisableRelevancyRanking = 16,
		MFSearchFlagIncludeUnmanagedObjects = 64,
		MFSearchFlagResultsFromEachRepository = 128
	}
}
