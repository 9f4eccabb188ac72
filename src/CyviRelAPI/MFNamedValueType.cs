using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Numbering starts at 3, running up to UserDefinedCommonValue = 10.
	/// </summary>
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
