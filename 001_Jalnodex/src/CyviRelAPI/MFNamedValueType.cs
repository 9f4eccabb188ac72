using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Numbering starts at 3, running up to UserDefinedCommonValue = 10.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFNamedValueType")]
	public enum MFNamedValueType
	{
		MFConfigurationValue = 3,
		MFUserDefinedValue,
		MFRegistryValue,
		MFFolderConfiguration,
		MFAdminConfiguration,
		MFSystemAdminConfiguration,
		MFPrivateUserDefinedValue,
		MFUserDefinedCommonValue
	}
}
