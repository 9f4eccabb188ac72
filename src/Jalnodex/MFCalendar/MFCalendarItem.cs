using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using System.Drawing;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
	// A class that binds M-Files data into the CalendarItem class of the Calendar panel
	public class MFCalendarItem : CalendarItem
	{
		/// <summary>
		/// Locked is derived from the version passed in, so an item starts unlocked only if the
		/// object is already checked out to the logged in user.
		/// </summary>
		public MFCalendarItem(Calendar calendar, ClassMap map, Vault vault, ObjectVersion objectVersion, PropertyValues properties) : base(calendar)
		{
			_map = map;
			_v = vault;
			_ov = objectVersion;
			_props = properties;

			updateLockedState();
		}

		/// <summary>
		/// This overload leaves the class map unset, so ClassMap is null and the resize overrides
		/// leave the zones to the base calendar item.
		/// </summary>
		public MFCalendarItem(Calendar calendar, ObjectVersionAndProperties objectVersionAndProps) : base(calendar)
		{
			_v = objectVersionAndProps.Vault;
			_ov = objectVersionAndProps.VersionData;
			_props = objectVersionAndProps.Properties;

			updateLockedState();
		}

		//////////////////////////////////////////////////////////////////////
		// Public properties

		public Vault Vault
		{
			get { return _v; }
		}

		public ObjID ObjID
		{
			get { return _ov.ObjVer.ObjID; }
		}

		public ObjVer ObjVer
		{
			get { return _ov.ObjVer; }
		}

		public ObjectVersion ObjectVersion
		{
			get { return _ov; }
			set { _ov = value; updateLockedState(); }
		}

		public PropertyValues Properties
		{
			get { return _props; }
			set { _props = value; }
		}

		public ClassMap ClassMap
		{
			get { return _map; }
		}


		public bool CheckedOut
		{
			get { return _ov.ObjectCheckedOut; }
		}

		// Returns true if the object is checked out to the logged in user, also sets the
		// CalendarItem.Locked property accordingly.
		public bool CheckedOutToThisUser
		{
			get
			{
				// Reading this property refreshes Locked from the current version, keeping the
				// calendar's edit state in step with the check-out state.
				bool b = _ov.ObjectCheckedOutToThisUser;
				base.Locked = !b;
				return b;
			}
		}

		// Indicates whether the item is visible or not
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		//////////////////////////////////////////////////////////////////////
		// Public methods

		// Call each time properties / versions are refreshed from the vault
		public void Update(ObjectVersion objectVersion, PropertyValues properties)
		{
			_ov = objectVersion;
			_props = properties;
			updateLockedState();
		}

		public void Update(ObjectVersionAndProperties objectVersionAndProps)
		{
			_ov = objectVersionAndProps.VersionData;
			_props = objectVersionAndProps.Properties;
			updateLockedState();
		}


		// Delegate to the version ops of the vault to checking out, in and undo checking out
		// objects when they are active in the calendar panel and return the latest versions
		// after each respective method
		public ObjectVersion CheckOut()
		{
			// The vault returns the new checked-out version; it replaces the held one so later
			// calls use its ObjVer.
			_ov = Vault.ObjectOperations.CheckOut(ObjID);
			// After each operation Locked is recomputed so the item is editable only while checked
			// out to this user.
			updateLockedState();
			return _ov;
		}

		public ObjectVersion CheckIn()
		{
			_ov = Vault.ObjectOperations.CheckIn(_ov.ObjVer);
			updateLockedState();
			return _ov;
		}

		public ObjectVersion UndoCheckOut()
		{
			_ov = Vault.ObjectOperations.UndoCheckout(_ov.ObjVer);
			updateLockedState();
			return _ov;
		}

		// Writes the properties to the vault and keeps the returned version and properties
		public void SetProperties(PropertyValues props)
		{
			// SetProperties works on the current ObjVer, so the item normally has to be checked
			// out first; the returned version replaces the stale one.
			ObjectVersionAndProperties objectVersionAndProps = Vault.ObjectPropertyOperations.SetProperties(ObjVer, props);
			this.ObjectVersion = objectVersionAndProps.VersionData;
			this.Properties = objectVersionAndProps.Properties;
		}

		// Override to disallow any modifications to start dates for items on the day top or in multiple
		// days mode unless the class of the item can span multiple days
		public override bool ResizeStartDateZone(System.Drawing.Point p)
		{
			// A single-day class shown on the day top or across several days cannot be stretched,
			// so the resize zone is reported as absent.
			if ((IsOnDayTop || Calendar.DaysMode == CalendarDaysMode.Multiple) && this.ClassMap != null && !this.ClassMap.CanSpanMultipleDays)
				return false;

			return base.ResizeStartDateZone(p);
		}

		// Override to disallow any modifications to end dates for items in certain panes and views:
		public override bool ResizeEndDateZone(System.Drawing.Point p)
		{
			// Same rule as for the start date, so neither edge can be dragged.
			if ((IsOnDayTop || Calendar.DaysMode == CalendarDaysMode.Multiple) && this.ClassMap != null && !this.ClassMap.CanSpanMultipleDays)
				return false;

			return base.ResizeEndDateZone(p);
		}

		//////////////////////////////////////////////////////////////////////
		// Private methods
		private void updateLockedState()
		{
			base.Locked = !_ov.ObjectCheckedOutToThisUser;
		}

		//////////////////////////////////////////////////////////////////////
		// Private fields
		private ClassMap _map;
		private Vault _v;
		private ObjectVersion _ov;
		private PropertyValues _props;
		private bool _visible = true;
	}
}
