namespace Jalnodex.MFCalendar
{
    partial class CalendarItemStyleRuleDialog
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
            this.textCheckBox = new System.Windows.Forms.CheckBox();
            this.textColorButton = new System.Windows.Forms.Button();
            this.customColorsGroup = new System.Windows.Forms.GroupBox();
            this.fillLabel = new System.Windows.Forms.Label();
            this.borderLabel = new System.Windows.Forms.Label();
            this.textLabel = new System.Windows.Forms.Label();
            this.fillCheckBox = new System.Windows.Forms.CheckBox();
            this.fillColorButton = new System.Windows.Forms.Button();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.borderColorButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.customColorsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // textCheckBox
            // 
            this.textCheckBox.AutoSize = true;
            this.textCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.textCheckBox.Location = new System.Drawing.Point(162, 35);
            this.textCheckBox.Name = "textCheckBox";
            this.textCheckBox.Size = new System.Drawing.Size(15, 14);
            this.textCheckBox.TabIndex = 0;
            this.textCheckBox.UseVisualStyleBackColor = true;
            this.textCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // textColorButton
            // 
            this.textColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textColorButton.Location = new System.Drawing.Point(183, 30);
            this.textColorButton.Name = "textColorButton";
            this.textColorButton.Size = new System.Drawing.Size(39, 23);
            this.textColorButton.TabIndex = 1;
            this.textColorButton.UseVisualStyleBackColor = true;
            this.textColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // customColorsGroup
            // 
            this.customColorsGroup.Controls.Add(this.fillLabel);
            this.customColorsGroup.Controls.Add(this.borderLabel);
            this.customColorsGroup.Controls.Add(this.textLabel);
            this.customColorsGroup.Controls.Add(this.fillCheckBox);
            this.customColorsGroup.Controls.Add(this.fillColorButton);
            this.customColorsGroup.Controls.Add(this.borderCheckBox);
            this.customColorsGroup.Controls.Add(this.borderColorButton);
            this.customColorsGroup.Controls.Add(this.textCheckBox);
            this.customColorsGroup.Controls.Add(this.textColorButton);
            this.customColorsGroup.Location = new System.Drawing.Point(12, 12);
            this.customColorsGroup.Name = "customColorsGroup";
            this.customColorsGroup.Size = new System.Drawing.Size(260, 146);
            this.customColorsGroup.TabIndex = 2;
            this.customColorsGroup.TabStop = false;
            this.customColorsGroup.Text = "Custom Colors";
            // 
            // fillLabel
            // 
            this.fillLabel.AutoSize = true;
            this.fillLabel.Location = new System.Drawing.Point(32, 105);
            this.fillLabel.Name = "fillLabel";
            this.fillLabel.Size = new System.Drawing.Size(22, 13);
            this.fillLabel.TabIndex = 8;
            this.fillLabel.Text = "Fill:";
            // 
            // borderLabel
            // 
            this.borderLabel.AutoSize = true;
            this.borderLabel.Location = new System.Drawing.Point(32, 70);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(41, 13);
            this.borderLabel.TabIndex = 7;
            this.borderLabel.Text = "Border:";
            // 
            // textLabel
            // 
            this.textLabel.AutoSize = true;
            this.textLabel.Location = new System.Drawing.Point(32, 35);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(31, 13);
            this.textLabel.TabIndex = 6;
            this.textLabel.Text = "Text:";
            // 
            // fillCheckBox
            // 
            this.fillCheckBox.AutoSize = true;
            this.fillCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fillCheckBox.Location = new System.Drawing.Point(162, 105);
            this.fillCheckBox.Name = "fillCheckBox";
            this.fillCheckBox.Size = new System.Drawing.Size(15, 14);
            this.fillCheckBox.TabIndex = 4;
            this.fillCheckBox.UseVisualStyleBackColor = true;
            this.fillCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // fillColorButton
            // 
            this.fillColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fillColorButton.Location = new System.Drawing.Point(183, 100);
            this.fillColorButton.Name = "fillColorButton";
            this.fillColorButton.Size = new System.Drawing.Size(39, 23);
            this.fillColorButton.TabIndex = 5;
            this.fillColorButton.UseVisualStyleBackColor = true;
            this.fillColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.borderCheckBox.Location = new System.Drawing.Point(162, 70);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(15, 14);
            this.borderCheckBox.TabIndex = 2;
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // borderColorButton
            // 
            this.borderColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.borderColorButton.Location = new System.Drawing.Point(183, 65);
            this.borderColorButton.Name = "borderColorButton";
            this.borderColorButton.Size = new System.Drawing.Size(39, 23);
            this.borderColorButton.TabIndex = 3;
            this.borderColorButton.UseVisualStyleBackColor = true;
            this.borderColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(195, 164);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(114, 164);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // CalendarItemStyleRuleDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 196);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.customColorsGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarItemStyleRuleDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Style";
            this.customColorsGroup.ResumeLayout(false);
            this.customColorsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox textCheckBox;
        private System.Windows.Forms.Button textColorButton;
        private System.Windows.Forms.GroupBox customColorsGroup;
        private System.Windows.Forms.Label fillLabel;
        private System.Windows.Forms.Label borderLabel;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.CheckBox fillCheckBox;
        private System.Windows.Forms.Button fillColorButton;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.Button borderColorButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
