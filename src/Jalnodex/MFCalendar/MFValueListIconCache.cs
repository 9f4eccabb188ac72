using System.Collections.Generic;
using System.Drawing;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
	// Cache the icons populated from list items for CalendarItem icons in the monthview control...
	internal class MFValueListIconCache
	{
		private Vault _v;
		/// <summary>
		/// Keyed by value list, then by item within that list.
		/// </summary>
		private Dictionary<int, Dictionary<int, Image>> _icons = new Dictionary<int, Dictionary<int, Image>>();

		public MFValueListIconCache(Vault vault)
		{
			_v = vault;
		}

		public Image GetIcon(long ValueList, long item)
		{
			// Always returns null, so items show no icon.
			return null;
		}
	}
}
