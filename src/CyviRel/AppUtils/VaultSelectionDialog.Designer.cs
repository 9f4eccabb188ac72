namespace CyviRel.AppUtils
{
	partial class VaultSelectionDialog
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VaultSelectionDialog));
			this.VaultList = new System.Windows.Forms.ListView();
			this.VaultImageList = new System.Windows.Forms.ImageList(this.components);
			this.OkButton = new System.Windows.Forms.Button();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.SuspendLayout();
			// 
			// VaultList
			// 
			this.VaultList.Location = new System.Drawing.Point(12, 12);
			this.VaultList.MultiSelect = false;
			this.VaultList.Name = "VaultList";
			this.VaultList.ShowGroups = false;
			this.VaultList.Size = new System.Drawing.Size(364, 146);
			this.VaultList.SmallImageList = this.VaultImageList;
			this.VaultList.TabIndex = 0;
			this.VaultList.UseCompatibleStateImageBehavior = false;
			this.VaultList.View = System.Windows.Forms.View.List;
			this.VaultList.SelectedIndexChanged += new System.EventHandler(this.VaultListSelectedIndexChanged);
			this.VaultList.DoubleClick += new System.EventHandler(this.VaultList_DoubleClick);
			// 
			// VaultImageList
			// 
			this.VaultImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VaultImageList.ImageStream")));
			this.VaultImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.VaultImageList.Images.SetKeyName(0, "documentvault");
			// 
			// OkButton
			// 
			this.OkButton.Enabled = false;
			this.OkButton.Location = new System.Drawing.Point(301, 166);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 1;
			this.OkButton.Text = "Ok";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
			// 
			// VaultSelectionDialog
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(388, 197);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.VaultList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "VaultSelectionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Choose M-Files Vault...";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
