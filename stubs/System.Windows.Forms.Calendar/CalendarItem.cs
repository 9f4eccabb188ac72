// Stand-in for the calendar control library (no registry serves it): an item on the calendar.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.Calendar
{
    public class CalendarItem
    {
        private const int ResizeZone = 5;
        internal readonly List<Rectangle> Bounds = new List<Rectangle>();

        public CalendarItem(Calendar calendar) => Calendar = calendar;

        public Calendar Calendar { get; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Text { get; set; } = "";
        public string Body { get; set; } = "";
        public Collection<Image> Images { get; set; } = new Collection<Image>();
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BackgroundColorLighter { get; set; }
        public object Tag { get; set; }
        /// <summary>A locked item cannot be moved or resized.</summary>
        public bool Locked { get; set; }
        public bool Selected { get; set; }
        /// <summary>Whether the item lies in the strip on top of the day columns.</summary>
        public bool IsOnDayTop { get; internal set; }

        /// <summary>The rectangles the item was last drawn in, one for each day or span it shows in.</summary>
        public Rectangle[] GetAllBounds() => Bounds.ToArray();

        /// <summary>Whether the point lies on the edge that moves the start: the top, or the left on a strip.</summary>
        public virtual bool ResizeStartDateZone(Point p) =>
            Bounds.Count > 0 && Bounds[0].Contains(p) && (Horizontal ? p.X - Bounds[0].Left : p.Y - Bounds[0].Top) < ResizeZone;

        /// <summary>Whether the point lies on the edge that moves the end: the bottom, or the right on a strip.</summary>
        public virtual bool ResizeEndDateZone(Point p)
        {
            if (Bounds.Count == 0) return false;
            Rectangle last = Bounds[Bounds.Count - 1];
            return last.Contains(p) && (Horizontal ? last.Right - p.X : last.Bottom - p.Y) <= ResizeZone;
        }

        private bool Horizontal => IsOnDayTop || Calendar.DaysMode == CalendarDaysMode.Multiple;
    }
}
