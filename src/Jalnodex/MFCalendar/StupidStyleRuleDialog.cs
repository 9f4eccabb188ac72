/*
 * Dialog that edits a clone of a CalendarItemStyleRule. The Rule setter keeps the caller's rule as
 * the target and clones it, and all edits go to the clone. OK calls Apply, which copies the clone
 * back into the target, while Cancel only closes. Each checkbox has its own handler that switches
 * one part, enables or disables that part's colour button and repaints it. The form redraws again
 * when it is first shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
    public partial class StupidStyleRuleDialog : Form
    {
        /// <summary>
        /// _rule is the working clone that the controls edit; _target is the caller's rule and
        /// changes only in Apply.
        /// </summary>
        private CalendarItemStyleRule _rule = null, _target = null;
        private CalendarItemStyle _default = new CalendarItemStyle();

        public StupidStyleRuleDialog()
        {
            InitializeComponent();

            // InitializeComponent must run first because the Rule setter's loadRule writes to the
            // controls. A fresh rule here means _rule is never null when a handler fires.
            Rule = new CalendarItemStyleRule();
        }
        public StupidStyleRuleDialog(CalendarItemStyle defaultStyle, CalendarItemStyleRule styleRule)
            : this()
        {
            // A null argument keeps the default value that the parameterless constructor set.
            if (defaultStyle != null)
                DefaultStyle = defaultStyle;

            if (styleRule != null)
                Rule = styleRule;
        }

        public CalendarItemStyle DefaultStyle
        {
            get { return _default; }
            set { _default = value; }
        }
        public CalendarItemStyleRule Rule
        {
            get { return _target; }
            // Each assignment makes a new clone, so unapplied edits to the previous clone are
            // lost.
            set { _target = value; _rule = _target.Clone(); loadRule(); }
        }

        /// <summary>
        /// Can be called without closing the dialog. The copy goes through CopyTo, so the target
        /// raises one "All" event.
        /// </summary>
        public void Apply()
        {
            _rule.CopyTo(_target);
        }

        private void loadRule()
        {
            // Setting Checked fires the per-box handlers only when the value actually changes, and
            // those handlers are the only place that sets the buttons' Enabled state.
            textCheckbox.Checked = _rule.ApplyText;
            borderCheckbox.Checked = _rule.ApplyBorder;
            fillCheckbox.Checked = _rule.ApplyFill;

            textColorButton.BackColor = _rule.ApplyText ? _rule.Style.TextColor : _default.TextColor;
            borderColorButton.BackColor = _rule.ApplyBorder ? _rule.Style.BorderColor : _default.BorderColor;
            fillColorButton.BackColor = _rule.ApplyFill ? _rule.Style.FillColorBottom : _default.FillColorBottom;
        }

        private void colorButtonClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            colorDialog.Color = btn.BackColor;
            colorDialog.ShowDialog();
            btn.BackColor = colorDialog.Color;
            // The button is matched by its Name. If its part is switched off, the chosen colour is
            // only shown on the button and not stored, so the next redraw puts back the default
            // colour.
            if (btn.Name == "textColorButton" && _rule.ApplyText) _rule.Style.TextColor = btn.BackColor;
            if (btn.Name == "borderColorButton" && _rule.ApplyBorder) _rule.Style.BorderColor = btn.BackColor;
            if (btn.Name == "fillColorButton" && _rule.ApplyFill) _rule.Style.FillColorBottom = btn.BackColor;
        }
        private void textCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            _rule.ApplyText = textColorButton.Enabled = cb.Checked;
            // Unticking shows the default colour but keeps the style's TextColor, so ticking again
            // brings back the earlier colour.
            textColorButton.BackColor = (cb.Checked) ? _rule.Style.TextColor : _default.TextColor;

        }
        private void borderCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            _rule.ApplyBorder = cb.Checked;
            borderColorButton.Enabled = cb.Checked;
            borderColorButton.BackColor = (cb.Checked) ? _rule.Style.BorderColor : _default.BorderColor;

            // Ticking the border box opens the colour picker at once; text and fill do not. A tick
            // that loadRule sets before the dialog is shown opens nothing.
            if (cb.Checked && Visible) colorButtonClick(borderColorButton, null);
        }
        private void fillCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            _rule.ApplyFill = fillColorButton.Enabled = cb.Checked;
            fillColorButton.BackColor = (cb.Checked) ? _rule.Style.FillColorBottom : _default.FillColorBottom;

        }

        private void cancelButtonClick(object sender, EventArgs e)
        {
            // _target is never touched on this path.
            Close();
        }
        private void okButtonClick(object sender, EventArgs e)
        {
            Apply();
            Close();
        }
        private void ConditionalStylesDialog_Shown(object sender, EventArgs e)
        {
            // The DefaultStyle setter does not redraw, so a default assigned after Rule first
            // appears here.
            loadRule();
        }
    }
}
