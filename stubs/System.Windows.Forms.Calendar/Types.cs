// Stand-in for the calendar control library (no registry serves it): the small types its callers
// use. Written from those callers alone.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms.Calendar
{
    /// <summary>Expanded: day columns with time slots; Multiple: a month grid.</summary>
    public enum CalendarDaysMode { Expanded, Multiple, FullDay }

    /// <summary>Minutes a time slot lasts; both names of the callers stand for 30.</summary>
    public enum CalendarTimeScale { FiveMinutes = 5, TenMinutes = 10, FifteenMinutes = 15, ThirtyMinutes = 30, Minutes30 = 30, SixtyMinutes = 60 }

    public class CalendarDay
    {
        internal CalendarDay(DateTime date) => Date = date;
        public DateTime Date { get; }
    }

    /// <summary>A day or a time slot that the user selected.</summary>
    public class CalendarSelectableElement
    {
        internal CalendarSelectableElement(DateTime date) => Date = date;
        public DateTime Date { get; }
    }

    public class CalendarItemEventArgs : EventArgs
    {
        public CalendarItemEventArgs(CalendarItem item) => Item = item;
        public CalendarItem Item { get; }
    }

    public class CalendarLoadEventArgs : EventArgs { }

    public class CalendarRendererItemBoundsEventArgs : EventArgs
    {
        public CalendarRendererItemBoundsEventArgs(Graphics graphics, CalendarItem item, Rectangle bounds)
        {
            Graphics = graphics;
            Item = item;
            Bounds = bounds;
        }
        public Graphics Graphics { get; }
        public CalendarItem Item { get; }
        public Rectangle Bounds { get; }
    }

    public class CalendarItemCollection : Collection<CalendarItem>
    {
        private readonly Calendar _calendar;
        internal CalendarItemCollection(Calendar calendar) => _calendar = calendar;

        public void AddRange(System.Collections.Generic.IEnumerable<CalendarItem> items)
        {
            foreach (CalendarItem item in items) Add(item);
        }

        protected override void InsertItem(int index, CalendarItem item) { base.InsertItem(index, item); _calendar.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _calendar.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); _calendar.Invalidate(); }
    }

    /// <summary>Windows Forms' MonthCalendar under the name the callers use.</summary>
    public class MonthView : MonthCalendar { }
}
