namespace Jalnodex.MFCalendar
{
    partial class ClassMapEditor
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

        private void InitializeComponent()
        {
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameInput = new System.Windows.Forms.TextBox();
            this.ClassLabel = new System.Windows.Forms.Label();
            this.ClassCombo = new System.Windows.Forms.ComboBox();
            this.MultiDayCheckBox = new System.Windows.Forms.CheckBox();
            this.TimedCheckBox = new System.Windows.Forms.CheckBox();
            this.DefaultDurationCheckBox = new System.Windows.Forms.CheckBox();
            this.DurationInput = new System.Windows.Forms.NumericUpDown();
            this.DefaultPropertiesCheckBox = new System.Windows.Forms.CheckBox();
            this.StartDateLabel = new System.Windows.Forms.Label();
            this.StartDateCombo = new System.Windows.Forms.ComboBox();
            this.StartTimeLabel = new System.Windows.Forms.Label();
            this.StartTimeCombo = new System.Windows.Forms.ComboBox();
            this.EndDateLabel = new System.Windows.Forms.Label();
            this.EndDateCombo = new System.Windows.Forms.ComboBox();
            this.EndTimeLabel = new System.Windows.Forms.Label();
            this.EndTimeCombo = new System.Windows.Forms.ComboBox();
            this.HeaderModeLabel = new System.Windows.Forms.Label();
            this.HeaderModeCombo = new System.Windows.Forms.ComboBox();
            this.HeaderPropertyLabel = new System.Windows.Forms.Label();
            this.HeaderPropertyCombo = new System.Windows.Forms.ComboBox();
            this.HeaderFormatLabel = new System.Windows.Forms.Label();
            this.HeaderFormatInput = new System.Windows.Forms.TextBox();
            this.BodyModeLabel = new System.Windows.Forms.Label();
            this.BodyModeCombo = new System.Windows.Forms.ComboBox();
            this.BodyPropertyLabel = new System.Windows.Forms.Label();
            this.BodyPropertyCombo = new System.Windows.Forms.ComboBox();
            this.BodyFormatLabel = new System.Windows.Forms.Label();
            this.BodyFormatInput = new System.Windows.Forms.TextBox();
            this.TextColorLabel = new System.Windows.Forms.Label();
            this.TextColorButton = new System.Windows.Forms.Button();
            this.BorderColorLabel = new System.Windows.Forms.Label();
            this.BorderColorButton = new System.Windows.Forms.Button();
            this.TopColorLabel = new System.Windows.Forms.Label();
            this.TopColorButton = new System.Windows.Forms.Button();
            this.BottomColorLabel = new System.Windows.Forms.Label();
            this.BottomColorButton = new System.Windows.Forms.Button();
            this.IconsLabel = new System.Windows.Forms.Label();
            this.IconsList = new System.Windows.Forms.CheckedListBox();
            this.CreatableCheckBox = new System.Windows.Forms.CheckBox();
            this.CustomFilterLabel = new System.Windows.Forms.Label();
            this.CustomFilterInput = new System.Windows.Forms.TextBox();
            this.StylesButton = new System.Windows.Forms.Button();
            this.PropertyHelperButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.DurationInput)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(12, 15);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(120, 20);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Name:";
            // 
            // NameInput
            // 
            this.NameInput.Location = new System.Drawing.Point(137, 12);
            this.NameInput.Name = "NameInput";
            this.NameInput.Size = new System.Drawing.Size(210, 21);
            this.NameInput.TabIndex = 1;
            // 
            // ClassLabel
            // 
            this.ClassLabel.Location = new System.Drawing.Point(12, 42);
            this.ClassLabel.Name = "ClassLabel";
            this.ClassLabel.Size = new System.Drawing.Size(120, 20);
            this.ClassLabel.TabIndex = 2;
            this.ClassLabel.Text = "Class:";
            // 
            // ClassCombo
            // 
            this.ClassCombo.Location = new System.Drawing.Point(137, 39);
            this.ClassCombo.Name = "ClassCombo";
            this.ClassCombo.Size = new System.Drawing.Size(210, 21);
            this.ClassCombo.TabIndex = 3;
            this.ClassCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClassCombo.SelectedIndexChanged += new System.EventHandler(this.ClassCombo_SelectedIndexChanged);
            // 
            // MultiDayCheckBox
            // 
            this.MultiDayCheckBox.Location = new System.Drawing.Point(12, 66);
            this.MultiDayCheckBox.Name = "MultiDayCheckBox";
            this.MultiDayCheckBox.Size = new System.Drawing.Size(335, 21);
            this.MultiDayCheckBox.TabIndex = 4;
            this.MultiDayCheckBox.Text = "Can span multiple days";
            this.MultiDayCheckBox.CheckedChanged += new System.EventHandler(this.updateEnabled);
            // 
            // TimedCheckBox
            // 
            this.TimedCheckBox.Location = new System.Drawing.Point(12, 93);
            this.TimedCheckBox.Name = "TimedCheckBox";
            this.TimedCheckBox.Size = new System.Drawing.Size(335, 21);
            this.TimedCheckBox.TabIndex = 5;
            this.TimedCheckBox.Text = "Can be timed";
            this.TimedCheckBox.CheckedChanged += new System.EventHandler(this.updateEnabled);
            // 
            // DefaultDurationCheckBox
            // 
            this.DefaultDurationCheckBox.Location = new System.Drawing.Point(12, 120);
            this.DefaultDurationCheckBox.Name = "DefaultDurationCheckBox";
            this.DefaultDurationCheckBox.Size = new System.Drawing.Size(335, 21);
            this.DefaultDurationCheckBox.TabIndex = 6;
            this.DefaultDurationCheckBox.Text = "Default duration (minutes):";
            this.DefaultDurationCheckBox.CheckedChanged += new System.EventHandler(this.updateEnabled);
            // 
            // DurationInput
            // 
            this.DurationInput.Location = new System.Drawing.Point(12, 147);
            this.DurationInput.Name = "DurationInput";
            this.DurationInput.Size = new System.Drawing.Size(335, 21);
            this.DurationInput.TabIndex = 7;
            this.DurationInput.Maximum = 1440;
            // 
            // DefaultPropertiesCheckBox
            // 
            this.DefaultPropertiesCheckBox.Location = new System.Drawing.Point(12, 174);
            this.DefaultPropertiesCheckBox.Name = "DefaultPropertiesCheckBox";
            this.DefaultPropertiesCheckBox.Size = new System.Drawing.Size(335, 21);
            this.DefaultPropertiesCheckBox.TabIndex = 8;
            this.DefaultPropertiesCheckBox.Text = "Use the calendar's default schedule properties";
            this.DefaultPropertiesCheckBox.CheckedChanged += new System.EventHandler(this.updateEnabled);
            // 
            // StartDateLabel
            // 
            this.StartDateLabel.Location = new System.Drawing.Point(12, 204);
            this.StartDateLabel.Name = "StartDateLabel";
            this.StartDateLabel.Size = new System.Drawing.Size(120, 20);
            this.StartDateLabel.TabIndex = 9;
            this.StartDateLabel.Text = "Start date:";
            // 
            // StartDateCombo
            // 
            this.StartDateCombo.Location = new System.Drawing.Point(137, 201);
            this.StartDateCombo.Name = "StartDateCombo";
            this.StartDateCombo.Size = new System.Drawing.Size(210, 21);
            this.StartDateCombo.TabIndex = 10;
            this.StartDateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(12, 231);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(120, 20);
            this.StartTimeLabel.TabIndex = 11;
            this.StartTimeLabel.Text = "Start time:";
            // 
            // StartTimeCombo
            // 
            this.StartTimeCombo.Location = new System.Drawing.Point(137, 228);
            this.StartTimeCombo.Name = "StartTimeCombo";
            this.StartTimeCombo.Size = new System.Drawing.Size(210, 21);
            this.StartTimeCombo.TabIndex = 12;
            this.StartTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // EndDateLabel
            // 
            this.EndDateLabel.Location = new System.Drawing.Point(12, 258);
            this.EndDateLabel.Name = "EndDateLabel";
            this.EndDateLabel.Size = new System.Drawing.Size(120, 20);
            this.EndDateLabel.TabIndex = 13;
            this.EndDateLabel.Text = "End date:";
            // 
            // EndDateCombo
            // 
            this.EndDateCombo.Location = new System.Drawing.Point(137, 255);
            this.EndDateCombo.Name = "EndDateCombo";
            this.EndDateCombo.Size = new System.Drawing.Size(210, 21);
            this.EndDateCombo.TabIndex = 14;
            this.EndDateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // EndTimeLabel
            // 
            this.EndTimeLabel.Location = new System.Drawing.Point(12, 285);
            this.EndTimeLabel.Name = "EndTimeLabel";
            this.EndTimeLabel.Size = new System.Drawing.Size(120, 20);
            this.EndTimeLabel.TabIndex = 15;
            this.EndTimeLabel.Text = "End time:";
            // 
            // EndTimeCombo
            // 
            this.EndTimeCombo.Location = new System.Drawing.Point(137, 282);
            this.EndTimeCombo.Name = "EndTimeCombo";
            this.EndTimeCombo.Size = new System.Drawing.Size(210, 21);
            this.EndTimeCombo.TabIndex = 16;
            this.EndTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // HeaderModeLabel
            // 
            this.HeaderModeLabel.Location = new System.Drawing.Point(12, 312);
            this.HeaderModeLabel.Name = "HeaderModeLabel";
            this.HeaderModeLabel.Size = new System.Drawing.Size(120, 20);
            this.HeaderModeLabel.TabIndex = 17;
            this.HeaderModeLabel.Text = "Header text:";
            // 
            // HeaderModeCombo
            // 
            this.HeaderModeCombo.Location = new System.Drawing.Point(137, 309);
            this.HeaderModeCombo.Name = "HeaderModeCombo";
            this.HeaderModeCombo.Size = new System.Drawing.Size(210, 21);
            this.HeaderModeCombo.TabIndex = 18;
            this.HeaderModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HeaderModeCombo.SelectedIndexChanged += new System.EventHandler(this.updateEnabled);
            // 
            // HeaderPropertyLabel
            // 
            this.HeaderPropertyLabel.Location = new System.Drawing.Point(12, 339);
            this.HeaderPropertyLabel.Name = "HeaderPropertyLabel";
            this.HeaderPropertyLabel.Size = new System.Drawing.Size(120, 20);
            this.HeaderPropertyLabel.TabIndex = 19;
            this.HeaderPropertyLabel.Text = "Header property:";
            // 
            // HeaderPropertyCombo
            // 
            this.HeaderPropertyCombo.Location = new System.Drawing.Point(137, 336);
            this.HeaderPropertyCombo.Name = "HeaderPropertyCombo";
            this.HeaderPropertyCombo.Size = new System.Drawing.Size(210, 21);
            this.HeaderPropertyCombo.TabIndex = 20;
            this.HeaderPropertyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // HeaderFormatLabel
            // 
            this.HeaderFormatLabel.Location = new System.Drawing.Point(12, 366);
            this.HeaderFormatLabel.Name = "HeaderFormatLabel";
            this.HeaderFormatLabel.Size = new System.Drawing.Size(120, 20);
            this.HeaderFormatLabel.TabIndex = 21;
            this.HeaderFormatLabel.Text = "Header format:";
            // 
            // HeaderFormatInput
            // 
            this.HeaderFormatInput.Location = new System.Drawing.Point(137, 363);
            this.HeaderFormatInput.Name = "HeaderFormatInput";
            this.HeaderFormatInput.Size = new System.Drawing.Size(210, 21);
            this.HeaderFormatInput.TabIndex = 22;
            // 
            // BodyModeLabel
            // 
            this.BodyModeLabel.Location = new System.Drawing.Point(12, 393);
            this.BodyModeLabel.Name = "BodyModeLabel";
            this.BodyModeLabel.Size = new System.Drawing.Size(120, 20);
            this.BodyModeLabel.TabIndex = 23;
            this.BodyModeLabel.Text = "Body text:";
            // 
            // BodyModeCombo
            // 
            this.BodyModeCombo.Location = new System.Drawing.Point(137, 390);
            this.BodyModeCombo.Name = "BodyModeCombo";
            this.BodyModeCombo.Size = new System.Drawing.Size(210, 21);
            this.BodyModeCombo.TabIndex = 24;
            this.BodyModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BodyModeCombo.SelectedIndexChanged += new System.EventHandler(this.updateEnabled);
            // 
            // BodyPropertyLabel
            // 
            this.BodyPropertyLabel.Location = new System.Drawing.Point(12, 420);
            this.BodyPropertyLabel.Name = "BodyPropertyLabel";
            this.BodyPropertyLabel.Size = new System.Drawing.Size(120, 20);
            this.BodyPropertyLabel.TabIndex = 25;
            this.BodyPropertyLabel.Text = "Body property:";
            // 
            // BodyPropertyCombo
            // 
            this.BodyPropertyCombo.Location = new System.Drawing.Point(137, 417);
            this.BodyPropertyCombo.Name = "BodyPropertyCombo";
            this.BodyPropertyCombo.Size = new System.Drawing.Size(210, 21);
            this.BodyPropertyCombo.TabIndex = 26;
            this.BodyPropertyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // BodyFormatLabel
            // 
            this.BodyFormatLabel.Location = new System.Drawing.Point(12, 447);
            this.BodyFormatLabel.Name = "BodyFormatLabel";
            this.BodyFormatLabel.Size = new System.Drawing.Size(120, 20);
            this.BodyFormatLabel.TabIndex = 27;
            this.BodyFormatLabel.Text = "Body format:";
            // 
            // BodyFormatInput
            // 
            this.BodyFormatInput.Location = new System.Drawing.Point(137, 444);
            this.BodyFormatInput.Name = "BodyFormatInput";
            this.BodyFormatInput.Size = new System.Drawing.Size(210, 21);
            this.BodyFormatInput.TabIndex = 28;
            // 
            // TextColorLabel
            // 
            this.TextColorLabel.Location = new System.Drawing.Point(365, 15);
            this.TextColorLabel.Name = "TextColorLabel";
            this.TextColorLabel.Size = new System.Drawing.Size(120, 20);
            this.TextColorLabel.TabIndex = 29;
            this.TextColorLabel.Text = "Text colour:";
            // 
            // TextColorButton
            // 
            this.TextColorButton.Location = new System.Drawing.Point(490, 12);
            this.TextColorButton.Name = "TextColorButton";
            this.TextColorButton.Size = new System.Drawing.Size(210, 21);
            this.TextColorButton.TabIndex = 30;
            this.TextColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // BorderColorLabel
            // 
            this.BorderColorLabel.Location = new System.Drawing.Point(365, 42);
            this.BorderColorLabel.Name = "BorderColorLabel";
            this.BorderColorLabel.Size = new System.Drawing.Size(120, 20);
            this.BorderColorLabel.TabIndex = 31;
            this.BorderColorLabel.Text = "Border colour:";
            // 
            // BorderColorButton
            // 
            this.BorderColorButton.Location = new System.Drawing.Point(490, 39);
            this.BorderColorButton.Name = "BorderColorButton";
            this.BorderColorButton.Size = new System.Drawing.Size(210, 21);
            this.BorderColorButton.TabIndex = 32;
            this.BorderColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // TopColorLabel
            // 
            this.TopColorLabel.Location = new System.Drawing.Point(365, 69);
            this.TopColorLabel.Name = "TopColorLabel";
            this.TopColorLabel.Size = new System.Drawing.Size(120, 20);
            this.TopColorLabel.TabIndex = 33;
            this.TopColorLabel.Text = "Background top:";
            // 
            // TopColorButton
            // 
            this.TopColorButton.Location = new System.Drawing.Point(490, 66);
            this.TopColorButton.Name = "TopColorButton";
            this.TopColorButton.Size = new System.Drawing.Size(210, 21);
            this.TopColorButton.TabIndex = 34;
            this.TopColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // BottomColorLabel
            // 
            this.BottomColorLabel.Location = new System.Drawing.Point(365, 96);
            this.BottomColorLabel.Name = "BottomColorLabel";
            this.BottomColorLabel.Size = new System.Drawing.Size(120, 20);
            this.BottomColorLabel.TabIndex = 35;
            this.BottomColorLabel.Text = "Background bottom:";
            // 
            // BottomColorButton
            // 
            this.BottomColorButton.Location = new System.Drawing.Point(490, 93);
            this.BottomColorButton.Name = "BottomColorButton";
            this.BottomColorButton.Size = new System.Drawing.Size(210, 21);
            this.BottomColorButton.TabIndex = 36;
            this.BottomColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // IconsLabel
            // 
            this.IconsLabel.Location = new System.Drawing.Point(365, 123);
            this.IconsLabel.Name = "IconsLabel";
            this.IconsLabel.Size = new System.Drawing.Size(120, 20);
            this.IconsLabel.TabIndex = 37;
            this.IconsLabel.Text = "Icons:";
            // 
            // IconsList
            // 
            this.IconsList.Location = new System.Drawing.Point(490, 120);
            this.IconsList.Name = "IconsList";
            this.IconsList.Size = new System.Drawing.Size(210, 95);
            this.IconsList.TabIndex = 38;
            this.IconsList.CheckOnClick = true;
            // 
            // CreatableCheckBox
            // 
            this.CreatableCheckBox.Location = new System.Drawing.Point(365, 221);
            this.CreatableCheckBox.Name = "CreatableCheckBox";
            this.CreatableCheckBox.Size = new System.Drawing.Size(335, 21);
            this.CreatableCheckBox.TabIndex = 39;
            this.CreatableCheckBox.Text = "Creatable (shown in the New menu)";
            // 
            // CustomFilterLabel
            // 
            this.CustomFilterLabel.Location = new System.Drawing.Point(365, 251);
            this.CustomFilterLabel.Name = "CustomFilterLabel";
            this.CustomFilterLabel.Size = new System.Drawing.Size(120, 20);
            this.CustomFilterLabel.TabIndex = 40;
            this.CustomFilterLabel.Text = "Custom filter:";
            // 
            // CustomFilterInput
            // 
            this.CustomFilterInput.AcceptsReturn = true;
            this.CustomFilterInput.Location = new System.Drawing.Point(490, 248);
            this.CustomFilterInput.Name = "CustomFilterInput";
            this.CustomFilterInput.Size = new System.Drawing.Size(210, 110);
            this.CustomFilterInput.TabIndex = 41;
            this.CustomFilterInput.Multiline = true;
            this.CustomFilterInput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // StylesButton
            // 
            this.StylesButton.Location = new System.Drawing.Point(365, 364);
            this.StylesButton.Name = "StylesButton";
            this.StylesButton.Size = new System.Drawing.Size(335, 23);
            this.StylesButton.TabIndex = 42;
            this.StylesButton.Text = "Conditional Styles...";
            this.StylesButton.Click += new System.EventHandler(this.stylesButtonClick);
            // 
            // PropertyHelperButton
            // 
            this.PropertyHelperButton.Location = new System.Drawing.Point(365, 391);
            this.PropertyHelperButton.Name = "PropertyHelperButton";
            this.PropertyHelperButton.Size = new System.Drawing.Size(335, 23);
            this.PropertyHelperButton.TabIndex = 43;
            this.PropertyHelperButton.Text = "Property IDs...";
            this.PropertyHelperButton.Click += new System.EventHandler(this.propertyHelperButtonClick);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(529, 470);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 44;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(610, 470);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 45;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(691, 470);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 46;
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButtonClick);
            // 
            // ClassMapEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(780, 505);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameInput);
            this.Controls.Add(this.ClassLabel);
            this.Controls.Add(this.ClassCombo);
            this.Controls.Add(this.MultiDayCheckBox);
            this.Controls.Add(this.TimedCheckBox);
            this.Controls.Add(this.DefaultDurationCheckBox);
            this.Controls.Add(this.DurationInput);
            this.Controls.Add(this.DefaultPropertiesCheckBox);
            this.Controls.Add(this.StartDateLabel);
            this.Controls.Add(this.StartDateCombo);
            this.Controls.Add(this.StartTimeLabel);
            this.Controls.Add(this.StartTimeCombo);
            this.Controls.Add(this.EndDateLabel);
            this.Controls.Add(this.EndDateCombo);
            this.Controls.Add(this.EndTimeLabel);
            this.Controls.Add(this.EndTimeCombo);
            this.Controls.Add(this.HeaderModeLabel);
            this.Controls.Add(this.HeaderModeCombo);
            this.Controls.Add(this.HeaderPropertyLabel);
            this.Controls.Add(this.HeaderPropertyCombo);
            this.Controls.Add(this.HeaderFormatLabel);
            this.Controls.Add(this.HeaderFormatInput);
            this.Controls.Add(this.BodyModeLabel);
            this.Controls.Add(this.BodyModeCombo);
            this.Controls.Add(this.BodyPropertyLabel);
            this.Controls.Add(this.BodyPropertyCombo);
            this.Controls.Add(this.BodyFormatLabel);
            this.Controls.Add(this.BodyFormatInput);
            this.Controls.Add(this.TextColorLabel);
            this.Controls.Add(this.TextColorButton);
            this.Controls.Add(this.BorderColorLabel);
            this.Controls.Add(this.BorderColorButton);
            this.Controls.Add(this.TopColorLabel);
            this.Controls.Add(this.TopColorButton);
            this.Controls.Add(this.BottomColorLabel);
            this.Controls.Add(this.BottomColorButton);
            this.Controls.Add(this.IconsLabel);
            this.Controls.Add(this.IconsList);
            this.Controls.Add(this.CreatableCheckBox);
            this.Controls.Add(this.CustomFilterLabel);
            this.Controls.Add(this.CustomFilterInput);
            this.Controls.Add(this.StylesButton);
            this.Controls.Add(this.PropertyHelperButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassMapEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Class Map Settings";
            ((System.ComponentModel.ISupportInitialize)(this.DurationInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameInput;
        private System.Windows.Forms.Label ClassLabel;
        private System.Windows.Forms.ComboBox ClassCombo;
        private System.Windows.Forms.CheckBox MultiDayCheckBox;
        private System.Windows.Forms.CheckBox TimedCheckBox;
        private System.Windows.Forms.CheckBox DefaultDurationCheckBox;
        private System.Windows.Forms.NumericUpDown DurationInput;
        private System.Windows.Forms.CheckBox DefaultPropertiesCheckBox;
        private System.Windows.Forms.Label StartDateLabel;
        private System.Windows.Forms.ComboBox StartDateCombo;
        private System.Windows.Forms.Label StartTimeLabel;
        private System.Windows.Forms.ComboBox StartTimeCombo;
        private System.Windows.Forms.Label EndDateLabel;
        private System.Windows.Forms.ComboBox EndDateCombo;
        private System.Windows.Forms.Label EndTimeLabel;
        private System.Windows.Forms.ComboBox EndTimeCombo;
        private System.Windows.Forms.Label HeaderModeLabel;
        private System.Windows.Forms.ComboBox HeaderModeCombo;
        private System.Windows.Forms.Label HeaderPropertyLabel;
        private System.Windows.Forms.ComboBox HeaderPropertyCombo;
        private System.Windows.Forms.Label HeaderFormatLabel;
        private System.Windows.Forms.TextBox HeaderFormatInput;
        private System.Windows.Forms.Label BodyModeLabel;
        private System.Windows.Forms.ComboBox BodyModeCombo;
        private System.Windows.Forms.Label BodyPropertyLabel;
        private System.Windows.Forms.ComboBox BodyPropertyCombo;
        private System.Windows.Forms.Label BodyFormatLabel;
        private System.Windows.Forms.TextBox BodyFormatInput;
        private System.Windows.Forms.Label TextColorLabel;
        private System.Windows.Forms.Button TextColorButton;
        private System.Windows.Forms.Label BorderColorLabel;
        private System.Windows.Forms.Button BorderColorButton;
        private System.Windows.Forms.Label TopColorLabel;
        private System.Windows.Forms.Button TopColorButton;
        private System.Windows.Forms.Label BottomColorLabel;
        private System.Windows.Forms.Button BottomColorButton;
        private System.Windows.Forms.Label IconsLabel;
        private System.Windows.Forms.CheckedListBox IconsList;
        private System.Windows.Forms.CheckBox CreatableCheckBox;
        private System.Windows.Forms.Label CustomFilterLabel;
        private System.Windows.Forms.TextBox CustomFilterInput;
        private System.Windows.Forms.Button StylesButton;
        private System.Windows.Forms.Button PropertyHelperButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
