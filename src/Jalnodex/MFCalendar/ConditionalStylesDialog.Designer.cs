namespace Jalnodex.MFCalendar
{
    partial class ConditionalStylesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.workflowCombo = new System.Windows.Forms.ComboBox();
            this.workflowLabel = new System.Windows.Forms.Label();
            this.stateListView = new System.Windows.Forms.ListView();
            this.stateHeader = new System.Windows.Forms.ColumnHeader();
            this.colorsGroup = new System.Windows.Forms.GroupBox();
            this.applyFillCheckBox = new System.Windows.Forms.CheckBox();
            this.applyBorderCheckBox = new System.Windows.Forms.CheckBox();
            this.applyTextCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TextColorButton = new System.Windows.Forms.Button();
            this.BottomColorButton = new System.Windows.Forms.Button();
            this.BorderColorLabel = new System.Windows.Forms.Label();
            this.BorderColorButton = new System.Windows.Forms.Button();
            this.ForeColorLabel = new System.Windows.Forms.Label();
            this.styleByStateCheckBox = new System.Windows.Forms.CheckBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.workflowTab = new System.Windows.Forms.TabPage();
            this.colorsGroup.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.workflowTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // workflowCombo
            // 
            this.workflowCombo.FormattingEnabled = true;
            this.workflowCombo.Location = new System.Drawing.Point(77, 63);
            this.workflowCombo.Name = "workflowCombo";
            this.workflowCombo.Size = new System.Drawing.Size(244, 21);
            this.workflowCombo.TabIndex = 0;
            this.workflowCombo.SelectedIndexChanged += new System.EventHandler(this.workflowCombo_SelectedIndexChanged);
            // 
            // workflowLabel
            // 
            this.workflowLabel.AutoSize = true;
            this.workflowLabel.Location = new System.Drawing.Point(16, 66);
            this.workflowLabel.Name = "workflowLabel";
            this.workflowLabel.Size = new System.Drawing.Size(55, 13);
            this.workflowLabel.TabIndex = 1;
            this.workflowLabel.Text = "Workflow:";
            // 
            // stateListView
            // 
            this.stateListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.stateHeader});
            this.stateListView.Enabled = false;
            this.stateListView.FullRowSelect = true;
            this.stateListView.HideSelection = false;
            this.stateListView.Location = new System.Drawing.Point(19, 101);
            this.stateListView.MultiSelect = false;
            this.stateListView.Name = "stateListView";
            this.stateListView.Size = new System.Drawing.Size(302, 117);
            this.stateListView.TabIndex = 2;
            this.stateListView.UseCompatibleStateImageBehavior = false;
            this.stateListView.View = System.Windows.Forms.View.Details;
            this.stateListView.SelectedIndexChanged += new System.EventHandler(this.stateListView_SelectedIndexChanged);
            // 
            // stateHeader
            // 
            this.stateHeader.Text = "State";
            this.stateHeader.Width = 240;
            // 
            // colorsGroup
            // 
            this.colorsGroup.Controls.Add(this.applyFillCheckBox);
            this.colorsGroup.Controls.Add(this.applyBorderCheckBox);
            this.colorsGroup.Controls.Add(this.applyTextCheckBox);
            this.colorsGroup.Controls.Add(this.label2);
            this.colorsGroup.Controls.Add(this.TextColorButton);
            this.colorsGroup.Controls.Add(this.BottomColorButton);
            this.colorsGroup.Controls.Add(this.BorderColorLabel);
            this.colorsGroup.Controls.Add(this.BorderColorButton);
            this.colorsGroup.Controls.Add(this.ForeColorLabel);
            this.colorsGroup.Enabled = false;
            this.colorsGroup.Location = new System.Drawing.Point(340, 101);
            this.colorsGroup.Name = "colorsGroup";
            this.colorsGroup.Size = new System.Drawing.Size(205, 117);
            this.colorsGroup.TabIndex = 3;
            this.colorsGroup.TabStop = false;
            this.colorsGroup.Text = "Custom State Colors";
            // 
            // applyFillCheckBox
            // 
            this.applyFillCheckBox.AutoSize = true;
            this.applyFillCheckBox.Location = new System.Drawing.Point(124, 81);
            this.applyFillCheckBox.Name = "applyFillCheckBox";
            this.applyFillCheckBox.Size = new System.Drawing.Size(15, 14);
            this.applyFillCheckBox.TabIndex = 16;
            this.applyFillCheckBox.UseVisualStyleBackColor = true;
            this.applyFillCheckBox.CheckedChanged += new System.EventHandler(this.applyFillCheckBox_CheckedChanged);
            // 
            // applyBorderCheckBox
            // 
            this.applyBorderCheckBox.AutoSize = true;
            this.applyBorderCheckBox.Location = new System.Drawing.Point(124, 57);
            this.applyBorderCheckBox.Name = "applyBorderCheckBox";
            this.applyBorderCheckBox.Size = new System.Drawing.Size(15, 14);
            this.applyBorderCheckBox.TabIndex = 15;
            this.applyBorderCheckBox.UseVisualStyleBackColor = true;
            this.applyBorderCheckBox.CheckedChanged += new System.EventHandler(this.applyBorderCheckBox_CheckedChanged);
            // 
            // applyTextCheckBox
            // 
            this.applyTextCheckBox.AutoSize = true;
            this.applyTextCheckBox.Location = new System.Drawing.Point(124, 33);
            this.applyTextCheckBox.Name = "applyTextCheckBox";
            this.applyTextCheckBox.Size = new System.Drawing.Size(15, 14);
            this.applyTextCheckBox.TabIndex = 14;
            this.applyTextCheckBox.UseVisualStyleBackColor = true;
            this.applyTextCheckBox.CheckedChanged += new System.EventHandler(this.applyTextCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Fill:";
            // 
            // TextColorButton
            // 
            this.TextColorButton.BackColor = System.Drawing.Color.Transparent;
            this.TextColorButton.Enabled = false;
            this.TextColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TextColorButton.Location = new System.Drawing.Point(145, 30);
            this.TextColorButton.Name = "TextColorButton";
            this.TextColorButton.Size = new System.Drawing.Size(31, 18);
            this.TextColorButton.TabIndex = 9;
            this.TextColorButton.UseVisualStyleBackColor = false;
            this.TextColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // BottomColorButton
            // 
            this.BottomColorButton.BackColor = System.Drawing.Color.Transparent;
            this.BottomColorButton.Enabled = false;
            this.BottomColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BottomColorButton.Location = new System.Drawing.Point(145, 78);
            this.BottomColorButton.Name = "BottomColorButton";
            this.BottomColorButton.Size = new System.Drawing.Size(31, 18);
            this.BottomColorButton.TabIndex = 12;
            this.BottomColorButton.UseVisualStyleBackColor = false;
            this.BottomColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // BorderColorLabel
            // 
            this.BorderColorLabel.AutoSize = true;
            this.BorderColorLabel.Location = new System.Drawing.Point(24, 57);
            this.BorderColorLabel.Name = "BorderColorLabel";
            this.BorderColorLabel.Size = new System.Drawing.Size(41, 13);
            this.BorderColorLabel.TabIndex = 11;
            this.BorderColorLabel.Text = "Border:";
            // 
            // BorderColorButton
            // 
            this.BorderColorButton.BackColor = System.Drawing.Color.Transparent;
            this.BorderColorButton.Enabled = false;
            this.BorderColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BorderColorButton.Location = new System.Drawing.Point(145, 54);
            this.BorderColorButton.Name = "BorderColorButton";
            this.BorderColorButton.Size = new System.Drawing.Size(31, 18);
            this.BorderColorButton.TabIndex = 10;
            this.BorderColorButton.UseVisualStyleBackColor = false;
            this.BorderColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // ForeColorLabel
            // 
            this.ForeColorLabel.AutoSize = true;
            this.ForeColorLabel.Location = new System.Drawing.Point(24, 33);
            this.ForeColorLabel.Name = "ForeColorLabel";
            this.ForeColorLabel.Size = new System.Drawing.Size(31, 13);
            this.ForeColorLabel.TabIndex = 8;
            this.ForeColorLabel.Text = "Text:";
            // 
            // styleByStateCheckBox
            // 
            this.styleByStateCheckBox.AutoSize = true;
            this.styleByStateCheckBox.Checked = true;
            this.styleByStateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.styleByStateCheckBox.Location = new System.Drawing.Point(19, 20);
            this.styleByStateCheckBox.Name = "styleByStateCheckBox";
            this.styleByStateCheckBox.Size = new System.Drawing.Size(194, 17);
            this.styleByStateCheckBox.TabIndex = 4;
            this.styleByStateCheckBox.Text = "Style items based on workflow state";
            this.styleByStateCheckBox.UseVisualStyleBackColor = true;
            this.styleByStateCheckBox.CheckedChanged += new System.EventHandler(this.styleByState_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(427, 278);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(506, 278);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.workflowTab);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(571, 260);
            this.tabControl1.TabIndex = 8;
            // 
            // workflowTab
            // 
            this.workflowTab.Controls.Add(this.styleByStateCheckBox);
            this.workflowTab.Controls.Add(this.workflowCombo);
            this.workflowTab.Controls.Add(this.workflowLabel);
            this.workflowTab.Controls.Add(this.stateListView);
            this.workflowTab.Controls.Add(this.colorsGroup);
            this.workflowTab.Location = new System.Drawing.Point(4, 22);
            this.workflowTab.Name = "workflowTab";
            this.workflowTab.Padding = new System.Windows.Forms.Padding(3);
            this.workflowTab.Size = new System.Drawing.Size(563, 234);
            this.workflowTab.TabIndex = 0;
            this.workflowTab.Text = "By Workflow State";
            this.workflowTab.UseVisualStyleBackColor = true;
            // 
            // ConditionalStylesDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(595, 307);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConditionalStylesDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditional Styles...";
            this.Shown += new System.EventHandler(this.ConditionalStylesDialog_Shown);
            this.colorsGroup.ResumeLayout(false);
            this.colorsGroup.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.workflowTab.ResumeLayout(false);
            this.workflowTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox workflowCombo;
        private System.Windows.Forms.Label workflowLabel;
        private System.Windows.Forms.ListView stateListView;
        private System.Windows.Forms.GroupBox colorsGroup;
        private System.Windows.Forms.Button BottomColorButton;
        private System.Windows.Forms.Button TextColorButton;
        private System.Windows.Forms.Button BorderColorButton;
        private System.Windows.Forms.CheckBox styleByStateCheckBox;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage workflowTab;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label BorderColorLabel;
        private System.Windows.Forms.Label ForeColorLabel;
        private System.Windows.Forms.CheckBox applyFillCheckBox;
        private System.Windows.Forms.CheckBox applyBorderCheckBox;
        private System.Windows.Forms.CheckBox applyTextCheckBox;
        private System.Windows.Forms.ColumnHeader stateHeader;
    }
}
