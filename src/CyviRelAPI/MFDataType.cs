/*
 * Value data types with Uninitialized as 0; value 4 is skipped, so Date is 5 and ACL ends at 14.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFDataType
	{
		MFDatatypeUninitialized,
		MFDatatypeText,
		MFDatatypeInteger,
		MFDatatypeFloating,
		MFDatatypeDate = 5,
		MFDatatypeTime,
		MFDatatypeTimestamp,
		MFDatatypeBoolean,
		MFDatatypeLookup,
		MFDatatypeMultiSelectLookup,
		MFDatatypeInteger64,
		MFDatatypeFILETIME,
		MFDatatypeMultiLineText,
		MFDatatypeACL
	}
}
