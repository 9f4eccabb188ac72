namespace Jalnodex.MFCalendar
{
    partial class OptionsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.behaviorTab = new System.Windows.Forms.TabPage();
            this.advanceCombo = new System.Windows.Forms.ComboBox();
            this.advanceBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.refreshIntervalNumeric = new System.Windows.Forms.NumericUpDown();
            this.refreshBox = new System.Windows.Forms.CheckBox();
            this.optionsTabs = new System.Windows.Forms.TabControl();
            this.customTab = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.timeScaleCombo = new System.Windows.Forms.ComboBox();
            this.timeScaleLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.localeCombo = new System.Windows.Forms.ComboBox();
            this.localeLabel = new System.Windows.Forms.Label();
            this.firstWeekDayCombo = new System.Windows.Forms.ComboBox();
            this.weekStartLabel = new System.Windows.Forms.Label();
            this.behaviorTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refreshIntervalNumeric)).BeginInit();
            this.optionsTabs.SuspendLayout();
            this.customTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // behaviorTab
            // 
            this.behaviorTab.Controls.Add(this.advanceCombo);
            this.behaviorTab.Controls.Add(this.advanceBox);
            this.behaviorTab.Controls.Add(this.label1);
            this.behaviorTab.Controls.Add(this.refreshIntervalNumeric);
            this.behaviorTab.Controls.Add(this.refreshBox);
            this.behaviorTab.Location = new System.Drawing.Point(4, 22);
            this.behaviorTab.Name = "behaviorTab";
            this.behaviorTab.Padding = new System.Windows.Forms.Padding(3);
            this.behaviorTab.Size = new System.Drawing.Size(401, 176);
            this.behaviorTab.TabIndex = 0;
            this.behaviorTab.Text = "Behavior";
            this.behaviorTab.UseVisualStyleBackColor = true;
            // 
            // advanceCombo
            // 
            this.advanceCombo.Enabled = false;
            this.advanceCombo.FormattingEnabled = true;
            this.advanceCombo.Items.AddRange(new object[] {
            "Day",
            "Week"});
            this.advanceCombo.Location = new System.Drawing.Point(194, 55);
            this.advanceCombo.Name = "advanceCombo";
            this.advanceCombo.Size = new System.Drawing.Size(79, 21);
            this.advanceCombo.TabIndex = 4;
            this.advanceCombo.Text = "Day";
            // 
            // advanceBox
            // 
            this.advanceBox.AutoSize = true;
            this.advanceBox.Location = new System.Drawing.Point(28, 57);
            this.advanceBox.Name = "advanceBox";
            this.advanceBox.Size = new System.Drawing.Size(169, 17);
            this.advanceBox.TabIndex = 3;
            this.advanceBox.Text = "Auto-advance calendar every ";
            this.advanceBox.UseVisualStyleBackColor = true;
            this.advanceBox.CheckedChanged += new System.EventHandler(this.advanceBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(239, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "seconds.";
            // 
            // refreshIntervalNumeric
            // 
            this.refreshIntervalNumeric.Location = new System.Drawing.Point(184, 21);
            this.refreshIntervalNumeric.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.refreshIntervalNumeric.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.refreshIntervalNumeric.Name = "refreshIntervalNumeric";
            this.refreshIntervalNumeric.Size = new System.Drawing.Size(51, 20);
            this.refreshIntervalNumeric.TabIndex = 1;
            this.refreshIntervalNumeric.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // refreshBox
            // 
            this.refreshBox.AutoSize = true;
            this.refreshBox.Checked = true;
            this.refreshBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.refreshBox.Location = new System.Drawing.Point(28, 22);
            this.refreshBox.Name = "refreshBox";
            this.refreshBox.Size = new System.Drawing.Size(156, 17);
            this.refreshBox.TabIndex = 0;
            this.refreshBox.Text = "Auto-refresh contents every";
            this.refreshBox.UseVisualStyleBackColor = true;
            this.refreshBox.CheckedChanged += new System.EventHandler(this.refreshBox_CheckedChanged);
            // 
            // optionsTabs
            // 
            this.optionsTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabs.Controls.Add(this.customTab);
            this.optionsTabs.Controls.Add(this.behaviorTab);
            this.optionsTabs.Location = new System.Drawing.Point(6, 6);
            this.optionsTabs.Name = "optionsTabs";
            this.optionsTabs.SelectedIndex = 0;
            this.optionsTabs.Size = new System.Drawing.Size(409, 202);
            this.optionsTabs.TabIndex = 1;
            // 
            // customTab
            // 
            this.customTab.Controls.Add(this.firstWeekDayCombo);
            this.customTab.Controls.Add(this.weekStartLabel);
            this.customTab.Controls.Add(this.localeCombo);
            this.customTab.Controls.Add(this.localeLabel);
            this.customTab.Controls.Add(this.label2);
            this.customTab.Controls.Add(this.timeScaleCombo);
            this.customTab.Controls.Add(this.timeScaleLabel);
            this.customTab.Location = new System.Drawing.Point(4, 22);
            this.customTab.Name = "customTab";
            this.customTab.Padding = new System.Windows.Forms.Padding(3);
            this.customTab.Size = new System.Drawing.Size(401, 176);
            this.customTab.TabIndex = 2;
            this.customTab.Text = "Customization";
            this.customTab.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(248, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "minutes";
            // 
            // timeScaleCombo
            // 
            this.timeScaleCombo.FormattingEnabled = true;
            this.timeScaleCombo.Items.AddRange(new object[] {
            "Sunday,",
            "Monday,",
            "Tuesday,",
            "Wednesday,",
            "Thursday,",
            "Friday,",
            "Saturday"});
            this.timeScaleCombo.Location = new System.Drawing.Point(159, 26);
            this.timeScaleCombo.Name = "timeScaleCombo";
            this.timeScaleCombo.Size = new System.Drawing.Size(83, 21);
            this.timeScaleCombo.TabIndex = 4;
            // 
            // timeScaleLabel
            // 
            this.timeScaleLabel.AutoSize = true;
            this.timeScaleLabel.Location = new System.Drawing.Point(21, 29);
            this.timeScaleLabel.Name = "timeScaleLabel";
            this.timeScaleLabel.Size = new System.Drawing.Size(101, 13);
            this.timeScaleLabel.TabIndex = 3;
            this.timeScaleLabel.Text = "Time Scale Interval:";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(255, 212);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(336, 212);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // localeCombo
            // 
            this.localeCombo.FormattingEnabled = true;
            this.localeCombo.Location = new System.Drawing.Point(159, 74);
            this.localeCombo.Name = "localeCombo";
            this.localeCombo.Size = new System.Drawing.Size(221, 21);
            this.localeCombo.TabIndex = 7;
            // 
            // localeLabel
            // 
            this.localeLabel.AutoSize = true;
            this.localeLabel.Location = new System.Drawing.Point(21, 77);
            this.localeLabel.Name = "localeLabel";
            this.localeLabel.Size = new System.Drawing.Size(87, 13);
            this.localeLabel.TabIndex = 6;
            this.localeLabel.Text = "Region / Locale:";
            // 
            // firstWeekDayCombo
            // 
            this.firstWeekDayCombo.FormattingEnabled = true;
            this.firstWeekDayCombo.Items.AddRange(new object[] {
            "Sunday,",
            "Monday,",
            "Tuesday,",
            "Wednesday,",
            "Thursday,",
            "Friday,",
            "Saturday"});
            this.firstWeekDayCombo.Location = new System.Drawing.Point(159, 120);
            this.firstWeekDayCombo.Name = "firstWeekDayCombo";
            this.firstWeekDayCombo.Size = new System.Drawing.Size(221, 21);
            this.firstWeekDayCombo.TabIndex = 9;
            this.firstWeekDayCombo.Visible = false;
            // 
            // weekStartLabel
            // 
            this.weekStartLabel.AutoSize = true;
            this.weekStartLabel.Location = new System.Drawing.Point(21, 123);
            this.weekStartLabel.Name = "weekStartLabel";
            this.weekStartLabel.Size = new System.Drawing.Size(82, 13);
            this.weekStartLabel.TabIndex = 8;
            this.weekStartLabel.Text = "Week starts on:";
            this.weekStartLabel.Visible = false;
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(419, 244);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.optionsTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.behaviorTab.ResumeLayout(false);
            this.behaviorTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refreshIntervalNumeric)).EndInit();
            this.optionsTabs.ResumeLayout(false);
            this.customTab.ResumeLayout(false);
            this.customTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage behaviorTab;
        private System.Windows.Forms.ComboBox advanceCombo;
        private System.Windows.Forms.CheckBox advanceBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown refreshIntervalNumeric;
        private System.Windows.Forms.CheckBox refreshBox;
        private System.Windows.Forms.TabControl optionsTabs;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabPage customTab;
        private System.Windows.Forms.ComboBox timeScaleCombo;
        private System.Windows.Forms.Label timeScaleLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox localeCombo;
        private System.Windows.Forms.Label localeLabel;
        private System.Windows.Forms.ComboBox firstWeekDayCombo;
        private System.Windows.Forms.Label weekStartLabel;
    }
}
