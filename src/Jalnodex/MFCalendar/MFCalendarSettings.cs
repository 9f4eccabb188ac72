using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;

namespace Jalnodex.MFCalendar
{
	// Settings of the calendar
	[XmlRootAttribute("CyviRelCalendarSettings", Namespace="", IsNullable=false)]
	public class MFCalendarSettings
	{
		// Default values
		private DayOfWeek _weekStartDay	= DayOfWeek.Monday;
		/// <summary>
		/// Defaults to the thread culture at construction time; the week start below is chosen from
		/// it.
		/// </summary>
		private CultureInfo _locale = Thread.CurrentThread.CurrentCulture;
		private bool _refresh = true;
		private int _interval = 60;
		private bool _advance = false;
		private CalendarAdvanceMode _mode = CalendarAdvanceMode.Day;
		private CalendarTimeScale _timeScale = CalendarTimeScale.Minutes30;

		// Contructor to correctly configure the Sunday/Monday first day of the week based on locale
		// unless it is already set from an XML file elsewhere
		public MFCalendarSettings()
		{
			// The match is on the culture's English name text, so only cultures whose name
			// includes these countries start the week on Sunday.
			if (_locale.EnglishName.Contains("United States") || _locale.EnglishName.Contains("Canada"))
				_weekStartDay = DayOfWeek.Sunday;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		//
		// Start day of the week property
		//
		public DayOfWeek FirstDayOfWeek
		{
			get { return _weekStartDay; }

			set
			{
				if (_weekStartDay != value)
				{
					_weekStartDay = value;
					// The event name here differs from the property name FirstDayOfWeek; listeners
					// must match on this string.
					NotifyPropertyChanged("WeekStartDay");
				}
			}
		}


		// Locale (affects date form such as yyyy-mm-dd and yyy/mm/dd, mm/dd/yyyy and dd/mm/yyyy etc)
		[XmlIgnore]
		public CultureInfo Locale
		{
			get { return _locale; }

			set
			{
				// Compared by reference equality of CultureInfo, so assigning an equal but
				// separate instance still raises the event.
				if (_locale != value)
				{
					_locale = value;
					NotifyPropertyChanged("Locale");
				}
			}
		}

		/// Property to make the locale assignable from XML by its English name
		public string LocaleName
		{
			get { return _locale.EnglishName; }

			set
			{
				// Scans all cultures for an exact English name; an unknown name leaves the locale
				// unchanged. The week start day is not recomputed.
				foreach (System.Globalization.CultureInfo culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
				{
					if (culture.EnglishName == value)
					{
						Locale = culture;
						break;
					}
				}
			}
		}


		// Refresh enabled/disabled
		public bool Refresh
		{
			get { return _refresh; }

			set
			{
				if (_refresh != value)
				{
					_refresh = value;
					NotifyPropertyChanged("Refresh");
				}
			}
		}

		// In seconds, relates to the above value...
		public int RefreshInterval
		{
			get { return _interval; }
			set
			{
				if (_interval != value)
				{
					_interval = value;
					NotifyPropertyChanged("RefreshInterval");
				}
			}
		}

		public bool AutoAdvance
		{
			get { return _advance; }

			set
			{
				if (_advance != value)
				{
					_advance = value;
					NotifyPropertyChanged("AutoAdvance");
				}
			}
		}

		public CalendarAdvanceMode AdvanceMode
		{
			get { return _mode; }

			set
			{
				if (_mode != value)
				{
					_mode = value;
					NotifyPropertyChanged("AdvanceMode");
				}
			}
		}

		public CalendarTimeScale TimeScale
		{
			get { return _timeScale; }
			set
			{
				if (_timeScale != value)
				{
					_timeScale = value;
					NotifyPropertyChanged("TimeScale");
				}
			}
		}

		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
