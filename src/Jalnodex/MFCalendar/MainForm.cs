/*
 * Runs the calendar window for one vault. The constructor joins a VaultCalendar to the calendar
 * control, the view tree, the progress label and the settings, and it reapplies the settings
 * whenever they change. Every way of moving the view (the month picker, the Day, Week and Month
 * items, Previous and Next, and a settings change) goes through ShowDate with the remembered date
 * and mode, and ShowDate turns them into a view range. Search hands a full-text condition to the
 * VaultCalendar, the context-menu items act on the calendar's selected items, and closing the
 * window saves the tree's state and then the calendar's.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using CyviRel.AppUtils;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    /// <summary>
    /// The calendar program's window: the month view and the view tree on the left, the calendar
    /// filling the rest, joined by one VaultCalendar.
    /// </summary>
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Created in the constructor and shared with the view tree; the refresh, options, search
        /// and closing handlers all go through it.
        /// </summary>
        private VaultCalendar _vc;
        /// <summary>
        /// _mode and _date hold what ShowDate last showed, and step and the view items build on
        /// them; _date never carries a time part, because Today has none and ShowDate keeps only
        /// date.Date.
        /// </summary>
        private CalendarAdvanceMode _mode = CalendarAdvanceMode.Week;
        private DateTime _date = DateTime.Today;

        public MainForm(Vault vault)
        {
            InitializeComponent();
            // Mono's menu strip lays a text box out at its minimum width, not at its Size.
            searchBox.TextBox.MinimumSize = new System.Drawing.Size(200, 0);

            calendar.Vault = vault;
            _vc = new VaultCalendar(vault, calendar);
            _vc.StartDatePropertyDefID = Properties.Settings.Default.StartDatePropertyDefID;
            _vc.StartTimePropertyDefID = Properties.Settings.Default.StartTimePropertyDefID;
            _vc.EndDatePropertyDefID = Properties.Settings.Default.EndDatePropertyDefID;
            _vc.EndTimePropertyDefID = Properties.Settings.Default.EndTimePropertyDefID;
            viewTree.VaultCalendar = _vc;
            // Inserted at position 0, so the new-item menu comes before Refresh in the menu strip.
            menuStrip.Items.Insert(0, _vc.NewCalendarItemMenu);
            _vc.ProgressChanged += VaultCalendarProgressChanged;
            // Any settings property change reruns applySettings, which also redraws the current
            // range.
            _vc.Settings.PropertyChanged += (sender, e) => applySettings();
            Text = "Calendar - " + MFClientHelper.GetVaultName(vault.GetGUID());
            // Runs last, because it reads _vc.Settings and ends in ShowDate, which sets the first
            // view range before the form is shown.
            applySettings();
        }

        public VaultCalendar VaultCalendar
        {
            get { return _vc; }
        }

        /// <summary>
        /// Shows the day, week or month around a date.
        /// </summary>
        public void ShowDate(DateTime date, CalendarAdvanceMode mode)
        {
            _date = date.Date;
            _mode = mode;
            monthView.SetDate(_date);
            switch (mode)
            {
                case CalendarAdvanceMode.Day:
                    calendar.SetViewRange(_date, _date);
                    break;
                case CalendarAdvanceMode.Week:
                    // The offset counts back to the first day of the week, and the +7 keeps it
                    // from going negative. With a week starting Monday (1) and _date a Sunday (0),
                    // (0 - 1 + 7) % 7 = 6, so the range runs from the Monday six days earlier to
                    // that Sunday.
                    DateTime start = _date.AddDays(-(((int)_date.DayOfWeek - (int)calendar.FirstDayOfWeek + 7) % 7));
                    calendar.SetViewRange(start, start.AddDays(6));
                    break;
                case CalendarAdvanceMode.Month:
                    DateTime first = new DateTime(_date.Year, _date.Month, 1);
                    // The last day of the month is one day before the first of the next month, so
                    // a date in February of a leap year gives the 1st through the 29th.
                    calendar.SetViewRange(first, first.AddMonths(1).AddDays(-1));
                    break;
            }
        }

        private void applySettings()
        {
            MFCalendarSettings settings = _vc.Settings;
            // This sets the culture of the calling thread, which decides how dates and numbers are
            // formatted from then on.
            Thread.CurrentThread.CurrentCulture = settings.Locale;
            calendar.FirstDayOfWeek = settings.FirstDayOfWeek;
            calendar.TimeScale = settings.TimeScale;
            // The month view's Day enum counts from Monday (0) to Sunday (6), while the settings
            // value numbers Sunday as 0. For example, Sunday gives (0 + 6) % 7 = 6 and Monday
            // gives (1 + 6) % 7 = 0.
            monthView.FirstDayOfWeek = (Day)(((int)settings.FirstDayOfWeek + 6) % 7);
            // Redraws at the same date and mode, so a new first day of the week moves the week
            // range at once.
            ShowDate(_date, _mode);
        }

        private void VaultCalendarProgressChanged(object sender, EventArgs e)
        {
            int progress = _vc.Progress;
            // Below 100 the label shows, for example, "Loading... 37%"; at 100 or more it shows
            // "Ready".
            progressLabel.Text = progress < 100 ? "Loading... " + progress + "%" : "Ready";
        }

        private void monthView_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The month view allows only one selected day, so e.Start is that day; the current
            // mode is kept.
            ShowDate(e.Start, _mode);
        }

        private void dayMenuItem_Click(object sender, EventArgs e)
        {
            ShowDate(_date, CalendarAdvanceMode.Day);
        }

        private void weekMenuItem_Click(object sender, EventArgs e)
        {
            ShowDate(_date, CalendarAdvanceMode.Week);
        }

        private void monthMenuItem_Click(object sender, EventArgs e)
        {
            ShowDate(_date, CalendarAdvanceMode.Month);
        }

        private void step(int direction)
        {
            // Month steps use AddMonths, which clamps the day: stepping forward from January 31
            // lands on the last day of February, and the next step starts from that day. Day steps
            // move one day and week steps move seven.
            DateTime date = _mode == CalendarAdvanceMode.Month ? _date.AddMonths(direction)
                : _date.AddDays(direction * (_mode == CalendarAdvanceMode.Day ? 1 : 7));
            ShowDate(date, _mode);
        }

        private void previousMenuItem_Click(object sender, EventArgs e)
        {
            step(-1);
        }

        private void nextMenuItem_Click(object sender, EventArgs e)
        {
            step(1);
        }

        private void refreshMenuItem_Click(object sender, EventArgs e)
        {
            _vc.Refresh();
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog's result is not read; any change it makes to the shared settings object
            // reaches this form through the PropertyChanged handler set in the constructor.
            using (OptionsDialog dialog = new OptionsDialog(_vc.Settings))
            {
                dialog.ShowDialog(this);
            }
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutDialog dialog = new AboutDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Searches all fields for the box's text; an empty box shows all items again.
        /// </summary>
        public void Search(string text)
        {
            SearchConditions filter = new SearchConditions();
            // An empty text leaves the condition list empty, so the filter no longer narrows the
            // items. The key handler trims the box's text before calling this.
            if (text != "")
            {
                SearchCondition condition = new SearchCondition();
                condition.Expression.SetAnyFieldExpression(MFFullTextSearchFlags.MFFullTextSearchFlagsLookInMetaData);
                condition.ConditionType = MFConditionType.MFConditionTypeContains;
                condition.TypedValue.SetValue(MFDataType.MFDatatypeText, text);
                filter.Add(-1, condition);
            }
            _vc.FullTextSearchString = text;
            _vc.Filter = filter;
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops the Enter key from going on to the text box after the search runs.
                e.SuppressKeyPress = true;
                Search(searchBox.Text.Trim());
            }
        }

        private void editMenuItem_Click(object sender, EventArgs e)
        {
            calendar.EditSelectedItems();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            calendar.DeleteSelectedItems();
        }

        /// <summary>
        /// Runs a check-out operation on each selected item, then shows its new state.
        /// </summary>
        private void changeCheckout(Func<MFCalendarItem, ObjectVersion> operation)
        {
            // Each item has its own try block, so a failing item shows a message box and the
            // remaining selected items are still processed.
            foreach (MFCalendarItem item in calendar.GetSelectedItems())
            {
                try
                {
                    operation(item);
                    // The ObjectVersion that the operation returns is not used; the item's class
                    // map entry is refreshed from item.ObjVer instead.
                    item.ClassMap.UpdateClassMapItem(item.ObjVer);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Calendar", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void checkOutMenuItem_Click(object sender, EventArgs e)
        {
            changeCheckout(item => item.CheckOut());
        }

        private void checkInMenuItem_Click(object sender, EventArgs e)
        {
            changeCheckout(item => item.CheckIn());
        }

        private void undoCheckOutMenuItem_Click(object sender, EventArgs e)
        {
            changeCheckout(item => item.UndoCheckOut());
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on each FormClosing, with the tree's state saved before the calendar's.
            viewTree.SaveState();
            _vc.SaveState();
        }
    }
}
