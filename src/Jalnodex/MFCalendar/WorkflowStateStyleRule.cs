/*
 * Colours a calendar item when the lookup ids of its built-in workflow and state properties equal
 * the configured Workflow and State numbers. The properties are plain fields and raise no change
 * events. ApplyStyle finds both properties in the item's property list, compares their ids, and
 * writes only the switched-on colours from Style. Clone copies every setting, passing the style
 * through its own Clone.
 */
using System;

using CyviRel.VAF.Common;
using CyviRelAPI;


namespace Jalnodex.MFCalendar
{
    public class WorkflowStateStyleRule
    {
        private CalendarItemStyle _style = null;
        /// <summary>
        /// Both ids default to 0 and are compared directly with the items' lookup ids.
        /// </summary>
        private int _workflow = 0;
        private int _state = 0;
        
        public int Workflow
        {
            get { return _workflow; }
            set { _workflow = value; }
        }
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        public CalendarItemStyle Style
        {
            // May be null; ApplyStyle reads it without checking.
            get { return _style; }
            set { _style = value; }
        }

        private bool _text = false;
        public bool ApplyText
        {
            get { return _text; }
            set { _text = value; }
        }

        private bool _border = false;
        public bool ApplyBorder
        {
            get { return _border; }
            set { _border = value; }
        }

        private bool _fill = false;
        public bool ApplyFill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        /// <summary>
        /// Items lacking the workflow or state property are skipped without change.
        /// </summary>
        public void ApplyStyle(MFCalendarItem item)
        {
            // IndexOf looks up the property definition id and returns -1 when the item lacks that
            // property.
            int workflowIndex = item.Properties.IndexOf((int)MFBuiltInPropertyDef.MFBuiltInPropertyDefWorkflow);
            int stateIndex = item.Properties.IndexOf((int)MFBuiltInPropertyDef.MFBuiltInPropertyDefState);

            if (workflowIndex != -1 && stateIndex != -1)
            {
                int wfid = item.Properties[workflowIndex].Value.GetLookupID();
                int sid = item.Properties[stateIndex].Value.GetLookupID();
                // Both ids must match. For example, Workflow 3 and State 7 leave an item at
                // workflow 3, state 8 unchanged.
                if (wfid == this.Workflow && sid == this.State)
                {
                    if (ApplyText) item.ForeColor = Style.TextColor;
                    if (ApplyBorder) item.BorderColor = Style.BorderColor;
                    if (ApplyFill) item.BackgroundColor = Style.FillColorBottom;
                }
            }
        }

        public WorkflowStateStyleRule Clone()
        {
            WorkflowStateStyleRule rule = new WorkflowStateStyleRule();
            
            // Style is passed through its own Clone instead of being shared by reference, and a
            // null style stays null.
            rule.Style = this._style == null ? null : this._style.Clone();
            rule.Workflow = this._workflow;
            rule.State = this._state;
            rule.ApplyText = this._text;
            rule.ApplyBorder = this._border;
            rule.ApplyFill = this._fill;

            return rule;
        }
    }
}
