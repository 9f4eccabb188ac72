namespace CyviRel.AppUtils
{
    partial class MFServerConnectionPropertiesDialog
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
            this.AliasLabel = new System.Windows.Forms.Label();
            this.AliasBox = new System.Windows.Forms.TextBox();
            this.HostLabel = new System.Windows.Forms.Label();
            this.HostBox = new System.Windows.Forms.TextBox();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PortBox = new System.Windows.Forms.TextBox();
            this.ProtocolLabel = new System.Windows.Forms.Label();
            this.ProtocolBox = new System.Windows.Forms.TextBox();
            this.AuthLabel = new System.Windows.Forms.Label();
            this.AuthCombo = new System.Windows.Forms.ComboBox();
            this.TestButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AliasLabel
            // 
            this.AliasLabel.Location = new System.Drawing.Point(12, 15);
            this.AliasLabel.Name = "AliasLabel";
            this.AliasLabel.Size = new System.Drawing.Size(100, 20);
            this.AliasLabel.Text = "Name:";
            // 
            // AliasBox
            // 
            this.AliasBox.Location = new System.Drawing.Point(118, 12);
            this.AliasBox.Name = "AliasBox";
            this.AliasBox.Size = new System.Drawing.Size(200, 20);
            this.AliasBox.TabIndex = 0;
            // 
            // HostLabel
            // 
            this.HostLabel.Location = new System.Drawing.Point(12, 41);
            this.HostLabel.Name = "HostLabel";
            this.HostLabel.Size = new System.Drawing.Size(100, 20);
            this.HostLabel.Text = "Server:";
            // 
            // HostBox
            // 
            this.HostBox.Location = new System.Drawing.Point(118, 38);
            this.HostBox.Name = "HostBox";
            this.HostBox.Size = new System.Drawing.Size(200, 20);
            this.HostBox.TabIndex = 1;
            // 
            // PortLabel
            // 
            this.PortLabel.Location = new System.Drawing.Point(12, 67);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(100, 20);
            this.PortLabel.Text = "Port:";
            // 
            // PortBox
            // 
            this.PortBox.Location = new System.Drawing.Point(118, 64);
            this.PortBox.Name = "PortBox";
            this.PortBox.Size = new System.Drawing.Size(200, 20);
            this.PortBox.TabIndex = 2;
            // 
            // ProtocolLabel
            // 
            this.ProtocolLabel.Location = new System.Drawing.Point(12, 93);
            this.ProtocolLabel.Name = "ProtocolLabel";
            this.ProtocolLabel.Size = new System.Drawing.Size(100, 20);
            this.ProtocolLabel.Text = "Protocol:";
            // 
            // ProtocolBox
            // 
            this.ProtocolBox.Location = new System.Drawing.Point(118, 90);
            this.ProtocolBox.Name = "ProtocolBox";
            this.ProtocolBox.Size = new System.Drawing.Size(200, 20);
            this.ProtocolBox.TabIndex = 3;
            // 
            // AuthLabel
            // 
            this.AuthLabel.Location = new System.Drawing.Point(12, 119);
            this.AuthLabel.Name = "AuthLabel";
            this.AuthLabel.Size = new System.Drawing.Size(100, 20);
            this.AuthLabel.Text = "Authentication:";
            // 
            // AuthCombo
            // 
            this.AuthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuthCombo.Items.AddRange(new object[] {
                "Ask",
                "Current Windows user",
                "Specific Windows user",
                "Vault user"});
            this.AuthCombo.Location = new System.Drawing.Point(118, 116);
            this.AuthCombo.Name = "AuthCombo";
            this.AuthCombo.Size = new System.Drawing.Size(200, 21);
            this.AuthCombo.TabIndex = 4;
            // 
            // TestButton
            // 
            this.TestButton.Location = new System.Drawing.Point(12, 152);
            this.TestButton.Name = "TestButton";
            this.TestButton.Size = new System.Drawing.Size(120, 23);
            this.TestButton.TabIndex = 5;
            this.TestButton.Text = "Test Connection";
            this.TestButton.Click += new System.EventHandler(this.TestButtonClick);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(162, 152);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(243, 152);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 7;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1Click);
            // 
            // MFServerConnectionPropertiesDialog
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(330, 187);
            this.Controls.Add(this.AliasLabel);
            this.Controls.Add(this.AliasBox);
            this.Controls.Add(this.HostLabel);
            this.Controls.Add(this.HostBox);
            this.Controls.Add(this.PortLabel);
            this.Controls.Add(this.PortBox);
            this.Controls.Add(this.ProtocolLabel);
            this.Controls.Add(this.ProtocolBox);
            this.Controls.Add(this.AuthLabel);
            this.Controls.Add(this.AuthCombo);
            this.Controls.Add(this.TestButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MFServerConnectionPropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Server Connection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label AliasLabel;
        private System.Windows.Forms.TextBox AliasBox;
        private System.Windows.Forms.Label HostLabel;
        private System.Windows.Forms.TextBox HostBox;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.TextBox PortBox;
        private System.Windows.Forms.Label ProtocolLabel;
        private System.Windows.Forms.TextBox ProtocolBox;
        private System.Windows.Forms.Label AuthLabel;
        private System.Windows.Forms.ComboBox AuthCombo;
        private System.Windows.Forms.Button TestButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
