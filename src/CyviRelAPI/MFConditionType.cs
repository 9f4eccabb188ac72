/*
 * Comparison kinds numbered from 1, so default(MFConditionType) is 0 and matches no named member.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFConditionType
	{
		MFConditionTypeEqual = 1,
		MFConditionTypeNotEqual,
		MFConditionTypeGreaterThan,
		MFConditionTypeLessThan,
		MFConditionTypeGreaterThanOrEqual,
		MFConditionTypeLessThanOrEqual,
		MFConditionTypeContains,
		MFConditionTypeDoesNotContain,
		MFConditionTypeStartsWith,
		MFConditionTypeDoesNotStartWith,
		MFConditionTypeMatchesWildcardPattern,
		MFConditionTypeDoesNotMatchWildcardPattern,
		MFConditionTypeIsMissing,
		MFConditionTypeIsNotMissing,
		MFConditionTypeStartsWithAtWordBoundary,
		MFConditionTypeContainsAnyBitwise,
		/// <summary>
		/// Values run without gaps up to 17 here, so inserting a member would renumber every later
		/// one.
		/// </summary>
		MFConditionTypeDoesNotContainAnyBitwise
	}
}
