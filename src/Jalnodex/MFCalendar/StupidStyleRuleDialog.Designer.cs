namespace Jalnodex.MFCalendar
{
    partial class StupidStyleRuleDialog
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
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.customColorsGroup = new System.Windows.Forms.GroupBox();
            this.fillCheckbox = new System.Windows.Forms.CheckBox();
            this.borderCheckbox = new System.Windows.Forms.CheckBox();
            this.textCheckbox = new System.Windows.Forms.CheckBox();
            this.fillColorButton = new System.Windows.Forms.Button();
            this.borderColorButton = new System.Windows.Forms.Button();
            this.fillLabel = new System.Windows.Forms.Label();
            this.textColorButton = new System.Windows.Forms.Button();
            this.textLabel = new System.Windows.Forms.Label();
            this.borderLabel = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.customColorsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(66, 155);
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
            this.cancelButton.Location = new System.Drawing.Point(145, 155);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
            // 
            // customColorsGroup
            // 
            this.customColorsGroup.Controls.Add(this.fillCheckbox);
            this.customColorsGroup.Controls.Add(this.borderCheckbox);
            this.customColorsGroup.Controls.Add(this.textCheckbox);
            this.customColorsGroup.Controls.Add(this.fillColorButton);
            this.customColorsGroup.Controls.Add(this.borderColorButton);
            this.customColorsGroup.Controls.Add(this.fillLabel);
            this.customColorsGroup.Controls.Add(this.textColorButton);
            this.customColorsGroup.Controls.Add(this.textLabel);
            this.customColorsGroup.Controls.Add(this.borderLabel);
            this.customColorsGroup.Location = new System.Drawing.Point(13, 12);
            this.customColorsGroup.Name = "customColorsGroup";
            this.customColorsGroup.Size = new System.Drawing.Size(200, 114);
            this.customColorsGroup.TabIndex = 7;
            this.customColorsGroup.TabStop = false;
            this.customColorsGroup.Text = "Custom Colors";
            // 
            // fillCheckbox
            // 
            this.fillCheckbox.AutoSize = true;
            this.fillCheckbox.Location = new System.Drawing.Point(111, 82);
            this.fillCheckbox.Name = "fillCheckbox";
            this.fillCheckbox.Size = new System.Drawing.Size(15, 14);
            this.fillCheckbox.TabIndex = 8;
            this.fillCheckbox.UseVisualStyleBackColor = true;
            this.fillCheckbox.CheckedChanged += new System.EventHandler(this.fillCheckbox_CheckedChanged);
            // 
            // borderCheckbox
            // 
            this.borderCheckbox.AutoSize = true;
            this.borderCheckbox.Location = new System.Drawing.Point(111, 53);
            this.borderCheckbox.Name = "borderCheckbox";
            this.borderCheckbox.Size = new System.Drawing.Size(15, 14);
            this.borderCheckbox.TabIndex = 7;
            this.borderCheckbox.UseVisualStyleBackColor = true;
            this.borderCheckbox.CheckedChanged += new System.EventHandler(this.borderCheckbox_CheckedChanged);
            // 
            // textCheckbox
            // 
            this.textCheckbox.AutoSize = true;
            this.textCheckbox.Location = new System.Drawing.Point(111, 24);
            this.textCheckbox.Name = "textCheckbox";
            this.textCheckbox.Size = new System.Drawing.Size(15, 14);
            this.textCheckbox.TabIndex = 6;
            this.textCheckbox.UseVisualStyleBackColor = true;
            this.textCheckbox.CheckedChanged += new System.EventHandler(this.textCheckbox_CheckedChanged);
            // 
            // fillColorButton
            // 
            this.fillColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fillColorButton.Location = new System.Drawing.Point(132, 79);
            this.fillColorButton.Name = "fillColorButton";
            this.fillColorButton.Size = new System.Drawing.Size(34, 18);
            this.fillColorButton.TabIndex = 5;
            this.fillColorButton.UseVisualStyleBackColor = true;
            this.fillColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // borderColorButton
            // 
            this.borderColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.borderColorButton.Location = new System.Drawing.Point(132, 50);
            this.borderColorButton.Name = "borderColorButton";
            this.borderColorButton.Size = new System.Drawing.Size(34, 18);
            this.borderColorButton.TabIndex = 4;
            this.borderColorButton.UseVisualStyleBackColor = true;
            this.borderColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // fillLabel
            // 
            this.fillLabel.AutoSize = true;
            this.fillLabel.Location = new System.Drawing.Point(21, 82);
            this.fillLabel.Name = "fillLabel";
            this.fillLabel.Size = new System.Drawing.Size(22, 13);
            this.fillLabel.TabIndex = 2;
            this.fillLabel.Text = "Fill:";
            // 
            // textColorButton
            // 
            this.textColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textColorButton.Location = new System.Drawing.Point(132, 21);
            this.textColorButton.Name = "textColorButton";
            this.textColorButton.Size = new System.Drawing.Size(34, 18);
            this.textColorButton.TabIndex = 3;
            this.textColorButton.UseVisualStyleBackColor = true;
            this.textColorButton.Click += new System.EventHandler(this.colorButtonClick);
            // 
            // textLabel
            // 
            this.textLabel.AutoSize = true;
            this.textLabel.Location = new System.Drawing.Point(21, 24);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(31, 13);
            this.textLabel.TabIndex = 0;
            this.textLabel.Text = "Text:";
            // 
            // borderLabel
            // 
            this.borderLabel.AutoSize = true;
            this.borderLabel.Location = new System.Drawing.Point(21, 53);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(41, 13);
            this.borderLabel.TabIndex = 1;
            this.borderLabel.Text = "Border:";
            // 
            // StupidStyleRuleDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(234, 184);
            this.Controls.Add(this.customColorsGroup);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StupidStyleRuleDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calendar Item Style";
            this.Shown += new System.EventHandler(this.ConditionalStylesDialog_Shown);
            this.customColorsGroup.ResumeLayout(false);
            this.customColorsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox customColorsGroup;
        private System.Windows.Forms.ColorDialog colorDialog;
        protected System.Windows.Forms.CheckBox fillCheckbox;
        protected System.Windows.Forms.CheckBox borderCheckbox;
        protected System.Windows.Forms.CheckBox textCheckbox;
        protected System.Windows.Forms.Button fillColorButton;
        protected System.Windows.Forms.Button borderColorButton;
        protected System.Windows.Forms.Label fillLabel;
        protected System.Windows.Forms.Label textLabel;
        protected System.Windows.Forms.Label borderLabel;
        private System.Windows.Forms.Button textColorButton;
    }
}
