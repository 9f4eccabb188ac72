/*
 * Edits an MFCalendarSettings object through two tabs of controls. Each constructor builds the
 * controls, then loadSettings copies every setting into them, refilling the week-start, locale and
 * time-scale combos with typed items so a selection can be set from, and read back as, the stored
 * values. The two checkboxes gate their neighbouring inputs through CheckedChanged, and
 * saveSettings writes a gated value only while its input is enabled. Only the OK button saves;
 * Cancel closes through its designer DialogResult without touching _settings.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using System.Globalization;

namespace Jalnodex.MFCalendar
{
    public partial class OptionsDialog : Form
    {
        private MFCalendarSettings _settings;
        public OptionsDialog()
        {
            InitializeComponent();
            _settings = new MFCalendarSettings();
            loadSettings();
        }

        public OptionsDialog(MFCalendarSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            loadSettings();
        }



        private void refreshBox_CheckedChanged(object sender, EventArgs e)
        {
            refreshIntervalNumeric.Enabled = refreshBox.Checked;
        }

        private void advanceBox_CheckedChanged(object sender, EventArgs e)
        {
            advanceCombo.Enabled = advanceBox.Checked;
        }

        private void loadSettings()
        {
            refreshBox.Checked = _settings.Refresh;
            // The stored interval must lie between 5 and 3600, the control's Minimum and Maximum,
            // or NumericUpDown rejects it.
            refreshIntervalNumeric.Value = _settings.RefreshInterval;

            advanceBox.Checked = _settings.AutoAdvance;
            // The combo holds the strings Day and Week, so the enum member's name selects the
            // item; Enum.Parse in saveSettings turns the chosen string back into the enum.
            advanceCombo.SelectedItem = Enum.GetName(_settings.AdvanceMode.GetType(), _settings.AdvanceMode);

            fillWeekStartCombo();
            firstWeekDayCombo.SelectedItem = _settings.FirstDayOfWeek;

            fillLocaleCombo();
            localeCombo.SelectedItem = _settings.Locale;

            fillTimeScaleCombo();
            // Items are the enum's int values, so the setting is cast to int to match the boxed
            // item.
            timeScaleCombo.SelectedItem = (int)_settings.TimeScale;

        }

        private void fillWeekStartCombo()
        {
            firstWeekDayCombo.Items.Clear();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                firstWeekDayCombo.Items.Add(day);
        }

        private void fillLocaleCombo()
        {
            localeCombo.Items.Clear();
            localeCombo.DisplayMember = "EnglishName";
            foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.AllCultures))
                localeCombo.Items.Add(info);

            // Sorting is switched on after the add loop, so the cultures are ordered once all of
            // them are in the list.
            localeCombo.Sorted = true;
        }

        private void fillTimeScaleCombo()
        {
            timeScaleCombo.Items.Clear();
            foreach (int val in Enum.GetValues(typeof(CalendarTimeScale)))
                timeScaleCombo.Items.Add(val);
        }

        private void saveSettings()
        {
            _settings.Refresh = refreshBox.Checked;
            // The interval and the advance mode are kept only while their checkbox has enabled
            // them; otherwise the value already in _settings stays.
            if (refreshIntervalNumeric.Enabled)
                _settings.RefreshInterval = (int)refreshIntervalNumeric.Value;

            _settings.AutoAdvance = advanceBox.Checked;
            if (advanceCombo.Enabled)
                _settings.AdvanceMode = (CalendarAdvanceMode)Enum.Parse(_settings.AdvanceMode.GetType(), (string)advanceCombo.SelectedItem);
            
            _settings.FirstDayOfWeek = (DayOfWeek)firstWeekDayCombo.SelectedItem;
            _settings.Locale = (CultureInfo)localeCombo.SelectedItem;
            _settings.TimeScale = (CalendarTimeScale)(int)timeScaleCombo.SelectedItem;
        
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            saveSettings();
            Close();
        }

    }
}
