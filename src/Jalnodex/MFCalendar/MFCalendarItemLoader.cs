using System;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using System.Collections.ObjectModel;

using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
	/**
	 *	A class holding the vault, calendar, class maps, date range and filter used to load CalendarItems.
	 */
	internal class MFCalendarItemLoader
	{
		//////////////////////////////////////////////////////////////////////
		// Public properties...
		public Vault Vault { get { return _v; } set { _v = value; } }

		public MFCalendar Calendar { get { return _cal; } set { _cal = value; } }

		// Holds the classes for which CalendarItems are searchable
		public Collection<ClassMap> ClassMaps { get { return _maps; } }

		// Affect the date range
		public DateTime From { get { return _from; } set { SetLoadDateRange(value, _to); } }

		public DateTime To { get { return _to; } set { SetLoadDateRange(_from, value); } }

		// Update the filter
		public string Filter { get { return _filter; } set { _filter = value; } }


		/* Constructor **************************************************
			
			PARAM			UPDATE
			Vault				v				the vault that we load CalendarItems from			
			Calendar		cal			the calendar which uses the loader to get the data
		*/
		public MFCalendarItemLoader(Vault vault, MFCalendar calendar)
		{
			_v = vault;

			_cal = calendar;
		}

		// Allow the date range for the search to be set...
		public void SetLoadDateRange(DateTime from, DateTime to)
		{
			// Equal dates are allowed; only a reversed range throws.
			if (from > to)
				throw new ArgumentOutOfRangeException("'from' date must be before 'to' date");

			_from = from;
			_to = to;
		}

		/// <summary>
		/// Returns an empty collection whatever the range.
		/// </summary>
		public Collection<MFCalendarItem> GetCalendarItems(DateTime from, DateTime to)
		{
			Collection<MFCalendarItem> items = new Collection<MFCalendarItem>();

			

			return items;
		}


		//////////////////////////////////////////////////////////////////////
		//
		// Private fields
		//
		private Vault			_v;
		private MFCalendar			_cal;
		private MFValueListIconCache _icons;

		private Collection<ClassMap> _maps = new Collection<ClassMap>();

		// The range starts open at both ends, so From or To may be set first.
		private DateTime _from;
		private DateTime _to = DateTime.MaxValue;
		private string _filter;
	}
}
