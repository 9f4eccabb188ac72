/*
 * Handles the About dialog's events: each link label opens its page through Process.Start, the
 * version label is filled from the running assembly's version once the dialog is shown, and the OK
 * button closes the form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
	public partial class AboutDialog : Form
	{
		public AboutDialog()
		{
			InitializeComponent();
		}

		private void cyvirelLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example");	
		}

		private void calendarFormLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.codeproject.com/KB/docview/WinFormsCalendarView.aspx?msg=3230784");	
		}

		private void lgpl3Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.opensource.org/licenses/lgpl-3.0.html");	
		}

		private void aboutDialog_Shown(object sender, EventArgs e)
		{
			versionLabel.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Close(); 
		}
	}
}
