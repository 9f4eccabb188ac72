using System.Windows.Forms;
using System.Windows.Forms.Calendar;

namespace Jalnodex.MFCalendar
{
	// A MonthView used by the M-Files calendar
	internal class MFMonthView : MonthView
	{
		/// <summary>
		/// Field is never assigned in this class.
		/// </summary>
		private MFCalendarItem _items;

		public MFMonthView() : base()
		{

		}
	}
}
