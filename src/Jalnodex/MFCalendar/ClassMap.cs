/*
 * Maps one vault object class onto a calendar view and keeps the calendar items for that class in
 * step with the vault. A date scope set through SetScope triggers ReloadItems. ReloadItems runs
 * the vault search on a background task through a month-based cache, then loadItems turns the
 * stored results into MFCalendarItem objects, and breakdown properties and workflow rules can
 * restyle or hide them. Most property setters go through NotifyPropertyChanged, which marks the
 * map as changed and, when PropertyChanged has listeners and no BeginInit/EndInit block is open,
 * rebuilds or reloads the items. Settings persist through XmlSerializer; Load deserializes a map
 * and then clears its changed flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using CyviRelAPI;
using CyviRel.AppUtils;

namespace Jalnodex.MFCalendar
{
    /// <summary>
    /// Every public read-write property without XmlIgnore is written under this root element.
    /// Colours are persisted through the HTML string properties, not the Color properties.
    /// </summary>
    [XmlRootAttribute("CyviRelCalendarClassMap", Namespace = "", IsNullable = false)]
    public class ClassMap : INotifyPropertyChanged, ISupportInitialize, GuidIdentifiable
    {
        #region Constants
        /// <summary>
        /// Sentinel for a map with no class chosen yet. Active is false and Name falls back to "New
        /// Class Map" while ClassID holds this value.
        /// </summary>
        public const int NOCLASS = -2;
        #endregion

        #region Private Members
        /// <summary>
        /// An empty or null name makes the Name getter fall back to the class name.
        /// </summary>
        private string _name;
        /// <summary>
        /// Left empty until the MapID getter first runs; the getter then creates a value.
        /// </summary>
        private Guid _mapID;
        /// <summary>
        /// VaultCalendar, Vault and Calendar all read through this field, so they throw while it is
        /// null. The parameterless constructor leaves it null.
        /// </summary>
        private CalendarView _view;
        /// <summary>
        /// Holds search results per FilterParam. Filter also asks it which months are already held,
        /// so it can narrow the date range of a new search.
        /// </summary>
        private ClassMapCache _cache;
        /// <summary>
        /// The background search started by the latest ReloadItems call; it is checked to decide
        /// whether a cancel is needed.
        /// </summary>
        private Task _worker;
        /// <summary>
        /// Cancelled and replaced by ReloadItems when a newer reload starts while a search is still
        /// running.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// _startDate, _endDate and _filter are assigned only in SetScope and in the lazy
        /// BaseFilter getter.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        private SearchConditions _filter;

        /// <summary>
        /// These explicit IDs are used only while UsesDefaultScheduleProperties is false. Turning
        /// off multi-day or timed mode sets the matching IDs to -1.
        /// </summary>
        private int _startDatePropID;
        private int _startTimePropID;
        private int _endDatePropID;
        private int _endTimePropID;

        private int _headerPropID;
        private string _headerText;
        private int _bodyPropID;
        private string _bodyText;

        private bool _useWFStateRules;

        /// <summary>
        /// Filled lazily by ObjTypeIcon. Nothing else in the class assigns it, so the first icon
        /// loaded is kept for the life of the map.
        /// </summary>
        private Image _objTypeIcon;

        /// <summary>
        /// Holds every item built from the last search results, keyed by getObjVerToString.
        /// loadItems reads it to reuse existing item objects across rebuilds.
        /// </summary>
        private Dictionary<string, CalendarItem> _allItems = new Dictionary<string, CalendarItem>();
        /// <summary>
        /// Holds the subset of _allItems still visible after workflow rules and breakdown
        /// properties have run; Items returns this dictionary.
        /// </summary>
        private Dictionary<string, CalendarItem> _filteredItems = new Dictionary<string, CalendarItem>();
        /// <summary>
        /// Written by the background task in ReloadItems. loadItems and UpdateClassMapItem read it.
        /// </summary>
        private ICollection<MFObjectVersionAndProperties> _searchResults = new Collection<MFObjectVersionAndProperties>();

        /// <summary>
        /// Error state of the last search, exposed through LoadError and LoadErrorMessage.
        /// </summary>
        private bool _error;
        private string _errMessage;
        /// <summary>
        /// True between BeginInit and EndInit. While it is set, NotifyPropertyChanged records the
        /// change but raises nothing and reloads nothing.
        /// </summary>
        private bool _init;
        /// <summary>
        /// The dirty flag. Every notification except "Changed" sets it, and SetOriginal clears it.
        /// </summary>
        private bool _changed;
        #endregion

        #region Public Members
        private int _classID = NOCLASS;
        private bool _active = true;

        private bool _multiDay = false;
        private bool _isTimed = true;

        private bool _useDefSpan = true;
        /// <summary>
        /// Minutes added to a start time when an end time is missing or earlier than the start. See
        /// getEndTime.
        /// </summary>
        private int _defSpanMinutes = 30;

        private bool _useDefProps = true;

        private ClassMapTextMode _headerMode = ClassMapTextMode.Default;
        private ClassMapTextMode _bodyMode = ClassMapTextMode.Default;

        private CalendarItemStyle _style = new CalendarItemStyle();

        private ObservableCollection<WorkflowStateStyleRule> _wfStyleRules = new ObservableCollection<WorkflowStateStyleRule>();

        /// <summary>
        /// Each entry is either an int property def ID, where 0 means the object type icon, or an
        /// Image. getIcons reads them in list order.
        /// </summary>
        private ObservableCollection<object> _icons = new ObservableCollection<object>();
        /// <summary>
        /// Icons per value list ID, keyed by value list item ID. A list is read from the vault once
        /// and then served from here.
        /// </summary>
        private IDictionary<int, Dictionary<int, Image>> _valueListImageCache = new Dictionary<int, Dictionary<int, Image>>();

        private bool creatable = false;

        private IDictionary<string, ObjectVersion> _failedItems = new Dictionary<string, ObjectVersion>();

        private string _customFilter = "";

        private ObservableCollection<BreakdownProperty> _bdProps = new ObservableCollection<BreakdownProperty>();

        /// <summary>
        /// Set while loadItems runs, so breakdown property events raised during a rebuild do not
        /// notify and start another rebuild.
        /// </summary>
        private bool _loading = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Wires the collection handlers first, so icons and breakdown properties added later
        /// notify the map and get linked to it.
        /// </summary>
        public ClassMap()
        {
            _icons.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(IconsChanged);
            _bdProps.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(BreakdownPropertiesChanged);
            _cache = new ClassMapCache();
            _cts = new CancellationTokenSource();
        }

        /// <summary>
        /// Chains to the parameterless constructor, then attaches the owning view that supplies the
        /// vault and calendar.
        /// </summary>
        public ClassMap(CalendarView classMapGroup)
            : this()
        {
            _view = classMapGroup;
        }
        #endregion

        #region Public Properties
        // Settings
        public Guid MapID
        {
            get 
            {
                // A map with no ID gets a new GUID the first time the ID is read. Assigning it
                // here raises no notification.
                if (this._mapID == System.Guid.Empty)
                {
                    _mapID = System.Guid.NewGuid();
                }
                return _mapID; 
            }
            set 
            {
                this._mapID = value;
                NotifyPropertyChanged("MapID");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Guid
        {
            // The "b" format wraps the GUID in braces, and the setter's Guid.Parse accepts that
            // form back.
            get { return this.MapID.ToString("b"); }
            set { this.MapID = System.Guid.Parse(value); }
        }

        /// <summary>
        /// Gives the map and each of its breakdown properties fresh IDs. The map's ID goes through
        /// the Guid setter, so it notifies as a change.
        /// </summary>
        public void GenerateNewGuids()
        {
            this.Guid = System.Guid.NewGuid().ToString("b");
            foreach (BreakdownProperty bdp in this.BreakdownProperties)
                bdp.GenerateNewGuids();
        }

        [XmlIgnore]
        public CalendarView View
        {
            get { return _view; }
            set { _view = value; }
        }

        [XmlIgnore]
        public VaultCalendar VaultCalendar
        {
            get { return _view.VaultCalendar; }
        }

        [XmlIgnore]
        public Vault Vault
        {
            get { return this.VaultCalendar.Vault; }
        }

        [XmlIgnore]
        public System.Windows.Forms.Calendar.Calendar Calendar
        {
            get
            {
                // The calendar control comes from the owning VaultCalendar, not from this map.
                return this.VaultCalendar.Calendar;
            }
        }

        [XmlIgnore]
        public int ObjTypeID
        {
            get
            {
                // Returns -1 when the class cannot be resolved, for example while ClassID is
                // NOCLASS.
                if (this.ObjClass != null)
                    return this.ObjClass.ObjectType;
                else
                    return -1;
            }
        }

        [XmlIgnore]
        public IObjectType ObjType
        {
            get
            {
                // Returns null on any failure of the lookup, including an ObjTypeID of -1.
                try
                {
                    return this.Vault.ObjectTypeOperations.GetObjectType(this.ObjTypeID);
                }
                catch
                {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public Image ObjTypeIcon
        {
            get {
                // Looks up the item numbered ClassID in value list 1 and uses its icon as a 16x16
                // PNG. If that item has no icon, the object type's icon is used instead. When
                // ObjClass is null, the getter returns null and caches nothing.
                if (this._objTypeIcon == null)
                {
                    if (ObjClass != null)
                    {
                        CyviRelAPI.ValueListItem vli = this.Vault.ValueListItemOperations.GetValueListItemByID(1, this.ClassID);
                        if (vli.Icon != null)
                        {
                            this._objTypeIcon = Image.FromStream(new MemoryStream(vli.GetIconAsPNG(16, 16)));
                        }
                        else
                        {
                            this._objTypeIcon = Image.FromStream(new MemoryStream(this.ObjType.GetIconAsPNG(16, 16)));
                        }
                    }
                }
                return this._objTypeIcon;
            }
        }

        public int ClassID
        {
            get { return this._classID; }
            set 
            {
                this._classID = value;
                NotifyPropertyChanged("ClassID");
            }
        }

        [XmlIgnore]
        public IObjectClass ObjClass
        {
            get 
            {
                try
                {
                    // Any failure of the lookup, such as an unknown ClassID, yields null instead
                    // of an exception.
                    return this.VaultCalendar.VaultObjClasses[this.ClassID];
                }
                catch
                {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public bool AvailableForUser
        {
            get
            {
                // True only when the vault, the object type and the class all resolve. The Vault
                // part throws rather than returning false while View is unset.
                return (this.Vault != null && 
                        this.ObjType != null && 
                        this.ObjClass != null);
            }
        }

        [XmlIgnore]
        public bool Active
        {
            get
            {
                // A map without a class always reads as inactive, whatever the stored flag says.
                if (this._classID == NOCLASS)
                    return false;
                else
                    return this._active;
            }
            set
            {
                // Only a real change notifies. When PropertyChanged has listeners,
                // NotifyPropertyChanged("Active") also raises ItemsChanged, so handlers then see
                // ItemsChanged twice.
                if (this._active != value)
                {
                    this._active = value;
                    NotifyPropertyChanged("Active");
                    OnItemsChanged();
                }
            }
        }

        [XmlIgnore]
        public IDictionary<string, CalendarItem> Items
        {
            get
            {
                // An inactive map returns a new empty dictionary on each call, so the caller never
                // sees its items and edits to the returned dictionary are lost.
                if (this.Active)
                    return _filteredItems;
                else
                    return new Dictionary<string, CalendarItem>();
            }
        }

        [XmlIgnore]
        public DateTime StartDate
        {
            get { return _startDate; }
            // Each date setter passes the other date and the current filter to SetScope, which
            // reloads whenever any of the three differs.
            set { SetScope(value, EndDate, BaseFilter); }
        }

        [XmlIgnore]
        public DateTime EndDate
        {
            get { return _endDate; }
            set { SetScope(StartDate, value, BaseFilter); }
        }

        [XmlIgnore]
        public SearchConditions BaseFilter
        {
            get
            {
                // Created on first read so that Filter can always clone it.
                if (_filter == null)
                    _filter = new SearchConditions();
                return _filter;
            }
            set { SetScope(StartDate, EndDate, value); }
        }

        [XmlIgnore]
        public SearchConditions Filter
        {

            // Builds the full vault search. It starts from a clone of BaseFilter, which stays
            // unchanged, then adds non-deleted, object type and class conditions. It then adds
            // date conditions over whole months that are narrowed by what the cache already holds,
            // and appends CustomFilter. For example, with a January-to-March scope, s is 1 January
            // and e is 31 March. If the cache holds January but not February, s moves to 1
            // February and the search covers February and March only.
            get
            {
                SearchConditions sc = BaseFilter.Clone();

                // Set Object & Class
                sc.excludeDeleted().ObjectTypeID(ObjTypeID).ObjectClassID(ClassID);

                DateTime s = GetInitialDate(this._startDate);
                DateTime e;
                DateTime toDate = this.GetInitialDate(this._endDate);
                toDate = toDate.AddMonths(1);
                e = toDate.AddDays(-1);

                // Advances the start a month at a time while that month is cached. It stops once
                // GetMonthDiff reports zero against the end, so s never passes e's month.
                if (this._cache.IsDataAvailable(s, s) && _cache.GetMonthDiff(s, e) > 0)
                {
                    do
                    {
                        s = s.AddMonths(1);
                        if (_cache.GetMonthDiff(s, e) == 0)
                        {
                            break;
                        }
                    } while (_cache.IsDataAvailable(s, s));
                }

                if (this._cache.IsDataAvailable(e, e) && _cache.GetMonthDiff(s, e) > 0)
                {
                    do
                    {
                        // The end moves to the last day of the month before, e.g. 30 April to 31
                        // March.
                        e = GetInitialDate(e).AddDays(-1);
                        if (_cache.GetMonthDiff(s, e) == 0)
                        {
                            break;
                        }
                    } while (_cache.IsDataAvailable(e, e));
                }

                // A multi-day map matches items whose span overlaps s..e. A single-day map matches
                // items whose start date lies in s..e.
                if (CanSpanMultipleDays)
                {
                    this.addSafeDateRangeIntersectsConditions(sc, StartDatePropertyDefID, EndDatePropertyDefID, s, e);
                }
                else
                {
                    this.addSafeDateBetweenConditions(sc, StartDatePropertyDefID, s, e);
                }

                if (CustomFilter != "")
                {
                    sc.AppendFromExportedSearchString(CustomFilter);
                }

                return sc;
            }
        }
        #region Appearance
        public string Name
        {
            get
            {
                // With no class resolved but ClassID not NOCLASS, ObjClass is null and reading its
                // Name throws.
                if (_name == null || _name == string.Empty)
                {
                    if (this._classID == NOCLASS)
                        return "New Class Map";
                    else
                        return this.ObjClass.Name;
                }
                else
                    return this._name;
            }
            set
            {
                this._name = value;
                NotifyPropertyChanged("Name");
            }
        }

        [XmlIgnore]
        public IDictionary<int, CyviRelAPI.PropertyDef> VaultProperties
        {
            // Asks the vault on every read; callers index it by property def ID.
            get { return this.Vault.GetVaultProperties(); }
        }

        public bool CanSpanMultipleDays
        {
            get { return _multiDay; }
            set
            {
                // Clearing multi-day mode drops the custom end-date property. EndDatePropertyDefID
                // still returns the vault default while default schedule properties are in use.
                _multiDay = value;
                if (!_multiDay)
                    _endDatePropID = -1;
                NotifyPropertyChanged("CanSpanMultipleDays");
            }
        }

        public bool CanBeTimed
        {
            get { return _isTimed; }
            set
            {
                // Clearing timed mode drops both custom time properties; the vault defaults are
                // unaffected.
                _isTimed = value;
                if (!_isTimed)
                {
                    _startTimePropID = -1;
                    _endTimePropID = -1;
                }
                NotifyPropertyChanged("CanBeTimed");
            }
        }

        public bool UsesDefaultDuration
        {
            get { return _useDefSpan; }
            set
            {
                _useDefSpan = value;
                NotifyPropertyChanged("UsesDefaultDuration");
            }
        }

        public int DefaultDurationMinutes
        {
            get { return _defSpanMinutes; }
            set
            {
                _defSpanMinutes = value;
                NotifyPropertyChanged("DefaultDurationMinutes");
            }
        }
        #endregion

        #region Scheduling
        public bool UsesDefaultScheduleProperties
        {
            get { return _useDefProps; }
            set
            {
                _useDefProps = value;
                NotifyPropertyChanged("UsesDefaultScheduleProperties");
            }
        }

        /// <summary>
        /// The four schedule getters return the VaultCalendar's defaults while
        /// UsesDefaultScheduleProperties is true. The setters always write the private field, so a
        /// value set then stays hidden until defaults are turned off.
        /// </summary>
        public int StartDatePropertyDefID
        {
            get
            {
                if (this.UsesDefaultScheduleProperties)
                    return this.VaultCalendar.StartDatePropertyDefID;
                else
                    return _startDatePropID;
            }
            set
            {
                _startDatePropID = value;
                NotifyPropertyChanged("StartDatePropertyDefID");
            }
        }

        public int StartTimePropertyDefID
        {
            get
            {
                if (this.UsesDefaultScheduleProperties)
                    return this.VaultCalendar.StartTimePropertyDefID;
                else
                    return _startTimePropID;
            }
            set
            {
                _startTimePropID = value;
                NotifyPropertyChanged("StartTimePropertyDefID");
            }
        }

        public int EndDatePropertyDefID
        {
            get
            {
                if (this.UsesDefaultScheduleProperties)
                    return this.VaultCalendar.EndDatePropertyDefID;
                else
                    return _endDatePropID;
            }
            set
            {
                _endDatePropID = value;
                NotifyPropertyChanged("EndDatePropertyDefID");
            }
        }

        public int EndTimePropertyDefID
        {
            get
            {
                if (this.UsesDefaultScheduleProperties)
                    return this.VaultCalendar.EndTimePropertyDefID;
                else
                    return _endTimePropID;
            }
            set
            {
                _endTimePropID = value;
                NotifyPropertyChanged("EndTimePropertyDefID");
            }
        }
        #endregion

        #region Text
        /// <summary>
        /// Default shows the object title, Property shows HeaderPropertyDefID's value, and Dynamic
        /// fills HeaderFormatString's placeholders. See getHeaderText.
        /// </summary>
        public ClassMapTextMode HeaderMode
        {
            get { return _headerMode; }
            set
            {
                _headerMode = value;
                NotifyPropertyChanged("HeaderMode");
            }
        }

        public int HeaderPropertyDefID
        {
            get { return _headerPropID; }
            set
            {
                _headerPropID = value;
                NotifyPropertyChanged("HeaderPropertyDefID");
            }
        }

        public string HeaderFormatString
        {
            get { return _headerText; }
            set
            {
                _headerText = value;
                NotifyPropertyChanged("HeaderFormatString");
            }
        }

        /// <summary>
        /// Same modes as HeaderMode, except that Default leaves the body empty.
        /// </summary>
        public ClassMapTextMode BodyMode
        {
            get { return _bodyMode; }
            set
            {
                _bodyMode = value;
                NotifyPropertyChanged("BodyMode");
            }
        }

        public int BodyPropertyDefID
        {
            get { return _bodyPropID; }
            set
            {
                _bodyPropID = value;
                NotifyPropertyChanged("BodyPropertyDefID");
            }
        }

        public string BodyFormatString
        {
            get { return _bodyText; }
            set
            {
                _bodyText = value;
                NotifyPropertyChanged("BodyFormatString");
            }
        }
        #endregion

        #region Styling Properties
        /// <summary>
        /// Assigning a new style raises no notification. The colour properties below read and write
        /// whichever style object is current.
        /// </summary>
        public CalendarItemStyle Style
        {
            get { return this._style; }
            set { _style = value; }
        }

        public bool UseWorkflowStyleRules
        {
            get { return _useWFStateRules; }
            set
            {
                _useWFStateRules = value;
                NotifyPropertyChanged("UseWorkflowStyleRules");
            }
        }        

        /// <summary>
        /// Replacing the collection notifies, but edits inside it do not, because no
        /// CollectionChanged handler is attached.
        /// </summary>
        public ObservableCollection<WorkflowStateStyleRule> WorkflowStyleRules
        {
            get { return _wfStyleRules; }
            set
            {
                _wfStyleRules = value;
                NotifyPropertyChanged("WorkflowStyleRules");
            }
        }   

        /// <summary>
        /// Excluded from XML; TextColorHTMLStr carries this value instead. The same holds for the
        /// other three colours.
        /// </summary>
        [XmlIgnore]
        public Color TextColor
        {
            get { return this._style.TextColor; }
            set 
            { 
                this._style.TextColor = value;
                NotifyPropertyChanged("TextColor");
            }
        }
        
        [XmlIgnore]
        public Color BorderColor
        {
            get { return this._style.BorderColor; }
            set 
            { 
                this._style.BorderColor = value;
                NotifyPropertyChanged("BorderColor");
            }
        }

        [XmlIgnore]
        public Color BackgroundColorTop
        {
            get { return this._style.FillColorTop; }
            set 
            { 
                this._style.FillColorTop = value;
                NotifyPropertyChanged("BackgroundColorTop");
            }
        }

        [XmlIgnore]
        public Color BackgroundColorBottom
        {
            get { return this._style.FillColorBottom; }
            set 
            { 
                this._style.FillColorBottom = value;
                NotifyPropertyChanged("BackgroundColorBottom");
            }
        }

        public string TextColorHTMLStr
        {
            // ColorTranslator gives a colour name for named colours and #RRGGBB otherwise. Alpha
            // is not kept across a save and load.
            get { return ColorTranslator.ToHtml(TextColor); }
            set { TextColor = ColorTranslator.FromHtml(value); }
        }

        public string BorderColorHTMLStr
        {
            get { return ColorTranslator.ToHtml(BorderColor); }
            set { BorderColor = ColorTranslator.FromHtml(value); }
        }

        public string BackgroundColorTopHTMLStr
        {
            get { return ColorTranslator.ToHtml(BackgroundColorTop); }
            set { BackgroundColorTop = ColorTranslator.FromHtml(value); }
        }

        public string BackgroundColorBottomHTMLStr
        {
            get { return ColorTranslator.ToHtml(BackgroundColorBottom); }
            set { BackgroundColorBottom = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Serialized as an array of int elements, so only property-ID entries map onto the
        /// declared XML item type.
        /// </summary>
        [XmlArray("Icons"), XmlArrayItem("Icon", typeof(int))]
        public ObservableCollection<object> Icons
        {
            get { return this._icons; }
        }

        public bool Creatable {
            get {
                return creatable;
            }
            set {
                creatable = value;
                NotifyPropertyChanged("Creatable");
            }            
        }
        #endregion

        [XmlIgnore]
        public bool Changed
        {
            get { return this._changed; }
        }

        [XmlIgnore]
        public bool LoadError
        {
            get { return this._error; }
        }

        [XmlIgnore]
        public string LoadErrorMessage
        {
            get { return this._errMessage; }
        }

        /// <summary>
        /// A non-blank value is parsed into a throwaway SearchConditions first, so an unparsable
        /// string throws here and the stored value stays unchanged. The value is stored trimmed,
        /// and a null value throws on Trim.
        /// </summary>
        public string CustomFilter
        {
            get { return this._customFilter; }
            set
            {
                if (value.Trim() != "")
                {
                    CyviRelAPI.SearchConditions sc = new SearchConditions();
                    // validate string
                    sc.AppendFromExportedSearchString(value);
                }
                this._customFilter = value.Trim();
                this.NotifyPropertyChanged("CustomFilter");
            }
        }

        public ObservableCollection<BreakdownProperty> BreakdownProperties
        {
            get { return this._bdProps; }
            set
            {
                // Moves the handler from the old collection to the new one. Only items added to
                // the new collection afterwards pass through BreakdownPropertiesChanged.
                if (_bdProps != null)
                    _bdProps.CollectionChanged -= BreakdownPropertiesChanged;

                _bdProps = value;
                _bdProps.CollectionChanged += BreakdownPropertiesChanged;

                NotifyPropertyChanged("BreakdownProperties");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region ISupportInitialize Members
        /// <summary>
        /// Changes made between BeginInit and EndInit still set _changed but raise no events and
        /// rebuild nothing.
        /// </summary>
        public void BeginInit()
        {
            this._init = true;
        }

        public void EndInit()
        {
            this._init = false;
            // Only a batch that changed something announces "All". That notification rebuilds the
            // items through the default branch of NotifyPropertyChanged.
            if (_changed)
            { NotifyPropertyChanged("All"); }
        }
        #endregion

        #region Loading Members
        /// <summary>
        /// Raised after each ReloadItems run that was not cancelled, once loadItems has finished.
        /// </summary>
        public event EventHandler Loaded;

        public static ClassMap Load(string filePath)
        {
            // The stream is closed after deserialization, even when it fails.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                return Load(fs);
        }

        public static ClassMap Load(Stream s)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ClassMap));
            ClassMap map = (ClassMap)serializer.Deserialize(s);
            // Deserialization runs the property setters, which set _changed, so it is cleared
            // here. A new map has no PropertyChanged listeners yet, so clearing it triggers no
            // reload.
            map.SetOriginal();
            return map;
        }

        /// <summary>
        /// Marks the current state as saved. When listeners exist, the "Changed" notification makes
        /// NotifyPropertyChanged start a full ReloadItems.
        /// </summary>
        public void SetOriginal()
        {
            _changed = false;
            NotifyPropertyChanged("Changed");
        }
        #endregion

        #region Scope Management
        public void SetScope(DateTime fromDate, DateTime toDate, SearchConditions baseFilter)
        {
            // The filter is compared by reference, so passing the same SearchConditions object
            // after editing it does not reload.
            if (this._startDate == fromDate && this._endDate == toDate && _filter == baseFilter)
                return;

            // A date whose ticks equal DateTime.MinValue's is stored as DateTime.MinValue itself.
            this._startDate = (fromDate.Ticks > DateTime.MinValue.Ticks) ? fromDate : DateTime.MinValue;
            this._endDate = (toDate.Ticks > DateTime.MinValue.Ticks) ? toDate : DateTime.MinValue;
            this._filter = baseFilter;
            // Any real change of scope starts a new background search.
            this.ReloadItems();
        }
        #endregion

        #region Searching
        /// <summary>
        /// Searches the vault (or the cache) for the items in the current scope and reloads the calendar items.
        /// </summary>
        /// <param name="removeCache"></param>
        public async void ReloadItems(bool removeCache = false)
        {
            // A load still running is cancelled and a fresh token is made for the new run. A
            // cancelled search keeps its results out of _searchResults and reloads nothing.
            if (_worker != null && !_worker.IsCompleted)
            {
                _cts.Cancel();
                _cts = new CancellationTokenSource();
            }
            // The token is taken after any replacement, so this run can only be cancelled by a
            // later call.
            CancellationToken token = this._cts.Token;
            _worker = Task.Run(() =>
            {
                string key;
                // A full-text search string on the calendar takes precedence over CustomFilter as
                // the text part of the cache key.
                if (string.IsNullOrEmpty(this.VaultCalendar.FullTextSearchString))
                    key = this.CustomFilter;
                else
                    key = this.VaultCalendar.FullTextSearchString;
                // The factory runs only when the cache needs a search for this key; removeCache is
                // handed to GetOrAdd. The key uses the unnarrowed StartDate and EndDate, while the
                // search itself uses the month-narrowed Filter.
                ICollection<MFObjectVersionAndProperties> found = this._cache.GetOrAdd(new FilterParam(this.StartDate, this.EndDate, key, this.CanSpanMultipleDays), () =>
                 {
                     // Filter is exported as a string and parsed into a fresh SearchConditions
                     // before the vault search runs.
                     string tl = Filter.GetAsExportedSearchString(MFSearchFlags.MFSearchFlagNone);
                     ICollection<MFObjectVersionAndProperties> objectList = new Collection<MFObjectVersionAndProperties>();

                     SearchConditions sc = new SearchConditions();
                     sc.AppendFromExportedSearchString(tl);
                     ObjectSearchResults results = this.Vault.Search(sc);
                     if (results.Count > 0)
                     {
                         ConvertToMFObjectVersionAndProperties(results, ref objectList);
                     }

                     return objectList;
                 }, removeCache);
                // The vault search is not given the token. A run cancelled meanwhile is stopped
                // only here, before it can overwrite _searchResults.
                token.ThrowIfCancellationRequested();
                this._searchResults = found;
            }, token);

            // A failed search marks the map with its error, and loadItems still runs, using
            // whatever _searchResults holds at that point.
            try
            {
                // When this call runs on the UI thread, everything after the await, including
                // loadItems, resumes there.
                await _worker;
                _error = false;
                _errMessage = null;
            }
            catch (Exception ex)
            {
                // A superseded run leaves error state and items to the newer run.
                if (token.IsCancellationRequested)
                    return;
                _error = true;
                _errMessage = ex.Message;
            }
            try
            {
                // Runs whether the search succeeded or failed. Any exception from building items
                // or from Loaded handlers ends up in the message box.
                this.loadItems();
                OnLoaded();
            }
            catch(Exception ex)
            {
                MessageBox.Show("There is some modifications happened from outside for this view. Please Refresh the Calendar!");
            }
        }

       

        /// <summary>
        /// The search results are indexed from 1. Properties for all versions come from one vault
        /// call, and entry i is paired with result i by position. EndDate is set only when an
        /// end-date property is configured and present on the object; otherwise it stays null.
        /// </summary>
        private void ConvertToMFObjectVersionAndProperties(ObjectSearchResults searchResults, ref ICollection<MFObjectVersionAndProperties> objectList)
        {
            ObjVers objVersions = searchResults.GetAsObjectVersions().GetAsObjVers();
            PropertyValuesOfMultipleObjects valuesOfMultipleObjects = this.Vault.ObjectPropertyOperations.GetPropertiesOfMultipleObjects(objVersions);
               
            for (int i = 1; i <= searchResults.Count; i++)
            {
                objectList.Add(new MFObjectVersionAndProperties
                {
                    ObjKey = getObjVerToString(searchResults[i].ObjVer),
                    ObjectVersion = searchResults[i],
                    Properties = valuesOfMultipleObjects[i],
                    StartDate = valuesOfMultipleObjects[i].SearchForProperty(StartDatePropertyDefID).Value.Value,
                    EndDate = (EndDatePropertyDefID > 0 &&
                                     valuesOfMultipleObjects[i].IndexOf(EndDatePropertyDefID) != -1) ? valuesOfMultipleObjects[i].SearchForProperty(EndDatePropertyDefID).Value.Value : null
                });
            }
        }

        /// <summary>
        /// Updates a MFobject in the class map with the object matching a given object ID
        /// </summary>
        /// <param name="objVer"></param>
        public void UpdateClassMapItem(ObjVer objVer, bool isDelete = false)
        {
            // Matches on the same key format loadItems uses. If ClassID or the schedule property
            // IDs changed since the search, nothing matches and the call returns silently. More
            // than one match throws from SingleOrDefault.
            MFObjectVersionAndProperties item = _searchResults.SingleOrDefault(r => r.ObjKey == getObjVerToString(objVer));
            if (item == null)
                return;
            if (isDelete)
            {
                // A deleted object is removed from both the current results and the cache, so a
                // later cached reload does not bring it back.
                _searchResults.Remove(item);
                _cache.RemoveItemFromCache(item);
            }
            else
            {
                // An update fetches the latest version and its properties and writes them into the
                // existing result entry before the rebuild.
                ObjVer latestObjVer = this.Vault.ObjectOperations.GetLatestObjVer(objVer.ObjID, false, false);
                ObjectVersionAndProperties versionAndProperties = this.Vault.ObjectOperations.GetObjectVersionAndProperties(latestObjVer, false);
                item.ObjectVersion = versionAndProperties.VersionData;
                item.Properties = versionAndProperties.Properties;
            }

            loadItems();
        }

        /// <summary>
        /// Fills an item from the object and this map's settings. Workflow rules may then override
        /// the colours, and breakdown properties may restyle or hide it. Each text, date and icon
        /// helper reads the object's properties from the vault again.
        /// </summary>
        public void updateCalendarItem(MFCalendarItem item)
        {
            ObjectVersion ov = item.ObjectVersion;
            item.StartDate = getStartTime(ov);
            item.EndDate = getEndTime(ov, item.StartDate);
            item.Text = getHeaderText(ov);
            item.Body = getBodyText(ov);
            item.Images = getIcons(ov);
            item.ForeColor = this.TextColor;
            item.BorderColor = this.BorderColor;
            item.BackgroundColorLighter = this.BackgroundColorTop;
            item.BackgroundColor = this.BackgroundColorBottom;
            item.Tag = ov;
            if (this.UseWorkflowStyleRules)
                foreach (WorkflowStateStyleRule rule in this.WorkflowStyleRules)
                    rule.ApplyStyle(item);

            // Breakdown properties run in collection order. Once one of them hides the item, the
            // rest are skipped.
            foreach (BreakdownProperty bdp in this.BreakdownProperties)
                if(bdp.AvailableForUser)
                {
                    bdp.ProcessCalendarItem(item);
                    if (!item.Visible)
                        break;
                }
        }
        #endregion

        #region Icons
        /// <summary>
        /// Triggered when icons list is modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void IconsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // When listeners exist, this notification rebuilds every item, so icon edits show at
            // once.
            NotifyPropertyChanged("Icons");
        }
        #endregion

        #region Breakdown Properties
        public void BreakdownPropertiesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A newly added breakdown property is linked to this map, made the only styling one if
            // it has ApplyStyles set, and watched for changes.
            if (e.NewItems != null)
                foreach (BreakdownProperty x in e.NewItems)
                {
                    x.ClassMap = this;
                    this.SetStylingBreakdownProperty(x);
                    x.PropertyChanged += BreakdownPropertyChanged;
                }
            if (e.OldItems != null)
            {
                foreach (BreakdownProperty x in e.OldItems)
                {                    
                    x.PropertyChanged -= BreakdownPropertyChanged;
                }
            }

            // Suppressed during loadItems, so resetting breakdown options there does not start a
            // nested rebuild.
            if(!_loading)
                this.NotifyPropertyChanged("BreakdownProperties");
        }

        public void BreakdownPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // "All" is included so that a batch change on a breakdown property also re-checks that
            // only one property applies styles.
            if (e.PropertyName == "ApplyStyles" || e.PropertyName == "All")
            {
                BreakdownProperty bdp = (BreakdownProperty)sender;
                this.SetStylingBreakdownProperty(bdp);
            }
            if (!this._loading)
                this.NotifyPropertyChanged("BreakdownProperties");
        }

        public void SetStylingBreakdownProperty(BreakdownProperty bdp)
        {
            // Keeps at most one breakdown property with ApplyStyles set: switching one on switches
            // all others off.
            if (bdp.ApplyStyles)
            {
                foreach (BreakdownProperty x in BreakdownProperties){                    
                    if(x != bdp)
                        x.ApplyStyles = false;
                }
            }
        }
        #endregion

        #region Creation and Updating
        /// <summary>
        /// Opens the vault's prefilled new-object window for this map's class. When a calendar
        /// range is selected, its dates and times are copied in. A successful save forces a search
        /// that bypasses the cache through ReloadItems(true).
        /// </summary>
        public void CreateNewItem()
        {
            ObjectCreationInfo info = new ObjectCreationInfo();
            info.SetObjectType(ObjTypeID, true);

            PropertyValues pvals = new PropertyValues();
            PropertyValue classValue = new PropertyValue();
            // The class property is set to this map's class, so the new object starts in this class.
            classValue.PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass;
            classValue.TypedValue.SetValue(MFDataType.MFDatatypeLookup, ClassID);
            pvals.Add(-1, classValue);

            if (this.Calendar.SelectedElementStart != null)
            {
                DateTime sdate, edate;
                // The selection may have been dragged backwards, so the earlier end becomes the
                // start.
                if (this.Calendar.SelectedElementStart.Date <= this.Calendar.SelectedElementEnd.Date)
                {
                    sdate = this.Calendar.SelectedElementStart.Date;
                    edate = this.Calendar.SelectedElementEnd.Date;
                }
                else
                {
                    sdate = this.Calendar.SelectedElementEnd.Date;
                    edate = this.Calendar.SelectedElementStart.Date;
                }

                PropertyValue startDateValue = new PropertyValue();
                startDateValue.PropertyDef = StartDatePropertyDefID;
                startDateValue.TypedValue.SetValue(MFDataType.MFDatatypeDate, sdate);
                pvals.Add(-1, startDateValue);

                // Times are set only for timed maps, outside full-day mode, and when the start is
                // not in the midnight hour. A selection starting at midnight therefore creates an
                // untimed item.
                if (this.CanBeTimed && this.Calendar.DaysMode != CalendarDaysMode.FullDay && sdate.Hour != 0)
                {
                    PropertyValue startTimeValue = new PropertyValue();
                    startTimeValue.PropertyDef = StartTimePropertyDefID;
                    startTimeValue.TypedValue.SetValue(MFDataType.MFDatatypeTime, sdate);
                    pvals.Add(-1, startTimeValue);

                    PropertyValue endTimeValue = new PropertyValue();
                    endTimeValue.PropertyDef = EndTimePropertyDefID;
                    // The time scale's integer value is added as minutes to the last selected
                    // slot. For example, a value of 30 with the last slot at 10:00 gives an end
                    // time of 10:30.
                    endTimeValue.TypedValue.SetValue(MFDataType.MFDatatypeTime, edate.AddMinutes((int)this.Calendar.TimeScale));
                    pvals.Add(-1, endTimeValue);
                }
                if (this.CanSpanMultipleDays)
                {
                    PropertyValue endDateValue = new PropertyValue();
                    endDateValue.PropertyDef = EndDatePropertyDefID;
                    endDateValue.TypedValue.SetValue(MFDataType.MFDatatypeDate, edate);
                    pvals.Add(-1, endDateValue);
                }
            }

            ObjectWindowResult owr = this.Vault.ObjectOperations.ShowPrefilledNewObjectWindow(this.Calendar.Handle, MFObjectWindowMode.MFObjectWindowModeInsert, info, pvals, null);
            if (owr.Result == MFObjectWindowResultCode.MFObjectWindowResultCodeOk)
            {
                this.ReloadItems(true);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds _allItems and _filteredItems from _searchResults. Existing item objects are
        /// reused by key, and each item is reset to visible before updateCalendarItem so that rules
        /// and breakdowns decide afresh. Breakdown options are reset before the pass and cleaned up
        /// after it. A duplicate key throws from _allItems.Add, which leaves ItemsChanged unraised.
        /// </summary>
        private void loadItems()
        {
            _loading = true;
            try
            {
                // A copy is needed because _allItems is cleared next but its items are still
                // looked up.
                Dictionary<string, CalendarItem> processedItems = _allItems.ToDictionary(k => k.Key, v => v.Value);

                _allItems.Clear();
                // A new dictionary is used rather than Clear, so a dictionary handed out earlier
                // by Items keeps its old contents.
                _filteredItems = new Dictionary<string, CalendarItem>();

                this._failedItems.Clear();

                foreach (BreakdownProperty bdp in BreakdownProperties){
                    bdp.ResetOptions();
                }

                foreach (MFObjectVersionAndProperties result in _searchResults)
                {
                    MFCalendarItem item = null;
                    string key = getObjVerToString(result.ObjectVersion.ObjVer);
                    if (processedItems.ContainsKey(key))
                    {
                        item = (MFCalendarItem)processedItems[key];
                    }

                    if (item == null)
                        item = new MFCalendarItem(this.Calendar, this, this.Vault, result.ObjectVersion, result.Properties);
                    else
                    {
                        item.ObjectVersion = result.ObjectVersion;
                        item.Properties = result.Properties;
                    }

                    item.Visible = true;
                    updateCalendarItem(item);

                    _allItems.Add(key, item);
                    if (item.Visible)
                    {
                        if(_filteredItems.ContainsKey(key))
                            _filteredItems.Remove(key);
                        _filteredItems.Add(key, item);
                    }
                }

                foreach (BreakdownProperty bdp in BreakdownProperties){
                    bdp.CleanUpOptions();
                }
            }
            finally
            {
                // Reset even when an item fails, so later breakdown changes notify again.
                _loading = false;
            }
            // Raised only after a rebuild that did not throw.
            OnItemsChanged();
        }

        private string getHeaderText(ObjectVersion ov)
        {
            string text = "";
            switch (this.HeaderMode)
            {
                case ClassMapTextMode.Default:
                    text = ov.Title;
                    break;
                case ClassMapTextMode.Property:
                    // Any failure reading the property leaves the header empty instead of failing
                    // the item.
                    try
                    {
                        PropertyValue pval = Vault.ObjectPropertyOperations.GetProperty(ov.ObjVer, this.HeaderPropertyDefID);

                        text = pval.GetValueAsLocalizedText();
                    }
                    catch
                    {
                    }
                    break;
                case ClassMapTextMode.Dynamic:
                    text = formatDynamicString(this.HeaderFormatString, ov);
                    break;
            }

            return text;
        }

        private string getBodyText(ObjectVersion ov)
        {
            string text = "";
            switch (this.BodyMode)
            {
                case ClassMapTextMode.Default:
                    break;
                case ClassMapTextMode.Property:
                    try
                    {
                        PropertyValue pval = Vault.ObjectPropertyOperations.GetProperty(ov.ObjVer, this.BodyPropertyDefID);

                        text = pval.GetValueAsLocalizedText();
                    }
                    catch
                    {
                    }
                    break;
                case ClassMapTextMode.Dynamic:
                    text = formatDynamicString(this.BodyFormatString, ov);
                    break;
            }

            return text;
        }
        /// <summary>
        /// Replaces the %propertyID% placeholders with the object's property values.
        /// </summary>
        /// <param name="formatStr"></param>
        /// <param name="ov"></param>
        /// <returns></returns>
        private string formatDynamicString(string formatStr, ObjectVersion ov)
        {
            string rstring = formatStr;
            CyviRelAPI.PropertyValues propBag = Vault.ObjectPropertyOperations.GetProperties(ov.ObjVer, false);
            Regex regex = new Regex("%(.*?)%");
            MatchCollection matches = regex.Matches(formatStr);

            foreach (Match m in matches)
            {
                string temp = m.Value.Replace("%", "");
                string rvalue;
                if (temp.Contains(":"))
                {
                    string[] formatTerms = temp.Split(':');
                    rvalue = propBag.SearchForProperty(Convert.ToInt16(formatTerms[1])).GetValueAsLocalizedText();
                }
                else
                {
                    try
                    {
                        rvalue = propBag.SearchForProperty(Convert.ToInt16(temp)).GetValueAsLocalizedText();
                    }
                    catch
                    {
                        rvalue = "";
                    }
                }
                // Replace substitutes every occurrence of the placeholder at once, so a repeated
                // placeholder is filled on its first match.
                rstring = rstring.Replace(m.Value, rvalue);
            }

            return rstring;
        }

        private DateTime getStartTime(ObjectVersion ov)
        {
            DateTime result;
            CyviRelAPI.PropertyValues propBag = Vault.ObjectPropertyOperations.GetProperties(ov.ObjVer, false);
            PropertyValue pval = propBag.SearchForProperty(StartDatePropertyDefID);
            // The date is parsed from localized text using the current culture.
            result = Convert.ToDateTime(pval.GetValueAsLocalizedText());

            // A time is merged only for timed maps whose object actually has a non-null start-time
            // property; otherwise the start stays at midnight.
            if (CanBeTimed && StartTimePropertyDefID > 0 && propBag.IndexOf(StartTimePropertyDefID) != -1)
            {
                PropertyValue tval = propBag.SearchForProperty(StartTimePropertyDefID);
                if (!(tval.TypedValue.IsNULL()))
                {
                    DateTime time = Convert.ToDateTime(tval.GetValueAsUnlocalizedText());
                    result = new DateTime(result.Year, result.Month, result.Day, time.Hour, time.Minute, time.Second);
                }
            }
            return result;
        }


        /// <summary>
        /// Works out the item's end from the end-date property, if used, and the end-time property,
        /// if present. A missing end time on a same-day item becomes the start plus
        /// DefaultDurationMinutes, or the full day for a midnight start. An untimed item ends at
        /// 23:59:59. For example, a start of 09:15 with no end time and a 30-minute default ends at
        /// 09:45.
        /// </summary>
        private DateTime getEndTime(ObjectVersion ov, DateTime startTime)
        {
            DateTime result;

            CyviRelAPI.PropertyValues propBag = Vault.ObjectPropertyOperations.GetProperties(ov.ObjVer, false);
            // Without a usable end date, the item ends on its start day.
            if (CanSpanMultipleDays && EndDatePropertyDefID > 0)
            {
                PropertyValue pval = propBag.SearchForProperty(EndDatePropertyDefID);
                if (!(pval.TypedValue.IsNULL()))
                {
                    result = Convert.ToDateTime(pval.GetValueAsUnlocalizedText());
                }
                else
                {
                    result = startTime;
                }
            }
            else
            {
                result = startTime;
            }

            if (CanBeTimed && EndTimePropertyDefID > 0 && 
                propBag.IndexOf(EndTimePropertyDefID) != -1)
            {
                PropertyValue pval = propBag.SearchForProperty(EndTimePropertyDefID);
                if (!(pval.TypedValue.IsNULL()))
                {
                    DateTime time = Convert.ToDateTime(pval.GetValueAsUnlocalizedText());
                    result = new DateTime(result.Year, result.Month, result.Day, time.Hour, time.Minute, time.Second);
                }
                else if(startTime.Date == result.Date)
                {
                    //Display 12AM start dates fully
                    if (startTime.Hour != 0)
                    {
                        result = new DateTime(result.Year, result.Month, result.Day, startTime.Hour, startTime.Minute, startTime.Second);
                        result = result.AddMinutes(this.DefaultDurationMinutes);
                    }
                    else
                    {
                        result = new DateTime(result.Year, result.Month, result.Day, 23, 59, 59);
                    }
                }
            }
            else
            {
                // Reached for untimed maps and for objects lacking the end-time property, so the
                // item fills the rest of its end day.
                result = new DateTime(result.Year, result.Month, result.Day, 23, 59, 59);
            }

            // An end before the start is clamped. For example, a start of 09:00 and an end of
            // 08:00 gives 09:00 for an untimed map, or 09:30 for a timed map with the 30-minute
            // default.
            if (result < startTime)
            {
                result = startTime;
                if (CanBeTimed)
                    result = result.AddMinutes(DefaultDurationMinutes);
            }
            return result;
        }

        private Collection<Image> getIcons(ObjectVersion ov)
        {
            Collection<Image> output = new Collection<Image>();
            // Entries are processed in list order. Any entry that is neither an int nor an Image
            // is ignored.
            foreach (object icon in this.Icons)
            {
                if (icon is int)
                {
                    if ((int)icon == 0)
                    {
                        output.Add(ObjTypeIcon);
                    }
                    else
                    {
                        // A property that cannot be read, or whose icons cannot be resolved,
                        // contributes no icons; the remaining entries still run.
                        try
                        {
                            CyviRelAPI.PropertyValue pv = Vault.ObjectPropertyOperations.GetProperty(ov.ObjVer, (int)icon);
                            addPropertyValueIcons(output, pv);
                        }
                        catch { }
                    }
                }
                else if (icon is Image)
                {
                    output.Add((Image)icon);
                }
            }
            return output;
        }

        private Dictionary<int, Image> getValueListImages(int valueListID)
        {
            Dictionary<int, Image> images;

            // Nothing in the class clears this cache, so icon changes in the vault are not picked
            // up by this map.
            if (_valueListImageCache.TryGetValue(valueListID, out images))
                return images;

            images = new Dictionary<int, Image>();
            CyviRelAPI.ValueListItems list = Vault.ValueListItemOperations.GetValueListItems(valueListID, false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);

            foreach (CyviRelAPI.ValueListItem vli in list)
            {
                // Items without an icon are left out, so their lookups add nothing.
                if (vli.Icon != null)
                {
                    images.Add(vli.ID, Image.FromStream(new MemoryStream(vli.GetIconAsPNG(16, 16))));
                }
            }
            _valueListImageCache.Add(valueListID, images);

            return images;
        }

        private void addPropertyValueIcons(Collection<Image> icons, PropertyValue propVal)
        {
            PropertyDef propDef = this.VaultProperties[propVal.PropertyDef];
            Dictionary<int, Image> images = getValueListImages(propDef.ValueList);

            Lookups lookups;
            // A single-select lookup is wrapped into a one-element Lookups, and a null value gives
            // an empty one. Multi-select values are read as Lookups directly.
            if (propDef.DataType == MFDataType.MFDatatypeLookup)
            {
                lookups = new Lookups();
                if (!propVal.TypedValue.IsNULL())
                { 
                    lookups.Add(-1, propVal.TypedValue.GetValueAsLookup()); 
                }
            }
            else
            {
                lookups = propVal.TypedValue.GetValueAsLookups();
            }

            foreach (Lookup lookup in lookups)
            {
                Image temp;
                if (images.TryGetValue(lookup.Item, out temp))
                {
                    icons.Add(temp);
                }
            }
        }

        /// <summary>
        /// Every notification except "Changed" marks the map dirty. Only when PropertyChanged has
        /// listeners and no init block is open is the event raised. In that case "Active" raises
        /// ItemsChanged, "Changed" starts a full ReloadItems with a new search, and any other name
        /// rebuilds items from the stored results.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (info != "Changed")
            {
                this._changed = true;
            }

            if (PropertyChanged != null && !_init)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
                switch (info)
                {
                    case "Active":
                        OnItemsChanged();
                        break;
                    case "Changed":
                        ReloadItems();
                        break;
                    default:
                        loadItems();
                        break;
                }
            }
        }

        private void OnLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, EventArgs.Empty);
            }
        }

        public event EventHandler ItemsChanged;

        private void OnItemsChanged()
        {
            if (ItemsChanged != null)
            { ItemsChanged(this, EventArgs.Empty); }
        }

        private string getObjVerToString(ObjVer objVer)
        {
            // The key combines object type, object ID, class and the two date property IDs, but no
            // version. For example, type 0, ID 42, class 3 and properties 1001/1002 give
            // "0_42_3_1001_1002", so a new version of an object keeps its existing item.
            return string.Format("{0}_{1}_{2}_{3}_{4}", objVer.Type, objVer.ID, ClassID, StartDatePropertyDefID, EndDatePropertyDefID);
        }
        #endregion

        #region SearchConditionsExtenders

        /// <summary>
        /// Both bounds are inclusive and are typed with the property's own data type from the
        /// vault.
        /// </summary>
        private void addSafeDateBetweenConditions(SearchConditions search, int propDefID, DateTime fromDate, DateTime toDate)
        {
            PropertyDef pd = VaultProperties[propDefID];

            search.AddPropertyCondition(propDefID, MFConditionType.MFConditionTypeGreaterThanOrEqual, pd.DataType, fromDate);
            search.AddPropertyCondition(propDefID, MFConditionType.MFConditionTypeLessThanOrEqual, pd.DataType, toDate);
        }

        /// <summary>
        /// Matches any item whose span overlaps the range: it must start on or before its end and
        /// end on or after its start. For example, an item running from late January into early
        /// February matches a February-only range.
        /// </summary>
        public void addSafeDateRangeIntersectsConditions(
            SearchConditions search,
            int startDatePropId,
            int endDatePropId,
            DateTime startDate,
            DateTime endDate)
        {
            PropertyDef pdStart = VaultProperties[startDatePropId];
            PropertyDef pdEnd = VaultProperties[endDatePropId];
            search.AddPropertyCondition(startDatePropId, MFConditionType.MFConditionTypeLessThanOrEqual, pdStart.DataType, endDate);
            search.AddPropertyCondition(endDatePropId, MFConditionType.MFConditionTypeGreaterThanOrEqual, pdEnd.DataType, startDate);
        }
        #endregion

        public void ShowItemsInTemporarySearchView()
        {
            string viewName = null;
            // The view name combines the owning view's name, this map's name and the scope, with
            // dates formatted dd-MMM-yyyy.
            viewName = "Calendar Items: " + View.Name + "." + Name + " " + StartDate.ToString("dd-MMM-yyyy") + " to " + EndDate.ToString("dd-MMM-yyyy");

            CyviRelAPI.View vTmp = new CyviRelAPI.View();
            vTmp.Name = viewName;

            SearchCriteria scTmp = new SearchCriteria();
            scTmp.SearchFlags = MFSearchFlags.MFSearchFlagNone;
            scTmp.ExpandUI = true;

            // Sorts the conditions of Filter into the criteria slots: any-field text becomes the
            // full-text search, the object type condition and the class condition get their
            // dedicated slots, and all others are added as extra conditions.
            foreach (SearchCondition sc in Filter)
            {
                if (sc.Expression.Type == MFExpressionType.MFExpressionTypeAnyField)
                {
                    scTmp.FullTextSearchString = sc.TypedValue.GetValueAsLocalizedText();
                    scTmp.FullTextSearchFlags = sc.Expression.DataAnyFieldFTSFlags;
                }
                else
                {
                    SearchConditionEx scEx = new SearchConditionEx();
                    scEx.SearchCondition = sc;
                    scEx.Enabled = true;
                    scEx.Ignored = false;
                    scEx.SpecialNULL = false;

                    if (sc.Expression.Type == MFExpressionType.MFExpressionTypeStatusValue && sc.Expression.DataStatusValueType == MFStatusType.MFStatusTypeObjectTypeID)
                    {
                        scTmp.ObjectTypeCondition = scEx;
                    }
                    else if (sc.Expression.Type == MFExpressionType.MFExpressionTypePropertyValue && sc.Expression.DataPropertyValuePropertyDef == (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass)
                    {
                        scTmp.FirstCondition = scEx;
                    }
                    else
                    {
                        scTmp.AdditionalConditions.Add(-1, scEx);
                    }
                }
            }

            bool success = false;
            int inc = 0;
            // A name clash makes the call fail, so the name gets " v1", " v2" and so on until it
            // is accepted. After 100 failed names the last failure is thrown to the caller.
            while (!success)
            {
                try
                {
                    vTmp = this.Vault.ViewOperations.AddTemporarySearchView(vTmp, scTmp, null);
                    success = true;
                }
                catch when (inc < 100)
                {
                    inc++;
                    vTmp.Name = viewName + " v" + inc.ToString();
                }
            }
            // Opens the view that the vault accepted, under whichever name finally worked.
            this.Vault.ViewOperations.ShowViewOrPropertyFolder(Calendar.Handle, vTmp.ID, null);
        }

        /// <summary>
        /// Writes an item's moved or resized dates back to the object. A multi-day span on a
        /// single-day map, or any time other than the full 00:00:00 to 23:59:59 day on an untimed
        /// map, is rejected with a message. After a rejection or a failure, loadItems redraws the
        /// items from the stored results, so the item snaps back.
        /// </summary>
        public void SaveDates(MFCalendarItem item)
        {
            try
            {
                PropertyValues proValues = new PropertyValues();

                bool success = true;

                proValues.Add(-1, createProperty(StartDatePropertyDefID, MFDataType.MFDatatypeDate, item.StartDate.Date));
                if (CanSpanMultipleDays)
                {
                    // The end date is saved only for multi-day maps, whose end-date property is
                    // the only one configured for it.
                    proValues.Add(-1, createProperty(EndDatePropertyDefID, MFDataType.MFDatatypeDate, item.EndDate.Date));
                }
                else if (item.StartDate.Date != item.EndDate.Date)
                {
                    success = false;
                    MessageBox.Show(string.Format("'{0}' ClassMap items cannot span multiple days.", this.Name), "Cannot Span Multiple Days", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                if (CanBeTimed)
                {
                    // Both times are written from the item's full start and end values.
                    proValues.Add(-1, createProperty(StartTimePropertyDefID, MFDataType.MFDatatypeTime, item.StartDate));
                    proValues.Add(-1, createProperty(EndTimePropertyDefID, MFDataType.MFDatatypeTime, item.EndDate));
                }
                else if (!(item.StartDate.TimeOfDay == new TimeSpan(0) && item.EndDate.TimeOfDay == new TimeSpan(23, 59, 59)))
                {
                    success = false;
                    MessageBox.Show(string.Format("'{0}' ClassMap items cannot have start and stop times.\n Only Dates.", this.Name), "Cannot Be Timed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                if (success)
                    item.SetProperties(proValues);
                else
                    this.loadItems();
            }
            catch
            {
                MessageBox.Show("An error occured while trying to update the item.");
                this.loadItems();
            }
        }

        private PropertyValue createProperty(int propDefID, MFDataType dataType, object value)
        {
            PropertyValue pv = new PropertyValue();
            pv.PropertyDef = propDefID;
            // The data type is given explicitly, so a time property takes only the time part of
            // the DateTime.
            pv.Value.SetValue(dataType, value);
            return pv;
        }

        private DateTime GetInitialDate(DateTime date)
        {
            // Returns the first day of the date's month with the time dropped; Filter uses it to
            // build whole-month ranges.
            return new DateTime(date.Year, date.Month, 1);
        }
    }
}
