/*
 * Calendar control whose items are vault objects. It draws with the gray professional renderer,
 * deletes the selected items when Delete is pressed, and opens the vault's edit window for them on
 * double-click. After a removal or a successful edit, each item's class map is told to update that
 * object's entry, so the calendar follows the vault. The Overlays image list is loaded from
 * resources, with keys for object states.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    internal class MFCalendar : Calendar
    {
        private Vault _v;
        private Collection<ClassMap> _maps;
        public ImageList Overlays;
        private IContainer components;

        public MFCalendar()
        {
            InitializeComponent();
            this.Renderer = new CalendarProfessionalRendererGray(this);
        }

        public Vault Vault
        {
            get { return _v; }
            set { _v = value; }
        }

        public Collection<ClassMap> ClassMaps
        {
            get { return _maps; }
            set { _maps = value; }
        }

        public bool DeleteSelectedItems()
        {
            if (DialogResult.OK == MessageBox.Show("Are you sure you want to delete the selected item(s)?", "Delete?", MessageBoxButtons.OKCancel))
            {
                bool deleted = true;
                foreach (MFCalendarItem item in GetSelectedItems())
                {
                    try
                    {
                        // The object is removed from the vault before its map entry is updated. A
                        // failure on one item is shown, and the remaining items are still
                        // processed.
                        item.Vault.ObjectOperations.RemoveObject(item.ObjID);
                        item.ClassMap.UpdateClassMapItem(item.ObjVer,true);
                    }
                    catch (System.Exception ex) {
                        deleted = false;
                        MessageBox.Show(ex.Message, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                // Returns true once confirmed and every removal succeeded.
                return deleted;
            }
            else
                return false;
        }

        /// <summary>
        /// Opens one modal edit window for each selected item, in turn. A map entry is refreshed
        /// only when its window closes with OK or OK to all; choosing OK to all still shows the
        /// windows for the remaining items.
        /// </summary>
        public void EditSelectedItems()
        {
            foreach (MFCalendarItem item in GetSelectedItems())
            {
                IObjectWindowResult res = _v.ObjectOperations.ShowEditObjectWindow(this.Handle, MFObjectWindowMode.MFObjectWindowModeEdit, item.ObjectVersion.ObjVer);
                if (res.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeOk ||
                    res.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeOkToAll)
                {
                    // Update item
                    item.ClassMap.UpdateClassMapItem(item.ObjVer, false);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete is handled here and never passed to the base control. Every other key goes to
            // the base handler.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedItems();
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnItemDoubleClick(CalendarItemEventArgs e)
        {
            base.OnItemDoubleClick(e);

            // Edits every selected item, not only the one that was double-clicked.
            EditSelectedItems();

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MFCalendar));
            this.Overlays = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // Overlays
            // 
            this.Overlays.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Overlays.ImageStream")));
            this.Overlays.TransparentColor = System.Drawing.Color.Transparent;
            this.Overlays.Images.SetKeyName(0, "CheckedOutCurrent");
            this.Overlays.Images.SetKeyName(1, "CheckedOutOther");
            this.Overlays.Images.SetKeyName(2, "New");
            this.Overlays.Images.SetKeyName(3, "Pending");
            this.Overlays.Images.SetKeyName(4, "PreviousVersion");
            // 
            // MFCalendar
            // 
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.TimeScale = System.Windows.Forms.Calendar.CalendarTimeScale.ThirtyMinutes;
            this.ResumeLayout(false);
        }
    }
}
