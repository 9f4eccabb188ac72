/*
 * Kinds of object link requested from GetCyviRelURLForObject; values run 0 to 3, then jump to 6.
 */
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	public enum CyviRelURLType
	{
		CyviRelURLTypeShow,
		CyviRelURLTypeOpen,
		CyviRelURLTypeView,
		CyviRelURLTypeEdit,
		CyviRelURLTypeShowMetadata = 6
	}
}
