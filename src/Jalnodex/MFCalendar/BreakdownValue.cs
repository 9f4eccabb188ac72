/*
 * A per-value entry of a breakdown holds a value list item ID, its name, a style rule and flags,
 * and raises PropertyChanged for each real change. Between BeginInit and EndInit notifications are
 * dropped, and EndInit raises one "All" notification. Replacing or editing the style rule can
 * switch Persist on when the owning breakdown's AutoPersist is set. Vault, owner, Active, HasMatch
 * and Icon are left out of XML serialization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
	public class BreakdownValue 
		: INotifyPropertyChanged, ISupportInitialize, GuidIdentifiable
	{
		#region Properties
		[XmlIgnore]
		public Vault Vault
		{
			get 
			{
				return BreakdownProperty == null ? null : BreakdownProperty.Vault;
			}
		}

		/// <summary>
		/// The owner link is not serialized, so after deserialization Vault and Icon return null
		/// until it is set again.
		/// </summary>
		private BreakdownProperty _bdp;
		[XmlIgnore]
		public BreakdownProperty BreakdownProperty
		{
			get
			{
				return _bdp;
			}
			set
			{
				if (_bdp != value)
				{
					_bdp = value;
					OnPropertyChanged("BreakdownProperty");
				}
			}
		}		

		private int _id;
		public int ID
		{
			get
			{
				return _id;
			}
			set
			{
				if (_id != value)
				{
					_id = value;
					OnPropertyChanged("ID");
				}
			}
		}

		private string _name;
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		private CalendarItemStyleRule _styleRule;
		public CalendarItemStyleRule StyleRule
		{
			get
			{
				return _styleRule;
			}
			set
			{
				// Null is rejected. On replacement the handler moves from the old rule to the new
				// one, so in-place edits of the current rule keep reaching StyleRuleChanged and
				// the old rule no longer notifies this value.
				if (value == null)
					throw new ArgumentNullException();

				if (_styleRule != value)
				{
					if (_styleRule != null)
						_styleRule.PropertyChanged -= new PropertyChangedEventHandler(StyleRuleChanged);
					_styleRule = value;
					_styleRule.PropertyChanged += new PropertyChangedEventHandler(StyleRuleChanged);
					setPersistOnStyleRuleChange();
					OnPropertyChanged("StyleRule");
				}
			}
		}

		private bool _active = true;
		[XmlIgnore]
		public bool Active
		{
			get 
			{
				return _active;
			}
			set 
			{
				if (_active != value)
				{
					_active = value;
					OnPropertyChanged("Active");
				}
			}
		}

		private bool _persist = false;
		public bool Persist
		{
			get
			{
				return _persist;
			}
			set
			{
				if (_persist != value)
				{
					_persist = value;
					OnPropertyChanged("Persist");
				}
			}
		}

		[XmlIgnore]
		public bool HasMatch { get; set; }
		#endregion Properties
		#region Derived Properties
		[XmlIgnore]
		public Image Icon 
		{ 
			// Looked up in the vault on each read and decoded into a new 16x16 Image; only
			// positive IDs with both an owner and a vault are looked up.
			get
			{
				if (Vault != null && ID > 0 && BreakdownProperty != null)
				{
					ValueListItem vli = Vault.ValueListItemOperations.GetValueListItemByID(BreakdownProperty.PropertyDef.ValueList, ID);
					if (vli.Icon != null)
						return Image.FromStream(new MemoryStream(vli.GetIconAsPNG(16, 16)));
				}
				return null;
			}
		}

		private string _guid;
		public string Guid
		{
			// Created lazily in braces format on first read when null or empty. The setter stores
			// a fresh GUID instead of the braces form of Guid.Empty.
			get
			{
				if (_guid == "" || _guid == null)
				{
					_guid = System.Guid.NewGuid().ToString("b");
				}
				return _guid;
			}
			set
			{
				Guid g = System.Guid.Empty;
				if (g.ToString("b") == value)
					_guid = System.Guid.NewGuid().ToString("b");
				else
					_guid = value;
			}
		}
		public void GenerateNewGuids()
		{
			Guid = System.Guid.NewGuid().ToString("b");
		}
		#endregion Dervied Properties

		/// <summary>
		/// While true, OnPropertyChanged raises nothing; BeginInit sets it and EndInit clears it.
		/// </summary>
		private bool _init = false;

		#region Constructors
		public BreakdownValue()
		{

		}

		public BreakdownValue(BreakdownProperty breakdownProperty)
			: this()
		{
			// The owner is set through the field, so no BreakdownProperty notification is raised.
			// The new StyleRule then subscribes and runs the auto-persist check against this
			// owner.
			_bdp = breakdownProperty;
			StyleRule = new CalendarItemStyleRule();
		}
		
		public BreakdownValue(BreakdownProperty breakdownProperty, int id)
			: this(breakdownProperty)
		{
			// The ID is set through the field after the chained constructor, so no "ID"
			// notification is raised.
			_id = id;
		}
		#endregion Constructors
		#region Methods
		/// <summary>
		/// Only ever switches Persist on. Example: AutoPersist is set, the rule applies fill only
		/// and Persist is false, so Persist becomes true; clearing fill later leaves it true.
		/// </summary>
		private void setPersistOnStyleRuleChange()
		{
			if (!Persist && BreakdownProperty != null && BreakdownProperty.AutoPersist)
			{
				Persist = (StyleRule.ApplyText || StyleRule.ApplyBorder || StyleRule.ApplyFill);
			}
		}
		#endregion Methods
		#region Event Handlers
		protected void StyleRuleChanged(object Sender, PropertyChangedEventArgs e)
		{
			setPersistOnStyleRuleChange();
			OnPropertyChanged("StyleRule");
		}
		#endregion Event Handlers
		#region ISupportInitialize
		public void BeginInit()
		{
			_init = true;
		}

		public void EndInit()
		{
			_init = false;
			OnPropertyChanged("All"); 
		}
		#endregion ISupportInitialize
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(String name)
		{
			// Notifications raised during init are not queued; EndInit's single "All" notification
			// stands in for them.
			if (PropertyChanged != null && !_init)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
