/*
 * Holds a colour style plus three switches (text, border, fill) that choose which of the style's
 * colours are written onto a calendar item. It raises PropertyChanged when a switch changes, and
 * also when any property inside the held style changes, because the style's own event is forwarded
 * as "Style". BeginInit and EndInit hold back all events while several values are set, and EndInit
 * then raises a single "All" event. CopyTo wraps its copying in that pair, so the target rule
 * reports one change; Clone builds a new rule through CopyTo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalnodex.MFCalendar
{
    public class CalendarItemStyleRule : INotifyPropertyChanged, ISupportInitialize
    {
        /// <summary>
        /// While true, OnPropertyChanged drops every event rather than queueing it. This is a flag
        /// and not a counter, so one EndInit ends any number of BeginInit calls.
        /// </summary>
        private bool _init = false;
        private CalendarItemStyle _style = null;
        private bool _text = false,
            _border = false,
            _fill = false;

        public void BeginInit() { _init = true; }
        public void EndInit() { _init = false; OnPropertyChanged("All"); }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        { if (PropertyChanged != null && !_init) PropertyChanged(this, new PropertyChangedEventArgs(name)); }

        public CalendarItemStyle Style
        {
            // Created on first read, so Style never returns null and callers may set its colours
            // directly. The new style is hooked like an assigned one, so its edits raise events.
            get
            {
                if (_style == null)
                {
                    _style = new CalendarItemStyle();
                    _style.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(StyleChanged);
                }
                return _style;
            }
            set
            {
                // The handler is taken off the old style first, so later edits to a style that was
                // replaced no longer raise events on this rule.
                if(_style != value)
                {
                    if (_style != null)
                        _style.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(StyleChanged);
                    _style = value;
                    _style.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(StyleChanged);
                    OnPropertyChanged("Style");
                }
            }
        }

        public bool ApplyText
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged("ApplyText");
                }
            }
        }

        public bool ApplyBorder
        {
            get { return _border; }
            set
            {
                if(_border != value)
                {
                    _border = value;
                    OnPropertyChanged("ApplyBorder");
                }
            }
        }

        public bool ApplyFill
        {
            get { return _fill; }
            set
            {
                if(_fill != value)
                {
                    _fill = value;
                    OnPropertyChanged("ApplyFill");
                }
            }
        }

        /// <summary>
        /// Only the switched-on parts are written, and the item background takes the style's
        /// FillColorBottom. Reading Style creates a default style if none was set.
        /// </summary>
        public void ApplyStyle(MFCalendarItem item)
        {
            if (ApplyText) item.ForeColor = Style.TextColor;
            if (ApplyBorder) item.BorderColor = Style.BorderColor;
            if (ApplyFill) item.BackgroundColor = Style.FillColorBottom;
        }

        public CalendarItemStyleRule Clone()
        {
            CalendarItemStyleRule rule = new CalendarItemStyleRule();

            CopyTo(rule);

            return rule;
        }
        /// <summary>
        /// The source style is copied into the target's existing Style object and that reference is
        /// not reassigned, so the target keeps its own hooked instance. Events are held until
        /// EndInit raises "All" once.
        /// </summary>
        public void CopyTo(CalendarItemStyleRule rule)
        {
            rule.BeginInit();
            this.Style.CopyTo(rule.Style);
            rule.ApplyText = _text;
            rule.ApplyBorder = _border;
            rule.ApplyFill = _fill;
            rule.EndInit();
        }

        /// <summary>
        /// Every inner change is reported under the single name "Style", so listeners cannot tell
        /// which colour moved.
        /// </summary>
        protected void StyleChanged(object Sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Style");
        }
    }
}
