/*
 * Expression kinds numbered 0 to 7 in order, with Uninitialized as the default 0.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum MFExpressionType
	{
		MFExpressionTypeUninitialized,
		MFExpressionTypePropertyValue,
		MFExpressionTypeObjectIDSegment,
		MFExpressionTypeStatusValue,
		MFExpressionTypeFileValue,
		MFExpressionTypeTypedValue,
		MFExpressionTypeAnyField,
		MFExpressionTypePermissions
	}
}
