namespace Jalnodex.MFCalendar
{
	partial class AboutDialog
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
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.calendarFormLink = new System.Windows.Forms.LinkLabel();
			this.lgpl3Link = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.cyvirelLink = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Image = global::Jalnodex.MFCalendar.Properties.Resources.M_Files_Splash_Image;
			this.pictureBox1.Location = new System.Drawing.Point(6, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(402, 201);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 226);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "M-Files Calendar ";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(104, 226);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(42, 13);
			this.versionLabel.TabIndex = 2;
			this.versionLabel.Text = "version";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(333, 226);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.copyrightLabel.Location = new System.Drawing.Point(16, 239);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(168, 13);
			this.copyrightLabel.TabIndex = 4;
			this.copyrightLabel.Text = "© 2011-2022 Example Corporation";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 295);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(142, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "© 2009 Jane Doe";
			// 
			// calendarFormLink
			// 
			this.calendarFormLink.AutoSize = true;
			this.calendarFormLink.Location = new System.Drawing.Point(16, 281);
			this.calendarFormLink.Name = "calendarFormLink";
			this.calendarFormLink.Size = new System.Drawing.Size(169, 13);
			this.calendarFormLink.TabIndex = 6;
			this.calendarFormLink.TabStop = true;
			this.calendarFormLink.Text = "System.Windows.Forms.Calendar";
			this.calendarFormLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.calendarFormLink_LinkClicked);
			// 
			// lgpl3Link
			// 
			this.lgpl3Link.AutoSize = true;
			this.lgpl3Link.Location = new System.Drawing.Point(175, 308);
			this.lgpl3Link.Name = "lgpl3Link";
			this.lgpl3Link.Size = new System.Drawing.Size(216, 13);
			this.lgpl3Link.TabIndex = 7;
			this.lgpl3Link.TabStop = true;
			this.lgpl3Link.Text = "GNU Lesser General Public License (LGPLv3)";
			this.lgpl3Link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lgpl3Link_LinkClicked);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 308);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(162, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Available under the terms of the";
			// 
			// cyvirelLink
			// 
			this.cyvirelLink.AutoSize = true;
			this.cyvirelLink.Location = new System.Drawing.Point(16, 252);
			this.cyvirelLink.Name = "cyvirelLink";
			this.cyvirelLink.Size = new System.Drawing.Size(89, 13);
			this.cyvirelLink.TabIndex = 9;
			this.cyvirelLink.TabStop = true;
			this.cyvirelLink.Text = "www.vendor.example";
			this.cyvirelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cyvirelLink_LinkClicked);
			// 
			// AboutDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(414, 345);
			this.Controls.Add(this.cyvirelLink);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lgpl3Link);
			this.Controls.Add(this.calendarFormLink);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.copyrightLabel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About M-Files Calendar";
			this.Shown += new System.EventHandler(this.aboutDialog_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label copyrightLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel calendarFormLink;
		private System.Windows.Forms.LinkLabel lgpl3Link;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel cyvirelLink;
	}
}
