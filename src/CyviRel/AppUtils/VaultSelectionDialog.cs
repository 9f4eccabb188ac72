/*
 * Lists the client application's vault connections, one item per connection, with the connection
 * stored in the item's Tag. OK is enabled only while an item is selected. OK or a double-click
 * copies that connection to VaultConnection and closes the dialog with DialogResult.OK. The
 * property stays null if the dialog closes any other way.
 */
using System;
using System.Windows.Forms;
using CyviRelAPI;

namespace CyviRel.AppUtils
{
	public partial class VaultSelectionDialog : Form
	{
		VaultConnection _vc;
		private ListView VaultList = null;
		private ImageList VaultImageList = null;
		private Button OkButton = null;
		private NotifyIcon notifyIcon1;
		public VaultSelectionDialog()
		{
			InitializeComponent();
			loadVaults();
		}
		public VaultConnection VaultConnection
		{
			get
			{
				return _vc;
			}
		}
		private void loadVaults()
		{
			CyviRelClientApplication application = new CyviRelClientApplication();
			foreach(VaultConnection vc in application.GetVaultConnections())
			{
				
				ListViewItem item = new ListViewItem(vc.Name, 0);
				item.Tag = vc;
				VaultList.Items.Add(item);
			}
		}

		private void VaultListSelectedIndexChanged(object sender, EventArgs e)
		{
			OkButton.Enabled = VaultList.SelectedItems.Count > 0;
		}
		private void OkButtonClick(object sender, EventArgs e)
		{
			// Safe to index: OK is enabled only while a selection exists, and the double-click
			// path checks for one.
			_vc = (VaultConnection)VaultList.SelectedItems[0].Tag;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void VaultList_DoubleClick(object sender, EventArgs e)
		{
			if (VaultList.SelectedItems.Count == 1)
				OkButtonClick(sender, e);
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
		{

		}
	}
}
