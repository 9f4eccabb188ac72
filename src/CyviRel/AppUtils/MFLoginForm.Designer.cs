namespace CyviRel.AppUtils
{
    partial class MFLoginForm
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

        private void InitializeComponent()
        {
            this.ServerLabel = new System.Windows.Forms.Label();
            this.AuthLabel = new System.Windows.Forms.Label();
            this.UserLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.DomainLabel = new System.Windows.Forms.Label();
            this.AuthCombo = new System.Windows.Forms.ComboBox();
            this.ServerNameBox = new System.Windows.Forms.Label();
            this.UserBox = new System.Windows.Forms.TextBox();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.DomainBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ServerLabel
            // 
            this.ServerLabel.Location = new System.Drawing.Point(6, 9);
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.Size = new System.Drawing.Size(100, 23);
            this.ServerLabel.TabIndex = 0;
            this.ServerLabel.Text = "Server:";
            // 
            // AuthLabel
            // 
            this.AuthLabel.Location = new System.Drawing.Point(6, 35);
            this.AuthLabel.Name = "AuthLabel";
            this.AuthLabel.Size = new System.Drawing.Size(116, 23);
            this.AuthLabel.TabIndex = 1;
            this.AuthLabel.Text = "Authentication Type:";
            // 
            // UserLabel
            // 
            this.UserLabel.Location = new System.Drawing.Point(6, 61);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(116, 23);
            this.UserLabel.TabIndex = 2;
            this.UserLabel.Text = "Username:";
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new System.Drawing.Point(6, 87);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(116, 23);
            this.PasswordLabel.TabIndex = 3;
            this.PasswordLabel.Text = "Password:";
            // 
            // DomainLabel
            // 
            this.DomainLabel.Location = new System.Drawing.Point(6, 113);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new System.Drawing.Size(116, 23);
            this.DomainLabel.TabIndex = 4;
            this.DomainLabel.Text = "Domain:";
            // 
            // AuthCombo
            // 
            this.AuthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuthCombo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AuthCombo.FormattingEnabled = true;
            this.AuthCombo.Items.AddRange(new object[] {
                "M-Files user",
                "Specific Windows user",
                "Current Windows user"});
            this.AuthCombo.Location = new System.Drawing.Point(138, 32);
            this.AuthCombo.Name = "AuthCombo";
            this.AuthCombo.Size = new System.Drawing.Size(133, 21);
            this.AuthCombo.TabIndex = 5;
            this.AuthCombo.SelectedIndexChanged += new System.EventHandler(this.FormInputChanged);
            // 
            // ServerNameBox
            // 
            this.ServerNameBox.Location = new System.Drawing.Point(136, 9);
            this.ServerNameBox.Name = "ServerNameBox";
            this.ServerNameBox.Size = new System.Drawing.Size(135, 18);
            this.ServerNameBox.TabIndex = 6;
            this.ServerNameBox.Text = "ServerName";
            // 
            // UserBox
            // 
            this.UserBox.Location = new System.Drawing.Point(138, 58);
            this.UserBox.Name = "UserBox";
            this.UserBox.Size = new System.Drawing.Size(133, 20);
            this.UserBox.TabIndex = 7;
            this.UserBox.TextChanged += new System.EventHandler(this.FormInputChanged);
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(138, 84);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(133, 20);
            this.PasswordBox.TabIndex = 8;
            this.PasswordBox.UseSystemPasswordChar = true;
            this.PasswordBox.TextChanged += new System.EventHandler(this.FormInputChanged);
            // 
            // DomainBox
            // 
            this.DomainBox.Location = new System.Drawing.Point(138, 110);
            this.DomainBox.Name = "DomainBox";
            this.DomainBox.Size = new System.Drawing.Size(133, 20);
            this.DomainBox.TabIndex = 9;
            this.DomainBox.TextChanged += new System.EventHandler(this.FormInputChanged);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(289, 9);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 10;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(289, 38);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 11;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1Click);
            // 
            // MFLoginForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(374, 142);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.DomainBox);
            this.Controls.Add(this.PasswordBox);
            this.Controls.Add(this.UserBox);
            this.Controls.Add(this.ServerNameBox);
            this.Controls.Add(this.AuthCombo);
            this.Controls.Add(this.DomainLabel);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UserLabel);
            this.Controls.Add(this.AuthLabel);
            this.Controls.Add(this.ServerLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MFLoginForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log In to M-Files";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MFLoginForm_FormClosed);
            this.Shown += new System.EventHandler(this.MFLoginForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button CancelButton1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.TextBox DomainBox;
        private System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.TextBox UserBox;
        private System.Windows.Forms.Label ServerNameBox;
        private System.Windows.Forms.ComboBox AuthCombo;
        private System.Windows.Forms.Label DomainLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.Label AuthLabel;
        private System.Windows.Forms.Label ServerLabel;
    }
}
