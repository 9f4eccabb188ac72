/*
 * Dialog that edits a working copy of a style rule. The StyleRule setter keeps the caller's rule
 * as the export target, copies it into an internal rule, and redraws. The checkboxes and colour
 * buttons change only the internal rule. loadRule repaints every control from it, showing
 * DefaultStyle colours for parts that are switched off. OK copies the internal rule back into the
 * caller's object, and Cancel leaves that object untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
    public partial class CalendarItemStyleRuleDialog : Form
    {
        /// <summary>
        /// loadRule sets Checked on the boxes one at a time. Without this guard, the first
        /// assignment would fire checkBoxCheckedChanged, which reads all three boxes while two
        /// still hold stale values and writes those values into the rule.
        /// </summary>
        private bool _loading = false;
        private CalendarItemStyleRule _exportRule = new CalendarItemStyleRule();
        private CalendarItemStyleRule _internalRule = new CalendarItemStyleRule();
        private CalendarItemStyle _defaultStyle = new CalendarItemStyle();
        
        public CalendarItemStyleRule StyleRule
        {
            get { return _exportRule; }
            set
            {
                _exportRule = value;
                _exportRule.CopyTo(_internalRule);
                loadRule();
            }
        }
        public CalendarItemStyle DefaultStyle
        {
            get { return _defaultStyle; }
            set
            {
                _defaultStyle = value;
                loadRule();
            }
        }
        
        public CalendarItemStyleRuleDialog()
        {
            InitializeComponent();

            // Each colour button's Tag holds its own checkbox, so colorButtonClick can tick the
            // matching part without checking names.
            textColorButton.Tag = textCheckBox;
            borderColorButton.Tag = borderCheckBox;
            fillColorButton.Tag = fillCheckBox;

            loadRule();
        }
        public CalendarItemStyleRuleDialog(CalendarItemStyleRule styleRule, CalendarItemStyle defaultStyle)
            :this()
        {
            // The field is set before StyleRule, so the one redraw in the StyleRule setter already
            // uses the given default colours.
            _defaultStyle = defaultStyle;
            StyleRule = styleRule;
        }

        public void loadRule()
        {
            _loading = true;

            textCheckBox.Checked = _internalRule.ApplyText;
            borderCheckBox.Checked = _internalRule.ApplyBorder;
            fillCheckBox.Checked = _internalRule.ApplyFill;

            textColorButton.BackColor = _internalRule.ApplyText ? _internalRule.Style.TextColor : _defaultStyle.TextColor;
            borderColorButton.BackColor = _internalRule.ApplyBorder ? _internalRule.Style.BorderColor: _defaultStyle.BorderColor;
            fillColorButton.BackColor = _internalRule.ApplyFill ? _internalRule.Style.FillColorBottom : _defaultStyle.FillColorBottom;

            _loading = false;
        }
        private void checkBoxCheckedChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            _internalRule.ApplyText = textCheckBox.Checked;
            _internalRule.ApplyBorder = borderCheckBox.Checked;
            _internalRule.ApplyFill = fillCheckBox.Checked;

            loadRule();
        }
        /// <summary>
        /// Ticking the box fires checkBoxCheckedChanged, which switches the part on and repaints
        /// before the picker opens. The picker starts at the button's colour. If it is cancelled,
        /// colorDialog.Color keeps that starting colour, so nothing changes.
        /// </summary>
        private void colorButtonClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            ((CheckBox)btn.Tag).Checked = true;

            colorDialog.Color = btn.BackColor;
            colorDialog.ShowDialog();

            btn.BackColor = colorDialog.Color;

            // All enabled parts are read back from their buttons, not just the clicked one.
            // Buttons for enabled parts already show the rule's colours, so the other parts keep
            // their values.
            if (_internalRule.ApplyText) _internalRule.Style.TextColor = textColorButton.BackColor;
            if (_internalRule.ApplyBorder) _internalRule.Style.BorderColor = borderColorButton.BackColor;
            if (_internalRule.ApplyFill) _internalRule.Style.FillColorBottom = fillColorButton.BackColor;

            loadRule();
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            // The edit lands in the caller's own object, so anyone holding that rule sees the
            // change together with one "All" event.
            _internalRule.CopyTo(_exportRule);

            DialogResult = DialogResult.OK;
            Close();
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
