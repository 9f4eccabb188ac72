/*
 * Filters and styles calendar items by the lookup values of one vault property, keeping one
 * BreakdownValue option per lookup item ID in Values. Values' change handler sets each added
 * option's parent and forwards its property changes as a "BreakdownValues" notification.
 * CleanUpOptions drops options whose HasMatch flag is unset, so it only reflects matches made by
 * ProcessCalendarItem since the last ResetOptions. BeginInit and EndInit mute every notification
 * in between and replace them with a single "All" notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CyviRelAPI;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Jalnodex.MFCalendar
{
  public class BreakdownProperty : INotifyPropertyChanged, ISupportInitialize, GuidIdentifiable
  {
    private ClassMap _map;
    private PropertyDef _propDef;
    /// <summary>
    /// Holds the ID when the definition is not resolved yet, so it can be looked up later.
    /// </summary>
    private int _propID;
    private ObservableCollection<BreakdownValue> _values;
    private string _guid;

    private bool _active = true;
    /// <summary>
    /// While true, OnPropertyChanged raises nothing; set by BeginInit and cleared by EndInit.
    /// </summary>
    private bool _init = false;
    private bool _persist = false;
    private OptionMode _mode = OptionMode.DynamicOptions;
    private bool _applyStyle = true;
    private bool _autoStyle = false;
    private bool _autoPersist = true;

    #region XML_Exposure
    [XmlIgnore]
    public Vault Vault
    {
      get
      {
        if (this.ClassMap != null)
          return this.ClassMap.Vault;
        return null;
      }
    }

    [XmlIgnore]
    public ClassMap ClassMap
    {
      get
      {
        return _map;
      }
      set
      {
        _map = value;
      }
    }

    [XmlIgnore]
    public PropertyDef PropertyDef
    {
      get
      {
        // Resolved lazily from the class map; any failure, such as no map or an ID missing from
        // the vault properties, is swallowed, leaves null and is retried on the next get.
        if (_propDef == null)
        {
          try
          {
            _propDef = this.ClassMap.VaultProperties[_propID];
          }
          catch (Exception) { }
        }
        return _propDef;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException();
        // Assigning a definition with the same ID keeps the current one and raises nothing.
        if (_propDef == null || _propDef.ID != value.ID)
        {
          _propDef = value;
          _propID = _propDef.ID;
          OnPropertyChanged("PropertyDef");
        }
      }
    }

    public int PropertyID
    {
      get
      {
        // Prefers the resolved definition's ID and falls back to the stored ID when it cannot be
        // resolved.
        return PropertyDef != null ? PropertyDef.ID : _propID;
      }
      set
      {
        // A new ID drops the resolved definition, so it is looked up again.
        if (_propID != value)
        {
          _propID = value;
          _propDef = null;
          OnPropertyChanged("PropertyDef");
        }
      }
    }

    public string Name
    {
      get
      {
        // "(hidden)" appears whenever the definition cannot be resolved.
        return PropertyDef != null ?
          PropertyDef.Name : "(hidden)";
      }
    }

    [XmlIgnore]
    public bool AvailableForUser
    {
      get
      {
        return Vault != null && PropertyDef != null;
      }
    }
    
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

    public OptionMode Mode
    {
      get
      {
        return _mode;
      }
      set
      {
        if (_mode != value)
        {
          _mode = value;
          OnPropertyChanged("Mode");
        }
      }
    }

    public bool ApplyStyles
    {
      get
      {
        return _applyStyle;
      }
      set
      {
        if (_applyStyle != value)
        {
          _applyStyle = value;
          OnPropertyChanged("ApplyStyles");
        }
      }
    }

    public bool AutoStyle
    {
      get
      {
        return _autoStyle;
      }
      set
      {
        if (_autoStyle != value)
        {
          _autoStyle = value;
          OnPropertyChanged("AutoStyle");
        }
      }
    }

    public bool AutoPersist
    {
      get
      {
        return _autoPersist;
      }
      set
      {
        if (_autoPersist != value)
        {
          _autoPersist = value;
          OnPropertyChanged("AutoPersist");
        }
      }
    }

    public ObservableCollection<BreakdownValue> Values
    {
      get
      {
        return _values;
      }
      set
      {
        if (_values != value)
        {
          // Detaches from the old collection so its later changes no longer raise notifications
          // here.
          if (_values != null)
            _values.CollectionChanged -= BreakdownValuesChanged;
          _values = value;
          _values.CollectionChanged += BreakdownValuesChanged;
          OnPropertyChanged("Values");
        }
      }
    }
    #endregion

    #region GuidIdentifiableImplementation
    public string Guid
    {
      get
      {
        // Created on first read, so every instance ends up with a braced GUID such as
        // "{xxxxxxxx-xxxx-...}".
        if (_guid == "" || _guid == null)
        {
          _guid = System.Guid.NewGuid().ToString("b");
        }
        return _guid;
      }
      set
      {
        // An incoming empty GUID in braced form is replaced by a fresh one, so options never share
        // the empty ID.
        System.Guid thisGuid = System.Guid.Empty;
        if (thisGuid.ToString("b") == value)
          _guid = System.Guid.NewGuid().ToString("b");
        else
          _guid = value;
      }
    }

    /// <summary>
    /// Re-keys this property and, through BreakdownValue.GenerateNewGuids, each of its options.
    /// </summary>
    public void GenerateNewGuids()
    {
      this.Guid = System.Guid.NewGuid().ToString("b");
      foreach (BreakdownValue bv in this.Values)
      {
        bv.GenerateNewGuids();
      }
    }
    #endregion

    #region Constructors
    public BreakdownProperty()
    {
      Values = new ObservableCollection<BreakdownValue>();
    }

    public BreakdownProperty(ClassMap classMap)
      : this()
    {
      _map = classMap;
    }

    public BreakdownProperty(ClassMap classMap, PropertyDef propDef)
      : this(classMap)
    {
      _propDef = propDef;
    }

    public BreakdownProperty(ClassMap classMap, int propID)
      : this(classMap)
    {
      _propID = propID;
    }
    #endregion

    #region Functions
    public void ResetOptions()
    {
      // Clears match flags so the next processing pass starts with no options matched.
      foreach (BreakdownValue bv in Values)
      {
        bv.HasMatch = false;
      }
    }

    public void CleanUpOptions()
    {
      List<BreakdownValue> toRemove = new List<BreakdownValue>();
      foreach (BreakdownValue bv in Values)
      {
        // Options with Persist set survive even when no item matched them.
        if (!bv.HasMatch && !bv.Persist)
          toRemove.Add(bv);
      }
      foreach (BreakdownValue bv in toRemove)
      {
        Values.Remove(bv);
      }
    }

    /// <summary>
    /// When active, the item is hidden first and becomes visible again only if it was visible on
    /// entry and at least one matched option is active. Example: a visible item with options A
    /// inactive and B active is hidden after A and visible after B. An item lacking the property,
    /// or holding a null value, stays hidden. When inactive, visibility is untouched but matches
    /// and display names are still recorded.
    /// </summary>
    public void ProcessCalendarItem(MFCalendarItem item)
    {
      bool itemEnabled = item.Visible;

      if (_active)
        item.Visible = false;

      if (item.Properties.IndexOf(PropertyID) != -1)
      {
        PropertyValue itemValue = item.Properties.SearchForProperty(PropertyID);

        if (!itemValue.Value.IsNULL())
        {
          Lookups itemValueLookups;
          // A single lookup is wrapped in a Lookups set so both kinds share the loop below.
          if (itemValue.Value.DataType == MFDataType.MFDatatypeLookup)
          {
            itemValueLookups = new Lookups();
            itemValueLookups.Add(-1, itemValue.Value.GetValueAsLookup());
          }
          else
          {
            itemValueLookups = itemValue.Value.GetValueAsLookups();
          }
         
          foreach(Lookup itemValueLookup in itemValueLookups)
          {
            // Dynamic mode adds an option for each unseen lookup ID; static mode ignores such IDs.
            bool create = Mode == BreakdownProperty.OptionMode.DynamicOptions;
            BreakdownValue bv = GetValue(itemValueLookup.Item, create);

            if (bv != null)
            {
              bv.Name = itemValueLookup.DisplayValue;
              bv.HasMatch = true;

              if (_active)
                item.Visible = itemEnabled && (item.Visible || bv.Active);
              // Style rules are applied in lookup order, once for each matched option that has
              // one.
              if (_active && _applyStyle && bv.StyleRule != null)
                bv.StyleRule.ApplyStyle(item);
            }
          }
        }
      }
    }

    public BreakdownValue GetValue(int id)
    {
      return GetValue(id, true);
    }

    /// <summary>
    /// Linear search that returns the first option with this ID; a created option is appended,
    /// which fires BreakdownValuesChanged to wire it up.
    /// </summary>
    public BreakdownValue GetValue(int id, bool create)
    {
      foreach (BreakdownValue bv in _values)
      {
        if (bv.ID == id)
          return bv;
      }
      if (create)
      {
        BreakdownValue newBV = new BreakdownValue(this, id);
        _values.Add(newBV);
        return newBV;
      }
      else
        return null;
    }

    public void SelectAll()
    {
      // Per-option changes are muted here, so listeners get one "All" notification from EndInit
      // instead of one per option.
      BeginInit();
      foreach(BreakdownValue bv in Values)
      {
        bv.Active = true;
      }
      EndInit();
    }

    public void ClearAll()
    {
      BeginInit();
      foreach (BreakdownValue bv in Values)
      {
        bv.Active = false;
      }
      EndInit();
    }

    public void SelectOnly(BreakdownValue breakdownValue)
    {
      BeginInit();
      foreach (BreakdownValue bv in Values)
      {
        // Compares by reference, so passing an option not in Values deactivates them all.
        bv.Active = bv == breakdownValue;
      }
      EndInit();
    }
    #endregion

    #region EventHandlers
    public void BreakdownValuesChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        // Sets each added option's parent and forwards its changes.
        foreach (BreakdownValue newbv in e.NewItems)
        {
          newbv.BreakdownProperty = this;
          newbv.PropertyChanged += BreakdownValueChanged;
        }
      }
      if (e.OldItems != null)
      {
        foreach (BreakdownValue oldbv in e.OldItems)
        {
          oldbv.PropertyChanged -= BreakdownValueChanged;
        }
      }
      OnPropertyChanged("BreakdownValues");
    }

    public void BreakdownValueChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged("BreakdownValues");
    }
    #endregion

    #region ISupportInitializeImplementation
    /// <summary>
    /// The flag is not counted, so a nested EndInit turns notifications back on early.
    /// </summary>
    public void BeginInit()
    {
      _init = true;
    }

    public void EndInit()
    {
      _init = false;
      // Raised even when nothing changed during the batch.
      OnPropertyChanged("All");
    }
    #endregion

    #region INotifyPropertyChangedImplementation

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
      // Notifications raised while the flag is set are dropped, not queued.
      if (PropertyChanged != null && !_init)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
    #endregion

    /// <summary>
    /// Selects whether ProcessCalendarItem may create options for lookup IDs not yet in Values.
    /// </summary>
    public enum OptionMode
    {
      DynamicOptions, StaticOptions
    }
  }
}
