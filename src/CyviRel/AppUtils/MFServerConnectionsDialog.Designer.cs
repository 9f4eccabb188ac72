namespace CyviRel.AppUtils
{
    partial class MFServerConnectionsDialog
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
            this.ServerList = new System.Windows.Forms.ListView();
            this.AliasHeader = new System.Windows.Forms.ColumnHeader();
            this.AddressHeader = new System.Windows.Forms.ColumnHeader();
            this.AddButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ServerList
            // 
            this.ServerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.AliasHeader,
                this.AddressHeader});
            this.ServerList.FullRowSelect = true;
            this.ServerList.HideSelection = false;
            this.ServerList.Location = new System.Drawing.Point(12, 12);
            this.ServerList.MultiSelect = false;
            this.ServerList.Name = "ServerList";
            this.ServerList.Size = new System.Drawing.Size(300, 150);
            this.ServerList.TabIndex = 0;
            this.ServerList.View = System.Windows.Forms.View.Details;
            this.ServerList.SelectedIndexChanged += new System.EventHandler(this.ServerListSelectedIndexChanged);
            this.ServerList.DoubleClick += new System.EventHandler(this.OkButtonClick);
            // 
            // AliasHeader
            // 
            this.AliasHeader.Text = "Name";
            this.AliasHeader.Width = 120;
            // 
            // AddressHeader
            // 
            this.AddressHeader.Text = "Server";
            this.AddressHeader.Width = 170;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(318, 12);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "Add...";
            this.AddButton.Click += new System.EventHandler(this.AddButtonClick);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(318, 41);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(75, 23);
            this.EditButton.TabIndex = 2;
            this.EditButton.Text = "Edit...";
            this.EditButton.Click += new System.EventHandler(this.EditButtonClick);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Location = new System.Drawing.Point(318, 70);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 23);
            this.RemoveButton.TabIndex = 3;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButtonClick);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(237, 170);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 4;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // CancelButton1
            // 
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(318, 170);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 5;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1Click);
            // 
            // MFServerConnectionsDialog
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(405, 205);
            this.Controls.Add(this.ServerList);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MFServerConnectionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Server Connections";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView ServerList;
        private System.Windows.Forms.ColumnHeader AliasHeader;
        private System.Windows.Forms.ColumnHeader AddressHeader;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
