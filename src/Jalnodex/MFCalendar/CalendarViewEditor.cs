/*
 * Dialog that edits a calendar view's name and whether the view is common to all users. Setting
 * View fills the controls and marks the view as being edited; the common checkbox is enabled only
 * for sessions that may manage common views. OK and Apply write the values back in one
 * BeginInit/EndInit batch, and OK and Cancel then close the dialog. OnFormClosed clears edit mode
 * however the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
    public class CalendarViewEditor : System.Windows.Forms.Form
    {
        private CalendarView _view;

        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameInput;
        private System.Windows.Forms.CheckBox CommonCheckbox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.TabPage GeneralTab;
        private System.Windows.Forms.TabControl tabControl1;
        private System.ComponentModel.IContainer components = null;

        public CalendarViewEditor(CalendarView view)
        {
            InitializeComponent();
            
            View = view;
        }

        public CalendarView View
        {
            get {return _view;}
            set { _view = value; loadView(); }
        }

        private void loadView()
        {
            // InEditMode stays set while the dialog is open. Closing the dialog in any way clears
            // it; Apply does not.
            _view.InEditMode = true;
            NameInput.Text = _view.Name;
            CommonCheckbox.Checked = _view.Common;
            CommonCheckbox.Enabled = _view.CanManageCommonViews;
        }

        private void saveView()
        {
            // The batch ends with a single "All" notification from the view, which also leaves the
            // view marked as changed.
            _view.BeginInit();
            _view.Name = NameInput.Text;
            _view.Common = CommonCheckbox.Checked;
            _view.EndInit();
        }

        void OkButtonClick(object sender, EventArgs e)
        {
            saveView();
            _view.InEditMode = false;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only edit mode is cleared. Values already written by Apply stay on the view.
        /// </summary>
        void CancelButton1Click(object sender, EventArgs e)
        {
            _view.InEditMode = false;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        void ApplyButtonClick(object sender, EventArgs e)
        {
            saveView();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Also covers closing from the title bar, which runs none of the button handlers.
            _view.InEditMode = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarViewEditor));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.GeneralTab = new System.Windows.Forms.TabPage();
            this.CommonCheckbox = new System.Windows.Forms.CheckBox();
            this.NameInput = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.GeneralTab);
            this.tabControl1.Location = new System.Drawing.Point(5, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(375, 425);
            this.tabControl1.TabIndex = 1;
            // 
            // GeneralTab
            // 
            this.GeneralTab.Controls.Add(this.CommonCheckbox);
            this.GeneralTab.Controls.Add(this.NameInput);
            this.GeneralTab.Controls.Add(this.NameLabel);
            this.GeneralTab.Location = new System.Drawing.Point(4, 22);
            this.GeneralTab.Name = "GeneralTab";
            this.GeneralTab.Padding = new System.Windows.Forms.Padding(3);
            this.GeneralTab.Size = new System.Drawing.Size(367, 399);
            this.GeneralTab.TabIndex = 0;
            this.GeneralTab.Text = "General";
            this.GeneralTab.UseVisualStyleBackColor = true;
            // 
            // CommonCheckbox
            // 
            this.CommonCheckbox.Location = new System.Drawing.Point(16, 42);
            this.CommonCheckbox.Name = "CommonCheckbox";
            this.CommonCheckbox.Size = new System.Drawing.Size(158, 24);
            this.CommonCheckbox.TabIndex = 2;
            this.CommonCheckbox.Text = "Common to all users";
            this.CommonCheckbox.UseVisualStyleBackColor = true;
            // 
            // NameInput
            // 
            this.NameInput.Location = new System.Drawing.Point(108, 13);
            this.NameInput.Name = "NameInput";
            this.NameInput.Size = new System.Drawing.Size(250, 20);
            this.NameInput.TabIndex = 1;
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(16, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(86, 23);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Name:";
            // 
            // ApplyButton
            // 
            this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyButton.Location = new System.Drawing.Point(301, 433);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.ApplyButton.TabIndex = 10;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(139, 433);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(220, 433);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton1Click);
            // 
            // CalendarViewEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 462);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalendarViewEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Calendar View...";
            this.tabControl1.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
