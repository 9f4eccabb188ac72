using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Values run from 0 to 15 in declaration order, so new members may only be added at the end.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFStatusType")]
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
		MFStatusTypeOriginalObjectIDSegment
	}
}
