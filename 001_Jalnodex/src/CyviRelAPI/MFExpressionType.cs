using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Chooses what a search condition tests, starting from Uninitialized = 0.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFExpressionType")]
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
