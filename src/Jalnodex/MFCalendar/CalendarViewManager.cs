/*
 * Stores calendar views and class maps as XML in the vault's named-value storage. Common items go
 * to folder configuration under the public key, and private ones go to user-defined values under a
 * key that contains the current user's ID. Each type has an index whose names are item ids and
 * whose values are the time each id was added. Each item is stored under its own key as a single
 * serialised value. loadViews reads the public index, then the private one, and deserialises every
 * listed view, skipping any that fail to load.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    // Manager that handles loading  and saving of views in to the vault
    internal class CalendarViewManager
    {
        /// <summary>
        /// Keys take the form base.[Public|Private.&lt;userID&gt;].&lt;TypeName&gt;Index for the
        /// index and .&lt;TypeName&gt;s.&lt;id&gt; for an item. For example, for user 7:
        /// "CyviRel.Calendar.Private.7.CalendarViews.&lt;id&gt;".
        /// </summary>
        private const string BaseKey = "CyviRel.Calendar";
        /// <summary>
        /// Name of the single value that holds an item's serialised XML under its item key.
        /// </summary>
        private const string ItemKey = "Content";

        private Vault _v;
        private ObservableCollection<CalendarView> _views = new ObservableCollection<CalendarView>();

        public CalendarViewManager(Vault vault)
        {
            _v = vault;
        }

        public Vault Vault
        {
            get { return _v; }
        }

        public ObservableCollection<CalendarView> Views
        {
            // Returns a new collection holding the same views, so adding or removing through it
            // leaves the manager's list unchanged.
            get { return new ObservableCollection<CalendarView>(_views); ; }
        }

        protected virtual string PublicKey
        {
            get { return BaseKey + ".Public"; }
        }

        protected virtual string PrivateKey
        {
            // Evaluated on each use, so it follows whichever user is logged in at that moment.
            get { return BaseKey + ".Private." + Vault.CurrentLoggedInUserID.ToString(); }
        }

        #region Storing Key Generation Functions

        private string getBaseKey(bool common)
        {
            if (common) {
                return PublicKey;
            } else {
                return PrivateKey;
            }
        }

        private MFNamedValueType getStorageType(bool common)
        {
            if (common) {
                return MFNamedValueType.MFFolderConfiguration;
            } else {
                return MFNamedValueType.MFUserDefinedValue;
            }
        }

        /// <summary>
        /// Example: for CalendarView with common true this gives
        /// "CyviRel.Calendar.Public.CalendarViewIndex".
        /// </summary>
        private string getIndexKey(Type type, bool common)
        {
            return getBaseKey(common) + "." + type.Name + "Index";
        }

        private NamedValues getIndex(Type type, bool common)
        {
            return (NamedValues)Vault.NamedValueStorageOperations.GetNamedValues(getStorageType(common), (String)getIndexKey(type, common));
        }

        /// <summary>
        /// Writes only this id, with the current local time as text, under the index key.
        /// getModified later parses that text back into a date.
        /// </summary>
        private void addToIndex(Type type, string id, bool common)
        {
            NamedValues keys = new NamedValues();
            keys[id] = DateTime.Now.ToString();
            Vault.NamedValueStorageOperations.SetNamedValues(getStorageType(common), getIndexKey(type, common), keys);
        }

        private void removeFromIndex(Type type, string id, bool common)
        {
            Strings keys = new Strings();
            keys.Add(-1, id);
            Vault.NamedValueStorageOperations.RemoveNamedValues(getStorageType(common), getIndexKey(type, common), keys);
        }

        private string getItemKey(Type type, string id, bool common)
        {
            return getBaseKey(common) + "." + type.Name + "s." + id;
        }

        private T getItem<T>(string id, bool common)
        {
            string itemKey = getItemKey(typeof(T), id, common);
            NamedValues namedValues = (NamedValues)Vault.NamedValueStorageOperations.GetNamedValues(getStorageType(common), (String)itemKey);

            // A missing or unreadable value deserialises to default(T), which is null for the view
            // and map classes.
            return unserialize<T>((String)namedValues[ItemKey]);
        }

        private void saveItem(object item, string id, bool common)
        {
            NamedValues keys = new NamedValues();
            keys[ItemKey] = serialize(item);

            // The key uses the item's runtime type name, so it matches the key getItem builds only
            // when the same type is passed as T.
            string itemKey = getItemKey(item.GetType(), id, common);

            Vault.NamedValueStorageOperations.SetNamedValues(getStorageType(common), itemKey, keys);
        }

        private void removeItem(object item, string id, bool common)
        {
            MFNamedValueType type = getStorageType(common);
            string itemKey = getItemKey(item.GetType(), id, common);
            // Reads every name currently stored under the item key and removes all of them,
            // clearing the item entirely.
            NamedValues nv = Vault.NamedValueStorageOperations.GetNamedValues(type, itemKey);
            Vault.NamedValueStorageOperations.RemoveNamedValues(type, itemKey, nv.Names);
        }

        #endregion

        #region Data Access Layer Functions

        private string serialize(object data)
        {
            XmlSerializer serializer = new XmlSerializer(data.GetType());
            TextWriter tw = new StringWriter();
            serializer.Serialize(tw, data);// the object to serialize
            string str = tw.ToString();
            tw.Close();
            return str;
        }

        /// <summary>
        /// Any failure while deserialising, such as malformed XML or a null string, returns
        /// default(T) instead of throwing.
        /// </summary>
        private T unserialize<T>(string value)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                StringReader sr = new StringReader(value);
                return (T)serializer.Deserialize(sr);
            }
            catch
            {
                return default(T);
            }
        }

        private Collection<T> getModified<T>(DateTime since, bool common)
        {
            Collection<T> items = new Collection<T>();
            NamedValues keys = getIndex(typeof(T), common);
            foreach (string key in keys.Names)
            {
                // Index values are the timestamps written by addToIndex. Only entries added
                // strictly after since are loaded.
                if (Convert.ToDateTime(keys[key]) > since)
                {
                    items.Add(getItem<T>(key, common));
                }
            }
            return items;
        }

        private void loadViews()
        {
            // Public views are read before private ones, so common views come first in the list.
            foreach (bool common in new bool[] { true, false }) {
                NamedValues viewKeys = getIndex(typeof(CalendarView), common);
                foreach (String id in viewKeys.Names) {
                    CalendarView vv = getItem<CalendarView>(id, common);
                    if (vv != null)
                        _views.Add(vv);
                }
            }
        }

        private void loadMaps()
        {
            foreach (bool common in new bool[]{true, false})
            {
                NamedValues mapKeys = getIndex(typeof(ClassMap), common);
                foreach (String id in mapKeys.Names)
                {
                    ClassMap cm = getItem<ClassMap>(id, common);
                }
            }
        }

        private void saveView(CalendarView view)
        {
        }

        private void saveMap(ClassMap map)
        {
        }

        #endregion




    }
}
