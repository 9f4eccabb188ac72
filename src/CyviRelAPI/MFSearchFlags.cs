/*
 * Search option bits: None is 0, then the single bits 1, 2, 4, 16, 64 and 128, so options combine
 * with OR.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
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
