// Stand-in for the calendar control library (no registry serves it): the calendar control. Up to
// seven days show as day columns with time slots and a strip on top for all-day and multi-day
// items; more show as a month grid. A click selects an item or a day or slot (a drag widens the
// selection); dragging an unlocked item moves it, dragging its edge resizes it, and either raises
// ItemDatesChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.Calendar
{
    public delegate void CalendarLoadEventHandler(object sender, CalendarLoadEventArgs e);
    public delegate void CalendarItemEventHandler(object sender, CalendarItemEventArgs e);

    public class Calendar : Control
    {
        private const int HeaderHeight = 20, TimeWidth = 44, RowHeight = 18;

        private enum Drag { None, Select, Move, ResizeStart, ResizeEnd }

        private Drag _drag;
        private CalendarItem _dragItem;
        private DateTime _dragFrom, _itemStart, _itemEnd;

        public Calendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Items = new CalendarItemCollection(this);
            Renderer = new CalendarProfessionalRenderer(this);
            DateTime today = DateTime.Today;
            SetViewRange(today, today.AddDays(6));
        }

        public event CalendarLoadEventHandler LoadItems;
        public event CalendarItemEventHandler ItemDatesChanged;

        public CalendarRenderer Renderer { get; set; }
        public CalendarItemCollection Items { get; }
        public CalendarDay[] Days { get; private set; }
        public CalendarDaysMode DaysMode { get; private set; }
        public CalendarTimeScale TimeScale { get; set; } = CalendarTimeScale.ThirtyMinutes;
        public DayOfWeek FirstDayOfWeek { get; set; }
        public DateTime ViewStart { get; private set; }
        public DateTime ViewEnd { get; private set; }
        public CalendarSelectableElement SelectedElementStart { get; private set; }
        public CalendarSelectableElement SelectedElementEnd { get; private set; }

        /// <summary>Shows one day per date from start to end, then asks for the items.</summary>
        public void SetViewRange(DateTime dateStart, DateTime dateEnd)
        {
            ViewStart = dateStart.Date;
            ViewEnd = dateEnd.Date < ViewStart ? ViewStart : dateEnd.Date;
            int count = (ViewEnd - ViewStart).Days + 1;
            Days = Enumerable.Range(0, count).Select(i => new CalendarDay(ViewStart.AddDays(i))).ToArray();
            DaysMode = count <= 7 ? CalendarDaysMode.Expanded : CalendarDaysMode.Multiple;
            SelectedElementStart = SelectedElementEnd = null;
            LoadItems?.Invoke(this, new CalendarLoadEventArgs());
            Invalidate();
        }

        public IEnumerable<CalendarItem> GetSelectedItems() => Items.Where(i => i.Selected).ToList();

        /// <summary>
        /// Empty in this stub, so a double click on an item reaches only subclasses that override
        /// this method, unlike the library, where it raises the ItemDoubleClick event.
        /// </summary>
        protected virtual void OnItemDoubleClick(CalendarItemEventArgs e) { }

        #region Layout

        private int SlotMinutes => (int)TimeScale;
        private int ColumnWidth => Math.Max(1, (Width - TimeWidth) / Math.Max(1, Days.Length));
        private int Weeks => (Days.Length + 6) / 7;
        private Size Cell => new Size(Math.Max(1, Width / 7), Math.Max(1, (Height - HeaderHeight) / Math.Max(1, Weeks)));

        private static bool OnTop(CalendarItem item) =>
            item.EndDate.Date > item.StartDate.Date || (item.StartDate.TimeOfDay == TimeSpan.Zero && item.EndDate.TimeOfDay >= new TimeSpan(23, 59, 0));

        private int GridTop(int topRows) => HeaderHeight + 4 + topRows * RowHeight;

        private float SlotHeight(int gridTop) => Math.Max(1f, (Height - gridTop) / (1440f / SlotMinutes));

        private int DayIndex(DateTime date) => (int)Math.Floor((date.Date - ViewStart).TotalDays);

        /// <summary>Works out every visible item's bounds for the present mode and size.</summary>
        private void LayoutItems(out int gridTop, out float slot)
        {
            var visible = Items.Where(i => i.EndDate >= ViewStart && i.StartDate < ViewEnd.AddDays(1)).ToList();
            foreach (CalendarItem item in Items) { item.Bounds.Clear(); item.IsOnDayTop = false; }
            gridTop = 0;
            slot = 0;
            if (DaysMode == CalendarDaysMode.Multiple)
            {
                Size cell = Cell;
                for (int d = 0; d < Days.Length; d++)
                {
                    int row = 0;
                    foreach (CalendarItem item in visible.Where(i => i.StartDate.Date <= Days[d].Date && i.EndDate.Date >= Days[d].Date))
                    {
                        var r = new Rectangle((d % 7) * cell.Width + 2, HeaderHeight + (d / 7) * cell.Height + 16 + row++ * RowHeight, cell.Width - 4, RowHeight - 2);
                        if (r.Bottom <= HeaderHeight + (d / 7 + 1) * cell.Height) item.Bounds.Add(r);
                    }
                }
                return;
            }
            var top = visible.Where(OnTop).OrderBy(i => i.StartDate).ToList();
            var rowEnds = new List<DateTime>();
            foreach (CalendarItem item in top)
            {
                item.IsOnDayTop = true;
                int row = rowEnds.FindIndex(end => end < item.StartDate.Date);
                if (row == -1) { row = rowEnds.Count; rowEnds.Add(item.EndDate.Date); } else rowEnds[row] = item.EndDate.Date;
                int first = Math.Max(0, DayIndex(item.StartDate)), last = Math.Min(Days.Length - 1, DayIndex(item.EndDate));
                item.Bounds.Add(new Rectangle(TimeWidth + first * ColumnWidth + 2, HeaderHeight + 2 + row * RowHeight, (last - first + 1) * ColumnWidth - 4, RowHeight - 2));
            }
            gridTop = GridTop(Math.Max(1, rowEnds.Count));
            slot = SlotHeight(gridTop);
            for (int d = 0; d < Days.Length; d++)
            {
                var timed = visible.Where(i => !i.IsOnDayTop && i.StartDate.Date == Days[d].Date).OrderBy(i => i.StartDate).ToList();
                var laneEnds = new List<DateTime>();
                var lanes = new Dictionary<CalendarItem, int>();
                foreach (CalendarItem item in timed)
                {
                    int lane = laneEnds.FindIndex(end => end <= item.StartDate);
                    if (lane == -1) { lane = laneEnds.Count; laneEnds.Add(item.EndDate); } else laneEnds[lane] = item.EndDate;
                    lanes[item] = lane;
                }
                foreach (CalendarItem item in timed)
                {
                    int width = ColumnWidth / Math.Max(1, laneEnds.Count);
                    float y = gridTop + (float)item.StartDate.TimeOfDay.TotalMinutes / SlotMinutes * slot;
                    DateTime end = item.EndDate.Date > item.StartDate.Date ? item.StartDate.Date.AddDays(1) : item.EndDate;
                    float h = Math.Max(slot, (float)(end - item.StartDate).TotalMinutes / SlotMinutes * slot);
                    item.Bounds.Add(new Rectangle(TimeWidth + d * ColumnWidth + lanes[item] * width + 2, (int)y + 1, width - 4, (int)h - 2));
                }
            }
        }

        /// <summary>The day, or the slot's start time, under a point.</summary>
        private DateTime? DateAt(Point p)
        {
            if (DaysMode == CalendarDaysMode.Multiple)
            {
                Size cell = Cell;
                int index = Math.Max(0, (p.Y - HeaderHeight) / cell.Height) * 7 + Math.Min(6, Math.Max(0, p.X / cell.Width));
                return index < Days.Length ? Days[index].Date : (DateTime?)null;
            }
            if (p.X < TimeWidth) return null;
            LayoutItems(out int gridTop, out float slot);
            DateTime day = Days[Math.Min(Days.Length - 1, (p.X - TimeWidth) / ColumnWidth)].Date;
            if (p.Y < gridTop) return day;
            int slotIndex = Math.Min(1440 / SlotMinutes - 1, (int)((p.Y - gridTop) / slot));
            return day.AddMinutes(slotIndex * SlotMinutes);
        }

        private bool InTimeGrid(Point p)
        {
            if (DaysMode == CalendarDaysMode.Multiple) return false;
            LayoutItems(out int gridTop, out _);
            return p.Y >= gridTop;
        }

        private CalendarItem ItemAt(Point p)
        {
            LayoutItems(out _, out _);
            return Items.LastOrDefault(i => i.Bounds.Any(b => b.Contains(p)));
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            CalendarColorTable colors = Renderer.ColorTable;
            g.Clear(colors.Background);
            LayoutItems(out int gridTop, out float slot);
            DateTime? selFrom = null, selTo = null;
            if (SelectedElementStart != null)
            {
                selFrom = SelectedElementStart.Date < SelectedElementEnd.Date ? SelectedElementStart.Date : SelectedElementEnd.Date;
                selTo = SelectedElementStart.Date < SelectedElementEnd.Date ? SelectedElementEnd.Date : SelectedElementStart.Date;
            }
            using (var border = new Pen(colors.DayBorder))
            using (var header = new SolidBrush(colors.DayHeaderBackground))
            using (var headerText = new SolidBrush(colors.DayHeaderText))
            {
                if (DaysMode == CalendarDaysMode.Multiple)
                {
                    Size cell = Cell;
                    for (int c = 0; c < 7 && c < Days.Length; c++)
                    {
                        g.FillRectangle(header, c * cell.Width, 0, cell.Width, HeaderHeight);
                        g.DrawString(Days[c].Date.ToString("dddd"), Font, headerText, c * cell.Width + 3, 3);
                    }
                    for (int d = 0; d < Days.Length; d++)
                    {
                        var r = new Rectangle((d % 7) * cell.Width, HeaderHeight + (d / 7) * cell.Height, cell.Width, cell.Height);
                        bool selected = selFrom.HasValue && Days[d].Date >= selFrom.Value.Date && Days[d].Date <= selTo.Value.Date;
                        using (var day = new SolidBrush(selected ? colors.DayBackgroundSelected : (d / 7) % 2 == 0 ? colors.DayBackgroundEven : colors.DayBackgroundOdd))
                            g.FillRectangle(day, r);
                        g.DrawRectangle(Days[d].Date == DateTime.Today ? new Pen(colors.TodayBorder, 2) : border, r);
                        g.DrawString(Days[d].Date.ToString("d MMM"), Font, headerText, r.X + 2, r.Y + 1);
                    }
                }
                else
                {
                    int w = ColumnWidth;
                    using (var top = new SolidBrush(colors.DayTopBackground))
                        g.FillRectangle(top, TimeWidth, HeaderHeight, w * Days.Length, gridTop - HeaderHeight);
                    for (int m = 0; m < 1440; m += SlotMinutes)
                    {
                        float y = gridTop + m / SlotMinutes * slot;
                        using (var unit = new SolidBrush(colors.TimeUnitBackground))
                            g.FillRectangle(unit, TimeWidth, y, w * Days.Length, slot);
                        for (int d = 0; d < Days.Length; d++)
                        {
                            DateTime at = Days[d].Date.AddMinutes(m);
                            if (selFrom.HasValue && at >= selFrom && at <= selTo)
                                using (var sel = new SolidBrush(colors.TimeUnitSelectedBackground))
                                    g.FillRectangle(sel, TimeWidth + d * w, y, w, slot);
                        }
                        using (var line = new Pen(m % 60 == 0 ? colors.TimeUnitBorderDark : colors.TimeUnitBorderLight))
                            g.DrawLine(line, TimeWidth, y, TimeWidth + w * Days.Length, y);
                        if (m % 60 == 0)
                            using (var hours = new SolidBrush(colors.TimeScaleHours))
                                g.DrawString((m / 60).ToString("00") + ":00", Font, hours, 2, y);
                    }
                    for (int d = 0; d < Days.Length; d++)
                    {
                        g.FillRectangle(header, TimeWidth + d * w, 0, w, HeaderHeight);
                        g.DrawString(Days[d].Date.ToString("ddd d MMM"), Font, headerText, TimeWidth + d * w + 3, 3);
                        g.DrawRectangle(Days[d].Date == DateTime.Today ? new Pen(colors.TodayBorder, 2) : border, TimeWidth + d * w, 0, w, Height - 1);
                    }
                    using (var line = new Pen(colors.TimeScaleLine))
                        g.DrawLine(line, TimeWidth, gridTop, TimeWidth + w * Days.Length, gridTop);
                }
            }
            foreach (CalendarItem item in Items)
                foreach (Rectangle r in item.Bounds)
                    Renderer.DrawItem(new CalendarRendererItemBoundsEventArgs(g, item, r));
            base.OnPaint(e);
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            CalendarItem item = ItemAt(e.Location);
            DateTime? at = DateAt(e.Location);
            if (item != null)
            {
                if ((ModifierKeys & Keys.Control) == 0)
                    foreach (CalendarItem other in Items) other.Selected = false;
                item.Selected = true;
                SelectedElementStart = SelectedElementEnd = null;
                if (!item.Locked && at.HasValue)
                {
                    _drag = item.ResizeStartDateZone(e.Location) ? Drag.ResizeStart : item.ResizeEndDateZone(e.Location) ? Drag.ResizeEnd : Drag.Move;
                    _dragItem = item;
                    _dragFrom = at.Value;
                    _itemStart = item.StartDate;
                    _itemEnd = item.EndDate;
                }
            }
            else
            {
                foreach (CalendarItem other in Items) other.Selected = false;
                if (at.HasValue)
                {
                    SelectedElementStart = SelectedElementEnd = new CalendarSelectableElement(at.Value);
                    _drag = Drag.Select;
                }
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drag == Drag.None) return;
            DateTime? at = DateAt(e.Location);
            if (!at.HasValue) return;
            if (_drag == Drag.Select)
            {
                SelectedElementEnd = new CalendarSelectableElement(at.Value);
            }
            else
            {
                bool timed = InTimeGrid(e.Location) && !_dragItem.IsOnDayTop;
                TimeSpan delta = timed ? at.Value - _dragFrom : at.Value.Date - _dragFrom.Date;
                if (_drag == Drag.Move)
                {
                    _dragItem.StartDate = _itemStart + delta;
                    _dragItem.EndDate = _itemEnd + delta;
                }
                else if (_drag == Drag.ResizeStart && _itemStart + delta < _itemEnd)
                    _dragItem.StartDate = _itemStart + delta;
                else if (_drag == Drag.ResizeEnd && _itemEnd + delta > _itemStart)
                    _dragItem.EndDate = _itemEnd + delta;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            CalendarItem item = _dragItem;
            bool changed = item != null && (item.StartDate != _itemStart || item.EndDate != _itemEnd);
            _drag = Drag.None;
            _dragItem = null;
            if (changed) ItemDatesChanged?.Invoke(this, new CalendarItemEventArgs(item));
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            CalendarItem item = ItemAt(e.Location);
            if (item != null) OnItemDoubleClick(new CalendarItemEventArgs(item));
        }

        #endregion
    }
}
