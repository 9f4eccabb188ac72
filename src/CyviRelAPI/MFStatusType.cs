/*
 * Status fields of an object, numbered 0 to 15 in declaration order with no gaps.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFStatusType
	{
		MFStatusTypeCheckedOut,
		MFStatusTypeCheckedOutTo,
		MFStatusTypeCheckedOutAt,
		MFStatusTypeObjectID,
		MFStatusTypeObjectVersionID,
		MFStatusTypeDeleted,
		MFStatusTypeObjectTypeID,
		MFStatusTypeIsLatestCheckedInVersion,
		MFStatusTypeExtID,
		MFStatusTypeLatestOrSpecific,
		MFStatusTypeObjectTypeAndID,
		MFStatusTypeObjectFlags,
		MFStatusTypeOriginalVaultGUID,
		MFStatusTypeOriginalObjectType,
		MFStatusTypeOriginalObjectID,
		/// <summary>
		/// This member is 15; adding members before it would renumber every later value.
		/// </summary>
		MFStatusTypeOriginalObjectIDSegment
	}
}
