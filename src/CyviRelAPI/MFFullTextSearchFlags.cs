/*
 * Apart from None, each member is one distinct bit (4 is bit 2, 536870912 is bit 29), so members
 * combine with OR.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFFullTextSearchFlags
	{
		MFFullTextSearchFlagsNone = 0,
		MFFullTextSearchFlagsStemming = 4,
		MFFullTextSearchFlagsTypeAllWords = 131072,
		MFFullTextSearchFlagsTypeAnyWords = 262144,
		MFFullTextSearchFlagsLookInMetaData = 268435456,
		MFFullTextSearchFlagsLookInFileData = 536870912
	}
}
