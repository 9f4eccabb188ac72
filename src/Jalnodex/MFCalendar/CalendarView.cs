/*
 * Represents one calendar view: a named set of class maps whose calendar items are merged into one
 * dictionary for a date range and base filter. Changing the scope pushes it to every map the user
 * can see and marks the view as loading. While loading, each map's ItemsChanged counts as one
 * loaded map; when the count reaches the number of maps, the merged items are rebuilt and
 * ItemsChanged fires. Outside loading, any map's ItemsChanged rebuilds the merged items at once.
 * Property changes set Changed and LastModified, raise ItemsChanged, and raise PropertyChanged
 * unless inside BeginInit/EndInit.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Forms.Calendar;
using System.Xml.Serialization;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    public class CalendarView : INotifyPropertyChanged, ISupportInitialize, GuidIdentifiable
    {
        private VaultCalendar _vc;

        private DateTime _startDate;
        private DateTime _endDate;
        private SearchConditions _filter;

        private string _guid;
        private string _name;
        private bool _common;
        /// <summary>
        /// Merged items from all visible maps. updateItems rebuilds this dictionary in place, so
        /// the reference returned by Items stays the same while the view is active.
        /// </summary>
        private IDictionary<string, CalendarItem> _items = new Dictionary<string, CalendarItem>();
        private ObservableCollection<ClassMap> _maps;
        private bool _active = true;

        /// <summary>
        /// Number of maps that have finished loading since IsLoading was last set to true.
        /// </summary>
        private int _itemsLoaded;
        private string _vGuid;

        private bool _init = false;
        /// <summary>
        /// Set by every property notification except "Changed". SetOriginal clears it.
        /// </summary>
        private bool _changed = false;
        private bool _loading = false;
        private DateTime _lastModified = DateTime.UtcNow;

        private bool _editMode = false;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ItemsChanged;
        public event EventHandler ProgressChanged;

        public CalendarView()
        {
            _maps = new ObservableCollection<ClassMap>();
            _maps.CollectionChanged += ClassMapsChanged;
        }

        public CalendarView(VaultCalendar vaultCalendar) : this()
        { 
            VaultCalendar = vaultCalendar;
        }

        public CalendarView(VaultCalendar vaultCalendar, string name) : this(vaultCalendar)
        {
            _name = name;
        }

        // reference to the vault so that properties can be loaded lazily
        [XmlIgnore]
        public VaultCalendar VaultCalendar
        {
            get { return _vc; }
            // Also caches the vault's GUID in _vGuid, which VaultGuid then returns.
            set
            {
                _vc = value;
                _vGuid = _vc.Vault.GetGUID();
            }
        }

        [XmlIgnore]
        public Vault Vault
        {
            get { return _vc == null ? null : _vc.Vault; }
        }

        [XmlIgnore]
        public IDictionary<string, CalendarItem> Items
        {
            get
            {
                // An inactive view hands out a fresh empty dictionary, so anything added to it
                // never reaches the view's items.
                if (Active)
                    return _items;
                else
                    return new Dictionary<string, CalendarItem>();
            }
        }

        // The since date to be filter on (same as the calendar's StartDate)
        [XmlIgnore]
        public DateTime StartDate
        {
            get { return _startDate; }
            // Goes through SetScope, so assigning a different date reloads every visible map.
            set { SetScope(value, EndDate, BaseFilter); }
        }

        // The until date to be filter on (same as the calendar's EndDate)
        [XmlIgnore]
        public DateTime EndDate
        {
            get { return _endDate; }
            set { SetScope(StartDate, value, BaseFilter); }
        }

        // The base filter (on which is further set the date range filter to provide a complete filter)
        [XmlIgnore]
        public SearchConditions BaseFilter
        {
            get
            {
                // Created on first read, so the StartDate and EndDate setters always pass a
                // non-null filter to SetScope.
                if (_filter == null)
                    _filter = new SearchConditions();
                return _filter;
            }
            set { SetScope(StartDate, EndDate, value); }
        }

        public string VaultGuid
        {
            // When no GUID is stored, asks the vault for one and caches it. With no vault it
            // returns an empty string and caches nothing.
            get
            {
                if (_vGuid == null)
                {
                    if (Vault != null)
                    {
                        _vGuid = Vault.GetGUID();
                    } else {
                        return "";
                    }
                }
                return _vGuid;
            }
            set { _vGuid = value; }
        }

        public string Guid
        {
            get {
                // A missing or empty id is replaced by a new GUID in braced "b" format, so a view
                // gets an id on first read.
                if (_guid == "" || _guid == null)
                {
                    _guid = System.Guid.NewGuid().ToString("b");
                }
                return _guid;
            }
            set {
                System.Guid g = System.Guid.Empty;
                // Assigning the braced form of Guid.Empty stores a fresh GUID instead, so the view
                // never keeps that value as its id.
                if (g.ToString("b") == value)
                    _guid = System.Guid.NewGuid().ToString("b");
                else
                    _guid = value;
            }
        }

        /// <summary>
        /// Replaces the view's id and asks each of its maps to replace theirs.
        /// </summary>
        public void GenerateNewGuids()
        {
            Guid = System.Guid.NewGuid().ToString("b");
            foreach(ClassMap m in ClassMaps)
            {
                m.GenerateNewGuids();
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public bool Common
        {
            get { return _common; }
            set
            {
                _common = value;
                NotifyPropertyChanged("Common");
            }
        }

        [XmlIgnore]
        public bool Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    _active = value;
                    NotifyPropertyChanged("Active");
                }
            }
        }

        public ObservableCollection<ClassMap> ClassMaps
        {
            get { return _maps; }
        }

        [XmlIgnore]
        public bool IsLoading
        {
            get { return _loading; }
            // Entering loading resets the loaded count to zero. Leaving it rebuilds the merged
            // items, which also raises ItemsChanged.
            private set {
                _loading = value;
                if (value)
                    _itemsLoaded = 0;
                else
                    updateItems();
            }
        }

        [XmlIgnore]
        public int ItemsLoadedCount
        {
            get { return _itemsLoaded; }
            // Each increment raises ProgressChanged, and loading ends once the count reaches the
            // number of maps. Example: with 3 maps, the third increment sets IsLoading to false
            // and rebuilds the items.
            private set { 
                _itemsLoaded = value; 
                OnProgressChanged();
                if (value >= _maps.Count)
                    IsLoading = false;
            }
        }

        [XmlIgnore]
        public int Progress
        {
            get
            {
                // Example: 2 of 3 maps loaded gives (int)(2 / 3.0 * 100) = 66. With no maps, or an
                // inactive view, the result is 100.
                if (_maps.Count == 0 || !Active)
                    return 100;
                else
                    return (int)((double)_itemsLoaded / _maps.Count * 100.0);
            }
        }
        [XmlIgnore]
        public bool Changed
        {
            get { return _changed; }
        }

        [XmlIgnore]
        public bool MapsChanged
        {
            get {
                // True as soon as any map reports Changed. This does not depend on the view's own
                // Changed flag.
                foreach(ClassMap map in ClassMaps)
                {
                    if (map.Changed)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The timestamp of when the view was last modified, used for synchronization
        /// </summary>
        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }

        // if the view is currently being edited
        [XmlIgnore]
        public bool InEditMode
        {
            get { return _editMode; }
            set { 
                _editMode = value;
            }
        }

        public void BeginInit()
        {
            _init = true;
        }

        public void EndInit()
        {
            // The "All" notification that follows is not named "Changed", so it sets _changed back
            // to true and stamps LastModified. Changed is therefore true after EndInit.
            _init = false;
            _changed = false;
            NotifyPropertyChanged("All");
        }

        public void SetScope(DateTime fromDate, DateTime toDate, SearchConditions baseFilter)
        {
            // An unchanged range and filter returns without reloading, so assigning the same
            // values again triggers no work.
            if (_startDate == fromDate && _endDate == toDate && _filter == baseFilter)
                return;

            _startDate = fromDate;
            _endDate = toDate;
            _filter = baseFilter;
            loadItems();
        }

        public void ReloadItems(bool clearCache = false)
        {
            if (_maps.Count > 0)
            {
                // Set before the maps start reloading, so their ItemsChanged reports count as
                // progress instead of rebuilding the items each time. A map the user cannot see
                // does not load, so it counts as loaded at once.
                IsLoading = true;
                foreach(ClassMap map in ClassMaps)
                {
                    if (map.AvailableForUser)
                    {
                        map.ReloadItems(clearCache);
                    }
                    else
                    {
                        ItemsLoadedCount++;
                    }
                }
            }
            else
            {
                OnItemsChanged();
            }
        }

        /// <summary>
        /// Pushes the current scope to each visible map. Maps the user cannot see count as loaded
        /// at once, so if none is visible the count reaches the total inside this loop and the
        /// items are rebuilt immediately. With no maps it only raises ItemsChanged.
        /// </summary>
        private void loadItems()
        {
            if (_maps.Count > 0)
            {
                IsLoading = true;
                foreach (ClassMap map in ClassMaps)
                {
                    if (map.AvailableForUser)
                    {
                        map.SetScope(StartDate, EndDate, BaseFilter);
                    }
                    else
                    {
                        ItemsLoadedCount++;
                    }
                }
            }
            else
            {
                OnItemsChanged();
            }
        }

        /// <summary>
        /// Rebuilds the merged set from the visible maps in ClassMaps order. When two maps share a
        /// key, the earlier map wins: if maps A and B both hold key "x", only A's item is added.
        /// </summary>
        private void updateItems()
        {
            _items.Clear();
            foreach (ClassMap map in ClassMaps)
            {
                if (map.AvailableForUser)
                {
                    foreach (KeyValuePair<string, CalendarItem> item in map.Items)
                    {
                        if (!_items.ContainsKey(item.Key))
                            _items.Add(item);
                    }
                }
            }
            OnItemsChanged();
        }

        /// <summary>
        /// The map is added only when the editor closes with OK. Adding it fires ClassMapsChanged,
        /// which hooks the map's events first, so items loaded by the following SetScope reach this
        /// view.
        /// </summary>
        public void ShowAddClassMapDialog()
        {
            ClassMap map = new ClassMap(this);
            using (ClassMapEditor editor = new ClassMapEditor(map))
            {
                if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _maps.Add(map);
                    map.SetScope(StartDate, EndDate, BaseFilter);
                }
            }
        }

        public void ShowEditClassMapDialog(ClassMap map)
        {
            using (ClassMapEditor editor = new ClassMapEditor(map))
                editor.ShowDialog();
        }

        public void DeleteMap(ClassMap m)
        {
            // Maps can be removed only from a private view, or from a common view when the session
            // may manage common views. Otherwise the call does nothing.
            if (CanEdit)
            {
                System.Windows.Forms.DialogResult r = System.Windows.Forms.MessageBox.Show("Are you sure you want to delete '" + m.Name + "'?", "Delete Class Map?", System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (r == System.Windows.Forms.DialogResult.OK)
                {
                    _maps.Remove(m);
                    // Removing the map already unhooked its events in ClassMapsChanged. The
                    // rebuild drops that map's items from the merged set.
                    updateItems();
                }
            }
        }

        public bool CanEdit
        {
            // Private views are always editable. A common view needs the session's right to manage
            // common views.
            get { return !_common || Vault.SessionInfo.CanManageCommonViews; }
        }
        public bool CanManageCommonViews
        {
            get { return Vault.SessionInfo.CanManageCommonViews; }
        }

        public void SetOriginal()
        {
            // "Changed" is the one notification name that does not set the flag again.
            _changed = false;
            NotifyPropertyChanged("Changed");
        }

        /// <summary>
        /// New maps get this view as their owner and have their events hooked. Removed maps are
        /// unhooked; this works because a new delegate for the same handler and target equals the
        /// one that was added.
        /// </summary>
        public void ClassMapsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LastModified = DateTime.UtcNow;
            if (e.NewItems != null)
            {
                foreach (object i in e.NewItems)
                {
                    ClassMap map = (ClassMap)i;
                    map.View = this;
                    map.PropertyChanged += new PropertyChangedEventHandler(ClassMapChanged);
                    map.ItemsChanged += new EventHandler(ClassMapItemsChanged);
                }
            }
            if (e.OldItems != null)
            {
                foreach (object i in e.OldItems)
                {
                    ClassMap map = (ClassMap)i;
                    map.PropertyChanged -= new PropertyChangedEventHandler(ClassMapChanged);
                    map.ItemsChanged -= new EventHandler(ClassMapItemsChanged);
                }
            }
            NotifyPropertyChanged("ClassMaps");
        }

        public void ClassMapChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged("ClassMaps");
        }

        public void ClassMapItemsChanged(object sender, EventArgs e)
        {
            // While loading, each map's report counts toward ItemsLoadedCount instead of
            // rebuilding, and only the final count triggers the rebuild.
            if (!IsLoading)
            {
                updateItems();
            }
            else
            {
                ItemsLoadedCount++;
            }
        }

        private void NotifyPropertyChanged(string info)
        {
            // Every notification except "Changed" marks the view as modified and stamps
            // LastModified, even inside BeginInit/EndInit. Only PropertyChanged is held back
            // there.
            if (info != "Changed")
            {
                _changed = true;
                LastModified = DateTime.UtcNow;
            }
            // ItemsChanged is raised for every property notification, whether or not any items
            // changed.
            OnItemsChanged();
            if (PropertyChanged != null && !_init)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }

        private void OnItemsChanged()
        {
            if (ItemsChanged != null)
            {
                ItemsChanged.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnProgressChanged()
        {
            if (ProgressChanged != null)
            {
                ProgressChanged.Invoke(this, EventArgs.Empty);
            }
        }

    }
}
