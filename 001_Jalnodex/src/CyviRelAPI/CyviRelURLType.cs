using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	/// <summary>
	/// Values 4 and 5 are unused; ShowMetadata is set to 6 explicitly.
	/// </summary>
	[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.CyviRelURLType")]
	public enum CyviRelURLType
	{
		CyviRelURLTypeShow,
		CyviRelURLTypeOpen,
		CyviRelURLTypeView,
		CyviRelURLTypeEdit,
		CyviRelURLTypeShowMetadata = 6
	}
}
