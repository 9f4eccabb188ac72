/*
 * Edits the workflow-state style rules of a ClassMap in a dialog. Setting ClassMap clones the
 * map's rules into _wfStateRules, fills the workflow combo and sets the master checkbox. Picking a
 * workflow loads its states and selects the first one. Selecting a state finds or creates that
 * state's rule and shows it in the colors pane, whose Tag holds the rule being edited. Edits go
 * only to the cloned rules. OK runs ApplyRules to write the active ones back to the map, and
 * Cancel just closes.
 */
using System;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
    public partial class ConditionalStylesDialog : Form
    {
        /// <summary>
        /// The class map whose rules are edited
        /// </summary>
        private ClassMap _map;
        /// <summary>
        /// Working with a copy of conditional rules in case the dialog is cancelled.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<WorkflowStateStyleRule> _wfStateRules = new System.Collections.ObjectModel.ObservableCollection<WorkflowStateStyleRule>();



        /// <summary>
        /// This constructor leaves _map null. ClassMap must be set before ApplyRules or any handler
        /// that reads _map runs.
        /// </summary>
        public ConditionalStylesDialog()
        {
            InitializeComponent();
        }

        public ConditionalStylesDialog(ClassMap map)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the ClassMap setter fills controls that
            // the designer creates.
            this.ClassMap = map;
        }




        /// <summary>
        /// The vault that this dialog works with.
        /// </summary>
        public CyviRelAPI.Vault Vault
        {
            get
            {
                if (_map == null) return null;
                return _map.Vault;
            }
        }

        /// <summary>
        /// When we set this value the dialog loads and displays all rules
        /// </summary>
        public ClassMap ClassMap
        {
            get
            {
                return _map;
            }
            set
            {
                // Each assignment reloads everything, and copyCurrentRules clears the working
                // rules, so unsaved edits from an earlier map are dropped.
                if (value == null) throw new ArgumentNullException();
                _map = value;
                loadClassMap();
            }
        }

        /// <summary>
        /// The workflow that was selected in the combo box
        /// </summary>
        public CyviRelAPI.Workflow SelectedWorkflow
        {
            get
            {
                // Falls back to the combo's Tag, the last workflow picked, when nothing is
                // currently selected. Once the items are cleared, Count is 0 and the result is
                // null.
                if (workflowCombo.SelectedItem != null)
                    return (CyviRelAPI.Workflow)workflowCombo.SelectedItem;
                else if (workflowCombo.Items.Count > 0 && workflowCombo.Tag != null)
                    return (CyviRelAPI.Workflow)workflowCombo.Tag;
                else return null;
            }
        }

        /// <summary>
        /// The state that was selected in the list view
        /// </summary>
        public CyviRelAPI.State SelectedState
        {
            get
            {
                // MultiSelect is off, so at most one item is selected. Zero selected items gives
                // null.
                if (stateListView.SelectedItems.Count == 1)
                    return (CyviRelAPI.State)stateListView.SelectedItems[0].Tag;
                else return null;
            }
        }
        
        /// <summary>
        /// The workflowstatestylerule that is currently selected in the colors pane
        /// </summary>
        public WorkflowStateStyleRule CurrentRule
        {
            get
            {
                // colorsGroup.Tag is set only by loadRule, so this is null until a state has been
                // loaded.
                if (colorsGroup.Tag != null)
                    return (WorkflowStateStyleRule)colorsGroup.Tag;
                else return null;
            }
        }

        /// <summary>
        /// Gets an ObservableCollection of WorkflowStateStyleRules that either apply text, border or fill.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<WorkflowStateStyleRule> ActiveRules
        {
            get
            {
                // Builds a new collection on every call. Each rule with no apply flag set is
                // dropped, which is how blank rules made by getStateRule are left out. For
                // example, a rule with only ApplyFill plus two rules with no flags gives one
                // result. The rule objects themselves are shared with _wfStateRules.
                System.Collections.ObjectModel.ObservableCollection<WorkflowStateStyleRule> res = new System.Collections.ObjectModel.ObservableCollection<WorkflowStateStyleRule>();
                foreach (WorkflowStateStyleRule rule in _wfStateRules)
                {
                    if (rule.ApplyText || rule.ApplyBorder || rule.ApplyFill)
                        res.Add(rule);
                }
                return res;
            }
        }

        /// <summary>
        /// Call to actually save the results in the currently set ClassMap
        /// </summary>
        public void ApplyRules()
        {
            // When the checkbox is cleared, only the flag is turned off and the map keeps its
            // previous rule list.
            _map.UseWorkflowStyleRules = styleByStateCheckBox.Checked;
            if (_map.UseWorkflowStyleRules)
            {
                _map.WorkflowStyleRules = ActiveRules;
            }
        }

        private void loadClassMap()
        {
            // Rules are copied first because loadWorkflows reads _wfStateRules[0] to choose the
            // workflow. The checkbox comes last, and its CheckedChanged handler, which runs only
            // if the value changes, enables controls according to the combo selection.
            copyCurrentRules();
            loadWorkflows();
            styleByStateCheckBox.Checked = _map.UseWorkflowStyleRules;
        }

        private void copyCurrentRules()
        {
            // Replaces the working list with Clone() results, so editing it does not touch the
            // map's own rule objects.
            _wfStateRules.Clear();
            foreach (WorkflowStateStyleRule rule in _map.WorkflowStyleRules)
            {
                _wfStateRules.Add(rule.Clone());
            }
        }

        private void loadWorkflows()
        {
            workflowCombo.Items.Clear();
            workflowCombo.ValueMember = "ID";
            workflowCombo.DisplayMember = "Name";
            CyviRelAPI.Workflow defaultItem = null;
            foreach (CyviRelAPI.Workflow wc in
                    Vault.WorkflowOperations.GetWorkflowsForClient(false))
            {
                workflowCombo.Items.Add(wc);

                // Only the first working rule decides which workflow is selected. Setting
                // SelectedItem raises SelectedIndexChanged, which loads the states.
                if (_wfStateRules.Count > 0)
                    if (_wfStateRules[0].Workflow == wc.ID)
                        workflowCombo.SelectedItem = wc;

                // Remembers the class's own workflow, which is used only if no rule matched.
                if (_map.ObjClass != null && wc.ID == _map.ObjClass.Workflow)
                    defaultItem = wc;
            }
            //Select the default workflow if there are no rules
            if (workflowCombo.SelectedItem == null && defaultItem != null)
                workflowCombo.SelectedItem = defaultItem;
        }

        private void loadStates()
        {
            stateListView.Items.Clear();
            if (SelectedWorkflow != null)
            {
                foreach (CyviRelAPI.State state in
                    Vault.WorkflowOperations.GetWorkflowStates(SelectedWorkflow.ID, null))
                {
                    ListViewItem item = new ListViewItem(state.Name);
                    item.Tag = state;
                    stateListView.Items.Add(item);
                }

                // Selecting the first state raises the list's SelectedIndexChanged, which runs
                // loadRule and may create a rule for that state.
                if (stateListView.Items.Count > 0)
                    stateListView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Gets and the StateStyleRule for the state, creates one if needed
        /// </summary>
        /// <param name="s">State to find a rule for.</param>
        /// <returns></returns>
        private WorkflowStateStyleRule getStateRule(CyviRelAPI.State s)
        {
            // A linear search that matches on the State ID alone and takes the first hit.
            WorkflowStateStyleRule r = null;
            foreach (WorkflowStateStyleRule rule in _wfStateRules)
            {
                if (rule.State == s.ID)
                {
                    r = rule;
                    break;
                }
            }
            // When no rule exists, a new one is built with the selected workflow, the state and a
            // clone of the map's style, and it is added to _wfStateRules. ActiveRules drops it
            // later unless an apply flag is set.
            if (r == null)
            {
                r = new WorkflowStateStyleRule();
                // SelectedWorkflow is not null here, because states are listed only after a
                // workflow has been selected.
                r.Workflow = SelectedWorkflow.ID;
                r.State = s.ID;
                r.Style = _map.Style.Clone();
                _wfStateRules.Add(r);
            }
            return r;
        }

        /// <summary>
        /// Load a rule into the GUI
        /// </summary>
        private void loadRule()
        {
            if (SelectedState != null)
            {
                WorkflowStateStyleRule rule = getStateRule(SelectedState);
                // Tag has to be set before the checkboxes, because setting Checked raises their
                // CheckedChanged handlers, which read and write CurrentRule.
                colorsGroup.Tag = rule;

                applyTextCheckBox.Checked = rule.ApplyText;
                applyBorderCheckBox.Checked = rule.ApplyBorder;
                applyFillCheckBox.Checked = rule.ApplyFill;

                // Each button shows the rule's color when that aspect is applied, and the map's
                // default color otherwise.
                TextColorButton.BackColor = rule.ApplyText
                    ? rule.Style.TextColor
                    : _map.TextColor;

                BorderColorButton.BackColor = rule.ApplyBorder
                    ? rule.Style.BorderColor
                    : _map.BorderColor;

                BottomColorButton.BackColor = rule.ApplyFill
                    ? rule.Style.FillColorBottom
                    : _map.BackgroundColorBottom;
            }
        }




        private void styleByState_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling cascades: the combo follows the checkbox, the state list also needs a
            // selected workflow, and the colors pane also needs a selected state.
            workflowCombo.Enabled = styleByStateCheckBox.Checked;
            stateListView.Enabled = workflowCombo.SelectedItem != null && styleByStateCheckBox.Checked;
            colorsGroup.Enabled = stateListView.SelectedItems.Count == 1 && styleByStateCheckBox.Checked;
        }

        private void colorButtonClick(object sender, EventArgs e)
        {
            // One handler serves all three color buttons, so the clicked button comes from sender.
            Button button = (Button)sender;
            colorDialog.Color = button.BackColor;
            colorDialog.ShowDialog();
            button.BackColor = colorDialog.Color;
            // All three buttons are written back, not only the clicked one, but only for aspects
            // the rule applies. Buttons showing map defaults are never stored.
            if (CurrentRule.ApplyText)
                CurrentRule.Style.TextColor = TextColorButton.BackColor;
            if (CurrentRule.ApplyBorder)
                CurrentRule.Style.BorderColor = BorderColorButton.BackColor;
            if (CurrentRule.ApplyFill)
                CurrentRule.Style.FillColorBottom = BottomColorButton.BackColor;
        }

        private void applyTextCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment sets both the rule flag and the button's Enabled from
            // Checked. Turning an aspect off keeps the rule's stored TextColor, so turning it back
            // on shows that color again.
            CurrentRule.ApplyText = TextColorButton.Enabled = applyTextCheckBox.Checked;
            TextColorButton.BackColor = TextColorButton.Enabled
                ? CurrentRule.Style.TextColor
                : _map.TextColor;
        }

        private void applyBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CurrentRule.ApplyBorder = BorderColorButton.Enabled = applyBorderCheckBox.Checked;
            BorderColorButton.BackColor = BorderColorButton.Enabled
                ? CurrentRule.Style.BorderColor
                : _map.BorderColor;
        }

        private void applyFillCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CurrentRule.ApplyFill = BottomColorButton.Enabled = applyFillCheckBox.Checked;
            BottomColorButton.BackColor = BottomColorButton.Enabled
                ? CurrentRule.Style.FillColorBottom
                : _map.BackgroundColorBottom;
        }

        private void workflowCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remembers the pick so that SelectedWorkflow can fall back to it when the combo has
            // no selection.
            workflowCombo.Tag = SelectedWorkflow;
            stateListView.Enabled = SelectedWorkflow != null && styleByStateCheckBox.Checked;
            loadStates();
        }

        private void cancelButtonClick(object sender, EventArgs e)
        {
            // Closes without ApplyRules, so the map keeps its rules.
            Close();
        }

        private void okButtonClick(object sender, EventArgs e)
        {
            // The rules are written before the form closes.
            ApplyRules();
            Close();
        }

        private void stateListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // loadRule does nothing when no state is selected, so colorsGroup.Tag keeps the
            // previously loaded rule.
            colorsGroup.Enabled = (SelectedState != null);
            loadRule();
        }

        private void ConditionalStylesDialog_Shown(object sender, EventArgs e)
        {
            // Loads the pane for the state selected while the dialog was filled, once the form is
            // on screen.
            loadRule();
        }
    }
}
