/*
 * Connects a calendar control to views stored in the vault's named-value storage, and keeps the
 * control's items, a "New" menu and the stored views in step. Views are read from common and
 * per-user storage, deserialized from XML and merged into an observable collection. Handlers on
 * that collection save or delete views and hook each view's events. SetScope starts a load in
 * which every view reports back through ViewItemsChanged; once all have reported, their items are
 * merged into the control. Settings and saved state are stored per user as XML, and two timers
 * drive periodic refresh and automatic advancing of the view range.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CyviRelAPI;
using System.Windows.Forms.Calendar;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.IO;

namespace Jalnodex.MFCalendar
{
    public class VaultCalendar
    {
        /// <summary>
        /// Named-value namespace for views shared by all users; UserViewPath appends the user ID to
        /// make each user's own namespace.
        /// </summary>
        private const string ViewKey = "CyviRel.Calendar.Views";
        private const string SettingsKey = "CyviRel.Calendar.UserSettings";
        /// <summary>
        /// SavedStateNS appends the current user ID to this prefix with no separator.
        /// </summary>
        private const string StateKey = "CyviRel.Calendar.State";

        #region Fields

        // The cyvirel vault
        private string _vaultID;
        /// <summary>
        /// Cached connection; the Vault property rebinds it by matching _vaultID when the session
        /// is no longer logged in.
        /// </summary>
        private Vault _vault;

        // The calendar control
        private Calendar _cal;

        // The calendar views
        private ObservableCollection<CalendarView> _views;

        // The date and time properties used to set item dates
        private int _startDatePropID;
        /// <summary>
        /// These IDs are only stored and exposed through the properties below.
        /// </summary>
        private int _startTimePropID;
        private int _endDatePropID;
        private int _endTimePropID;

        // The basic searchconditions used to filter results
        private SearchConditions _filter;

        private ToolStripMenuItem _newMenu;

        // Number of views currently loaded
        private int _viewsLoaded;

        /// <summary>
        /// Lazily loaded by SavedStates and changed in memory by SetStateValue; it reaches the
        /// vault only when SaveState runs.
        /// </summary>
        private NamedValues _savedStates;

        /// <summary>
        /// Filled on first use by VaultObjTypes and then reused for the life of this object.
        /// </summary>
        private ICollection<ObjType> _objTypes;

        /// <summary>
        /// Keyed by class ID and filled on first use by VaultObjClasses.
        /// </summary>
        private IDictionary<int, IObjectClass> _objClasses;

        /// <summary>
        /// True from SetScope or Refresh until every view has reported its items through
        /// ViewItemsChanged.
        /// </summary>
        private bool _loading = false;

        /// <summary>
        /// Set while updateViews syncs from the vault, so ViewsChanged does not save, delete or
        /// rescope views that come from storage.
        /// </summary>
        private bool _viewsLoading = false;

        /// <summary>
        /// Merged items of all active views, keyed by the views' item keys; rebuilt from scratch by
        /// updateItems.
        /// </summary>
        private IDictionary<string, CalendarItem> _items = new Dictionary<string, CalendarItem>();

        #endregion

        #region Components

        /// <summary>
        /// Hooked once in loadSettings; each tick resyncs views from the vault and then reloads
        /// their items.
        /// </summary>
        private Timer _refreshTimer = new Timer();
        /// <summary>
        /// Set in loadSettings to tick once a minute and drive autoAdvance.
        /// </summary>
        private Timer _advanceTimer = new Timer();
        /// <summary>
        /// Guards the timer Tick subscriptions so repeated Reload calls do not add handlers again.
        /// </summary>
        private bool _timersHooked = false;

        /// <summary>
        /// Replaced by the deserialized per-user settings in loadSettings; this default stays if
        /// nothing valid is stored.
        /// </summary>
        private MFCalendarSettings _settings = new MFCalendarSettings();

        #endregion

        #region Events

        /// <summary>
        /// Raised whenever any view reports a progress change; listeners read the Progress property
        /// for the combined value.
        /// </summary>
        public event EventHandler ProgressChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the menu and the collection handler must exist before Reload fills
        /// _views, so each loaded view gets its menu entries and event hooks. The control's events
        /// are subscribed last.
        /// </summary>
        public VaultCalendar(Vault vault, Calendar calendar)
        {
            _vault = vault;
            _vaultID = _vault.GetGUID();
            _cal = calendar;
            _views = new ObservableCollection<CalendarView>();
            _filter = new SearchConditions();

            initNewItemMenu();

            _views.CollectionChanged += ViewsChanged;

            Reload();
            _cal.LoadItems += SetScope;
            _cal.ItemDatesChanged += CalendarItemDatesChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// When the cached vault is null or logged out, scans the client's vault connections for
        /// one whose ServerVaultGUID equals the stored GUID and binds to it. If none matches, the
        /// old reference is returned unchanged.
        /// </summary>
        public Vault Vault
        {
            get
            {
                if (_vault == null || !_vault.LoggedIn)
                {
                    var cyvirelClient = new CyviRelClientApplication();
                    var vaultConnections = cyvirelClient.GetVaultConnections();
                    foreach (VaultConnection vaultConnection in vaultConnections)
                    {
                        if (vaultConnection.ServerVaultGUID == _vaultID)
                        {
                            _vault = vaultConnection.BindToVault(0, true, false);
                        }
                    }
                }
                return _vault;
            }
        }

        public Calendar Calendar
        {
            get { return _cal; }
            set { _cal = value; }
        }

        public ObservableCollection<CalendarView> Views
        {
            get { return _views; }
        }

        public int StartDatePropertyDefID
        {
            get { return _startDatePropID; }
            set { _startDatePropID = value; }
        }

        public int StartTimePropertyDefID
        {
            get { return _startTimePropID; }
            set { _startTimePropID = value; }
        }

        public int EndDatePropertyDefID
        {
            get { return _endDatePropID; }
            set { _endDatePropID = value; }
        }

        public int EndTimePropertyDefID
        {
            get { return _endTimePropID; }
            set { _endTimePropID = value; }
        }

        /// <summary>
        /// Assigning a filter restarts loading for all views with the current day range.
        /// </summary>
        public SearchConditions Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                SetScope(null, null);
            }
        }

        public string FullTextSearchString { get; set; }

        /// <summary>
        /// Setting true resets ViewsLoadedCount to zero. Setting false merges the views' items into
        /// the control and restarts the refresh timer.
        /// </summary>
        public bool IsLoading
        {
            get { return _loading; }
            private set
            {
                _loading = value;
                if (value) ViewsLoadedCount = 0;
                else
                {
                    updateItems();
                    StartRefreshInterval();
                }
            }
        }

        /// <summary>
        /// Reaching the number of views ends loading. With no views, the reset to zero already
        /// satisfies 0 &gt;= 0, so a load finishes within SetScope itself.
        /// </summary>
        public int ViewsLoadedCount
        {
            get { return _viewsLoaded; }
            private set
            {
                _viewsLoaded = value;
                if (value >= _views.Count) IsLoading = false;
            }
        }

        /// <summary>
        /// Averages view progress over all views. Before any view has reported, only views already
        /// at 100 are counted. With two views at 100 and 40 and none reported, this gives 100 / 2 =
        /// 50; after one report it gives 140 / 2 = 70.
        /// </summary>
        public int Progress
        {
            get
            {
                var p = 0;
                foreach (CalendarView view in _views)
                {
                    if (ViewsLoadedCount != 0 || view.Progress == 100) p += view.Progress;
                }
                if (p > 0) p = p / _views.Count;
                return p;
            }
        }

        public ToolStripMenuItem NewCalendarItemMenu
        {
            get { return _newMenu; }
        }

        public MFCalendarSettings Settings
        {
            get { return _settings; }
        }

        #endregion

        #region Protected Properties

        protected string CommonViewPath
        {
            get { return ViewKey; }
        }

        /// <summary>
        /// Per-user view namespace, for example "CyviRel.Calendar.Views.User-5" for user ID 5.
        /// </summary>
        protected string UserViewPath
        {
            get { return "CyviRel.Calendar.Views.User-" + Vault.CurrentLoggedInUserID.ToString(); }
        }

        protected string SavedStateNS
        {
            get { return StateKey + Vault.CurrentLoggedInUserID.ToString(); }
        }

        /// <summary>
        /// Fetched from the vault once and then served from the cache, so changes made in the vault
        /// elsewhere are not seen until a new object is created.
        /// </summary>
        protected NamedValues SavedStates
        {
            get
            {
                if (_savedStates == null)
                {
                    _savedStates = Vault.NamedValueStorageOperations.GetNamedValues(MFNamedValueType.MFUserDefinedValue, SavedStateNS);
                }
                return _savedStates;
            }
        }

        /// <summary>
        /// Uses _vault directly rather than the rebinding Vault property.
        /// </summary>
        internal ICollection<ObjType> VaultObjTypes
        {
            get
            {
                if (_objTypes == null)
                {
                    _objTypes = new Collection<ObjType>();
                    ObjTypes objTypes = _vault.ObjectTypeOperations.GetObjectTypes();
                    foreach (ObjType objType in objTypes) _objTypes.Add(objType);
                }
                return _objTypes;
            }
        } 

        /// <summary>
        /// Class IDs are used as keys, so a list holding the same ID twice would make Add throw.
        /// </summary>
        internal IDictionary<int, IObjectClass> VaultObjClasses
        {
            get
            {
                if (_objClasses == null)
                {
                    _objClasses = new Dictionary<int, IObjectClass>();
                    ObjectClasses classList = _vault.ClassOperations.GetAllObjectClasses();
                    foreach (ObjectClass objClass in classList) _objClasses.Add(objClass.ID, objClass);
                }
                return _objClasses;
            }
        }

        #endregion

        /// <summary>
        /// Used both as the control's LoadItems handler and directly, which is why sender and e may
        /// be null. The range runs from midnight of the first shown day to one second before the
        /// day after the last. For days 1 to 7 it ends at 23:59:59 on day 7.
        /// </summary>
        public void SetScope(Object sender, CalendarLoadEventArgs e)
        {
            IsLoading = true;
            DateTime start = Calendar.Days[0].Date;
            DateTime end = Calendar.Days[Calendar.Days.Length-1].Date.AddDays(1).AddSeconds(-1);
            foreach (CalendarView view in _views)
            {
                view.SetScope(start, end, Filter);
            }
        }

        /// <summary>
        /// When several active views hold the same key, the first view in collection order wins.
        /// The control's items are then replaced with the merged list, sorted by StartDate with the
        /// latest first.
        /// </summary>
        private void updateItems()
        {
            _items.Clear();
            foreach (CalendarView view in _views)
            {
                if (view.Active)
                {
                    foreach (var kvp in view.Items)
                    {
                        if (!_items.ContainsKey(kvp.Key)) _items.Add(kvp);
                    }
                }
            }

            Calendar.Items.Clear();
            var itemList = _items.Select(c => c.Value).ToList();
            itemList.Sort(new Comparison<CalendarItem>((a, b) => b.StartDate.CompareTo(a.StartDate)));
            Calendar.Items.AddRange(itemList);
        }

        /// <summary>
        /// During a load, each call counts one view as finished, and the last one ends loading
        /// through ViewsLoadedCount. Outside a load, a change in any view remerges all items at
        /// once.
        /// </summary>
        public void ViewItemsChanged(Object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                updateItems();
            }
            else
            {
                ViewsLoadedCount++;
            }
        }

        /// <summary>
        /// Puts the calendar into loading state before asking views to reload, so their
        /// ItemsChanged callbacks are counted rather than merged one by one.
        /// </summary>
        public void Refresh()
        {
            this.IsLoading = true;
            foreach (CalendarView view in _views)
            {
                view.ReloadItems(true);
            }            
        }

        /// <summary>
        /// Clear raises a Reset notification whose OldItems is null, so ViewsChanged deletes
        /// nothing from the vault here. updateViews then refills the views from storage.
        /// </summary>
        public void Reload()
        {
            _views.Clear();
            updateViews();
            loadSettings();
        }

        /// <summary>
        /// Views the user cannot edit are ignored without a prompt. Removing the view lets
        /// ViewsChanged unhook it and delete it from storage.
        /// </summary>
        public void DeleteView(CalendarView view)
        {
            if (!view.CanEdit) return;
            DialogResult result = MessageBox.Show("Are you sure you want to delete '" + view.Name + "' and all its contents?", "Delete Calendar View?", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                _views.Remove(view);
            }
        }
        
        /// <summary>
        /// The view is added only if the editor is confirmed. Adding it makes ViewsChanged scope it
        /// to the shown days and save it.
        /// </summary>
        public void ShowNewViewDialog()
        {
            CalendarView v = new CalendarView(this, "New Calendar View");
            CalendarViewEditor editor = new CalendarViewEditor(v);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                Views.Add(v);
            }
        }

        /// <summary>
        /// Changes made in the editor are saved through the view's PropertyChanged events rather
        /// than here.
        /// </summary>
        public void ShowEditViewDialog(CalendarView view)
        {
            CalendarViewEditor editor = new CalendarViewEditor(view);
            editor.ShowDialog();
        }
        
        /// <summary>
        /// Removed views are unhooked and their menu entries are dropped. Added views are hooked,
        /// and only their maps marked AvailableForUser get menu entries. Storage is only touched
        /// when the change did not come from updateViews.
        /// </summary>
        public void ViewsChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        
            if (e.OldItems!=null)
            {
                foreach (Object V in e.OldItems)
                {
                    CalendarView v = (CalendarView)V;
                    v.ClassMaps.CollectionChanged -= MapsChanged;
                    foreach (ClassMap m in v.ClassMaps)
                    {
                        newMenuRemoveItem(m);
                    }
                    v.ItemsChanged -= ViewItemsChanged;
                    v.PropertyChanged -= ViewPropertyChanged;
                    v.ProgressChanged -= ViewProgressChanged;
                    if (!_viewsLoading) deleteView(v);
                }
            }
            if (e.NewItems != null)
            {
                foreach (Object V in e.NewItems)
                {
                    CalendarView v = (CalendarView)V;
                    v.ClassMaps.CollectionChanged += MapsChanged;
                    foreach (ClassMap m in v.ClassMaps)
                    {
                        if (m.AvailableForUser) newMenuAddItem(m);
                    }
                    v.ItemsChanged += ViewItemsChanged;
                    v.PropertyChanged += ViewPropertyChanged;
                    v.ProgressChanged += ViewProgressChanged;
                    // A view the user adds or imports gets the calendar's scope at once.
                    if (!_viewsLoading) v.SetScope(Calendar.Days[0].Date, Calendar.Days[Calendar.Days.Length - 1].Date.AddDays(1).AddSeconds(-1), Filter);
                    if (!_viewsLoading) saveView(v);
                } 
            }
        }

        /// <summary>
        /// Any view change refreshes all menu entries, because an entry's enabled state also
        /// depends on its view being active.
        /// </summary>
        private void ViewPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CalendarView v = (CalendarView)sender;
            updateMenuItems();
            
            // If it's not changing active or changed, we need to save it to the vault.
            if (!(e.PropertyName.Equals("Active") || e.PropertyName.Equals("Changed")))
            {
                if (v.CanEdit) saveView(v);
                // When the sharing of a view changes, it is saved to its new storage by the line
                // above. The copy in the other storage is then removed by deleteView with
                // fromAlternateStorage set.
                if ((Vault.SessionInfo.CanManageCommonViews) && (e.PropertyName.Equals("All") || e.PropertyName.Equals("Common"))) deleteView(v, true);
            }
        }
        
        /// <summary>
        /// Keeps the New menu in step with the class maps a view gains or loses.
        /// </summary>
        public void MapsChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems!=null) foreach (Object M in e.OldItems) newMenuRemoveItem((ClassMap)M);
            if (e.NewItems!=null) foreach (Object M in e.NewItems) newMenuAddItem((ClassMap)M);
        }

        /// <summary>
        /// Each menu entry carries its ClassMap in Tag, set by newMenuAddItem.
        /// </summary>
        public void NewMenuItemClick(Object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ClassMap cm = (ClassMap)menuItem.Tag;
            cm.CreateNewItem();
        }
        
        /// <summary>
        /// Stores the settings XML under the user's ID inside the shared SettingsKey namespace; any
        /// failure is only shown to the user.
        /// </summary>
        public void SaveSettings()
        {
            NamedValues vals = new NamedValues();
            string key = Vault.CurrentLoggedInUserID.ToString();
            try
            {
                vals[key] = this.Serialize<MFCalendarSettings>(Settings);
                Vault.NamedValueStorageOperations.SetNamedValues(MFNamedValueType.MFUserDefinedValue, SettingsKey, vals);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads from the cached SavedStates, so a key set by SetStateValue is visible here before
        /// SaveState runs.
        /// </summary>
        public T GetSavedState<T>(string key)
        {
            return Deserialize<T>(SavedStates[key]);
        }

        /// <summary>
        /// Changes only the cached collection; call SaveState afterwards to write it to the vault.
        /// </summary>
        public void SetStateValue<T>(string key, T obj)
        {
            var val = Serialize<T>(obj);
            SavedStates[key] = val;
        }

        public void SaveState()
        {
            Vault.NamedValueStorageOperations.SetNamedValues(MFNamedValueType.MFUserDefinedValue, SavedStateNS, SavedStates);
        }

        /// <summary>
        /// Serializes with the serializer for T into memory and decodes the bytes as UTF-8 text.
        /// </summary>
        public string Serialize<T>(object obj)
        {
            string s;
            XmlSerializer xs = new XmlSerializer(typeof(T));
            var ms = new System.IO.MemoryStream();
            xs.Serialize(ms, obj);
            s = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return s;
        }

        /// <summary>
        /// Throws if the data is not valid XML for T, for example when a saved state key is missing
        /// or empty.
        /// </summary>
        public T Deserialize<T>(string data)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            StringReader ms = new StringReader(data);
            return (T)xs.Deserialize(ms);
        }

        #region Saving and Loading

        /// <summary>
        /// The view's Guid is used as the value name, so saving again overwrites the earlier copy
        /// in the same storage.
        /// </summary>
        private void saveView(CalendarView view)
        {
            // Serialize the view
            string serializedView = this.Serialize<CalendarView>(view);

            NamedValues vals = new NamedValues();

            vals[view.Guid] = serializedView;

            MFNamedValueType vType = view.Common ? MFNamedValueType.MFUserDefinedCommonValue : MFNamedValueType.MFUserDefinedValue;
            string key = view.Common ? CommonViewPath : UserViewPath;
            Vault.NamedValueStorageOperations.SetNamedValues(vType, key, vals);
        }

        public void deleteView(CalendarView view)
        {
            deleteView(view, false);
        }

        /// <summary>
        /// The XOR picks the storage: with fromAlternateStorage false the view's own storage is
        /// used, and with it true the other one. For a common view with the flag set, true ^ true
        /// is false, so the per-user copy is removed. Failures are ignored.
        /// </summary>
        public void deleteView(CalendarView view, Boolean fromAlternateStorage)
        {
            Strings vals = new Strings();
            vals.Add(-1, view.Guid);
            MFNamedValueType vType = view.Common^fromAlternateStorage ? MFNamedValueType.MFUserDefinedCommonValue : MFNamedValueType.MFUserDefinedValue;
            string key = view.Common^fromAlternateStorage ? CommonViewPath : UserViewPath;
            try
            {
                Vault.NamedValueStorageOperations.RemoveNamedValues(vType, key, vals);
            }
            catch { }

        }

        /// <summary>
        /// Numbers the views of one kind as "0", "1" and so on. It then pads with empty values up
        /// to the count of names already stored under ViewKey, so leftover numbered entries get
        /// blanked.
        /// </summary>
        private NamedValues getViewsInNamedValues(Boolean common)
        {
            NamedValues vals = new NamedValues();
            Int32 i = 0;
            foreach (CalendarView v in Views)
            {
                if (v.Common == common)
                {
                    XmlSerializer xs = new XmlSerializer(typeof(CalendarView));
                    var ms = new System.IO.MemoryStream();
                    xs.Serialize(ms, v);
                    var s = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                    vals[i++.ToString()] = s;
                }
            }

            MFNamedValueType vType = common ? MFNamedValueType.MFUserDefinedCommonValue : MFNamedValueType.MFUserDefinedValue;
            var stored = Vault.NamedValueStorageOperations.GetNamedValues(vType, ViewKey);
            for (; i < stored.Names.Count; i++)
            {
                vals[i.ToString()] = "";
            }

            return vals;
        }

        /// <summary>
        /// With AddExtension and DefaultExt set, the suggested name becomes "&lt;view
        /// name&gt;.CalendarView.xml" unless the user changes it.
        /// </summary>
        public void Export(CalendarView cv)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.FileName = cv.Name + ".CalendarView";
            sfd.DefaultExt = ".xml";
            sfd.Filter = "XML Document|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(CalendarView));
                TextWriter tw = new StreamWriter(sfd.FileName);
                xs.Serialize(tw, cv);
                tw.Close();
            }
            sfd.Dispose();
        }

        public void Import()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "XML Document|*.xml";
            ofd.DefaultExt = ".xml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(CalendarView));
                var fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                // DTDs are ignored and no resolver is set, so the file cannot pull in external
                // entities.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                var reader = XmlReader.Create(fs, readerSettings);
                CalendarView cv;
                // A file that is not an exported view is refused with a message, and the file is
                // closed either way.
                try
                {
                    cv = (CalendarView)xs.Deserialize(reader);
                }
                catch (InvalidOperationException)
                {
                    MessageBox.Show("The file is not an exported calendar view.", "Import View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ofd.Dispose();
                    return;
                }
                finally
                {
                    reader.Close();
                    fs.Close();
                }
                // The imported view is bound to this calendar and kept private. It gets new Guids
                // so it cannot overwrite a stored view that has the same identity.
                cv.VaultCalendar = this;
                cv.Common = false;
                cv.GenerateNewGuids();
                try
                {
                    // Adding runs ViewsChanged, which scopes and saves the view; if that throws,
                    // the half-added view is taken out again.
                    Views.Add(cv);
                }
                catch
                {
                    MessageBox.Show("An error occured while importing the view. \n\nThis usually means the view was not created for this vault, \nor the vault has changed significantly since the view was exported.", "Import View", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Views.Remove(cv);
                }
            }
            ofd.Dispose();
        }
        #endregion

        #region Misc. private functions

// Settings
        private void loadSettings()
        {
            // With no user ID nothing is loaded, and neither timer is started or hooked. A missing
            // or unreadable settings value leaves the current settings in place.
            NamedValues vals = Vault.NamedValueStorageOperations.GetNamedValues(MFNamedValueType.MFUserDefinedValue, SettingsKey);
            string key = Vault.CurrentLoggedInUserID.ToString();

            if (!string.IsNullOrEmpty(key))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(MFCalendarSettings));
                    StringReader sr = new StringReader((string)vals[key]);
                    _settings = (MFCalendarSettings)xs.Deserialize(sr);
                }
                catch (Exception) { }

                // Each refresh tick first syncs the view list from the vault and then reloads
                // every view's items. The ticks are hooked on the first load only, so a later
                // Reload does not add them again.
                if (!_timersHooked)
                    _refreshTimer.Tick += (sender, e) =>
                    {
                        updateViews();
                        Refresh();
                    };
                StartRefreshInterval();

                // Unsubscribing first keeps a single handler when loadSettings runs again on the
                // same settings object.
                Settings.PropertyChanged -= SettingsChanged;
                Settings.PropertyChanged += SettingsChanged;

                // 60,000 ms, so autoAdvance checks the clock once a minute.
                _advanceTimer.Interval = 1000 * 60;
                if (!_timersHooked)
                    _advanceTimer.Tick += (sender, e) =>
                    {
                        autoAdvance();
                    };
                _advanceTimer.Start();
                _timersHooked = true;
            }
        }

// Views

        private MFNamedValueType getStorageType(Boolean common)
        {
            return common ? MFNamedValueType.MFUserDefinedCommonValue : MFNamedValueType.MFUserDefinedValue;
        }

        private String getStorageKey(Boolean common)
        {
            return common ? CommonViewPath : UserViewPath;
        }

        /// <summary>
        /// Reads common storage first and then the user's. When both hold the same Guid, the common
        /// copy is kept. Each value is deserialized separately, so one bad entry does not stop the
        /// others.
        /// </summary>
        private IDictionary<String, CalendarView> getViewsFromVault()
        {
            var retViews = new Dictionary<String, CalendarView>();

            foreach (Boolean common in new Boolean[] { true, false })
            {
                var type = getStorageType(common);
                var key = getStorageKey(common);
                var savedViews = Vault.NamedValueStorageOperations.GetNamedValues(type, key);
                foreach (string val in savedViews.Names)
                {                    
                    try
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(CalendarView));
                        StringReader sr = new StringReader((string)savedViews[val]);
                        CalendarView view = (CalendarView)xs.Deserialize(sr);
                        view.VaultCalendar = this;
                        if (!retViews.ContainsKey(view.Guid))
                            retViews.Add(view.Guid, view);
                        
                        // Names shorter than three characters, like the numbered names written by
                        // getViewsInNamedValues, are removed and the view is stored again under
                        // its Guid.
                        if (val.Length < 3)
                        {
                            // move it to a guid!
                            Strings strings = new CyviRelAPI.Strings();
                            strings.Add(-1, val);
                            Vault.NamedValueStorageOperations.RemoveNamedValues(type, key, strings);
                            saveView(view);
                        }

                    }

                    catch (Exception) 
                    {
                        // this could be an empty value, but anything else that fails to load is removed
                        if ((string)savedViews[val] != "" && (string)savedViews[val] != null)
                        {
                            Strings strings = new CyviRelAPI.Strings();
                            strings.Add(-1, val);
                            Vault.NamedValueStorageOperations.RemoveNamedValues(type, key, strings);
                        }
                    }
                }
            }
            return retViews;
        }

        /// <summary>
        /// Views missing from the vault are removed unless they are being edited. A stored view
        /// with a later LastModified replaces the local one, again unless it is being edited. The
        /// replacement takes over the view's Active flag and the Active flag of each class map with
        /// the same MapID.
        /// </summary>
        private void updateViews()
        {
            _viewsLoading = true;
            var views = getViewsFromVault();

            
            Collection<CalendarView> RemoveList = new Collection<CalendarView>();
            foreach (CalendarView v in _views)
            {
                if (!views.ContainsKey(v.Guid) && !v.InEditMode) RemoveList.Add(v);
            }
            foreach (CalendarView v in RemoveList) _views.Remove(v);

            foreach (var view in views)
            {
                Boolean found = false;
                CalendarView toRemove = null;
                foreach (CalendarView existingView in _views)
                {
                    if (view.Key == existingView.Guid)
                    {
                        found = true;
                        if (view.Value.LastModified > existingView.LastModified && !existingView.InEditMode) toRemove = existingView;
                        break;
                    }
                }
                if (!found)
                {
                    _views.Add(view.Value);
                }
                else if (toRemove != null)
                {
                    view.Value.Active = toRemove.Active;
                    foreach (ClassMap map in view.Value.ClassMaps)
                    {
                        foreach (ClassMap map2 in toRemove.ClassMaps)
                        {
                            if (map.MapID == map2.MapID)
                            {
                                map.Active = map2.Active;
                                break;
                            }
                        }
                    }
                    _views.Remove(toRemove);
                    _views.Add(view.Value);
                }
            }
            _viewsLoading = false;
        }
        #endregion

        #region New Item Menu
        /// <summary>
        /// The menu starts disabled and is enabled once newMenuAddItem adds its first entry.
        /// </summary>
        private void initNewItemMenu()
        {
            _newMenu = new ToolStripMenuItem();
            _newMenu.Text = "New";
            _newMenu.Name = "NewCalendarItemMenu";
            _newMenu.Enabled = false;
        }
        
        /// <summary>
        /// The entry is hidden when the class cannot be created and disabled when the map is
        /// inactive.
        /// </summary>
        private void newMenuAddItem(ClassMap m)
        {            
            ToolStripMenuItem newMenuClassItem = new ToolStripMenuItem();
            newMenuClassItem.Tag = m;
            newMenuClassItem.Text = m.ObjClass.Name + "...";
            newMenuClassItem.Visible = m.Creatable;
            newMenuClassItem.Enabled = m.Active;
            newMenuClassItem.Click+=this.NewMenuItemClick;
            this._newMenu.DropDownItems.Add(newMenuClassItem);
            this._newMenu.Enabled = true;
        }

        /// <summary>
        /// Entries are matched by reference on Tag. Once the last entry is gone, the parent menu is
        /// disabled.
        /// </summary>
        private void newMenuRemoveItem(ClassMap m)
        {
            foreach (ToolStripMenuItem menuItem in this._newMenu.DropDownItems)
            {
                if (menuItem.Tag == m)
                {
                    this._newMenu.DropDownItems.Remove(menuItem);
                    break;
                }
            }
            if (this._newMenu.DropDownItems.Count<1)
            {
                this._newMenu.Enabled = false;
            }
        }
        
        /// <summary>
        /// Unlike newMenuAddItem, this also requires the owning view to be active before an entry
        /// is enabled.
        /// </summary>
        private void updateMenuItems()
        {
            foreach (ToolStripMenuItem menuItem in this._newMenu.DropDownItems)
            {
                ClassMap m = (ClassMap)menuItem.Tag;
                menuItem.Text = m.ObjClass.Name + "...";
                menuItem.Visible = m.Creatable;
                menuItem.Enabled = m.Active && m.View.Active;
            }
        }
        #endregion

        #region Events

        private void OnProgressChanged()
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, EventArgs.Empty);
            }
        }

        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Refresh":
                case "RefreshInterval":
                    StartRefreshInterval();
                    break;
            }
            SaveSettings();
        }

        /// <summary>
        /// RefreshInterval is taken as seconds; 300 gives a 300,000 ms timer. The timer is always
        /// stopped first, so a disabled refresh stays off.
        /// </summary>
        private void StartRefreshInterval()
        {
            _refreshTimer.Stop();
            if (Settings.Refresh)
            {
                _refreshTimer.Interval = (Settings.RefreshInterval) * 1000;
                _refreshTimer.Start();
            }
        }

        /// <summary>
        /// Advances only on a tick that falls in the 00:00 minute. Day mode also needs the control
        /// in Expanded days mode and shifts one day. Week mode needs today to be the control's
        /// first day of week and shifts seven days. For a Monday-first calendar, a tick at Monday
        /// 00:00:30 moves ViewStart and ViewEnd forward by seven days.
        /// </summary>
        private void autoAdvance()
        {
            if (Settings.AutoAdvance)
            {
                DateTime dt = DateTime.Now;
                Boolean advance = false;
                Int32 days = 0;
                switch (Settings.AdvanceMode)
                {
                    case CalendarAdvanceMode.Day:
                        advance = dt.Hour == 0 && dt.Minute == 0 && Calendar.DaysMode == CalendarDaysMode.Expanded;
                        days = 1;
                        break;
                    case CalendarAdvanceMode.Week:
                        advance = dt.Hour == 0 && dt.Minute == 0 && dt.DayOfWeek == Calendar.FirstDayOfWeek;
                        days = 7;
                        break;
                }
                if (advance)
                {
                    Calendar.SetViewRange(Calendar.ViewStart.AddDays(days), Calendar.ViewEnd.AddDays(days));
                }
            }
        }

        /// <summary>
        /// Every item shown here is expected to be an MFCalendarItem, and its class map writes the
        /// moved or resized dates back.
        /// </summary>
        private void CalendarItemDatesChanged(object sender, CalendarItemEventArgs e)
        {
            var calItem = (MFCalendarItem)e.Item;
            calItem.ClassMap.SaveDates(calItem);
        }

        #endregion

        #region views cleanup
        /// <summary>
        /// Drops class maps whose object type or class no longer resolves. They are collected
        /// first, because removing items while enumerating the collection is not allowed.
        /// </summary>
        private void proofView(CalendarView view)
        {
            // remove obsolete class maps
            var remove = new List<ClassMap>();

            foreach (ClassMap map in view.ClassMaps)
            {
                if (map.ObjType == null || map.ObjClass == null)
                {
                    remove.Add(map);
                }
            }
            foreach (ClassMap map in remove) view.ClassMaps.Remove(map);
        }

        /// <summary>
        /// Forwards any single view's progress change as this calendar's ProgressChanged event.
        /// </summary>
        private void ViewProgressChanged(object sender, EventArgs e)
        {
            OnProgressChanged();
        }


        #endregion



    }
}
