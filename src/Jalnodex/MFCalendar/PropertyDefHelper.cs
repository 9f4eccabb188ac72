/*
 * Lists a vault's property definitions in a table, either all of them or only those linked to a
 * chosen object class. Setting Vault loads the class list and every property definition once, then
 * rebuilds the table; setting ClassID rebuilds it and moves the class combo to the matching class.
 * Picking a class in the combo sets ClassID, and the setter's own selection raises that event
 * again, which stops because ClassID is unchanged. The value -1 means no class filter.
 */
using System;
using System.Windows.Forms;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    public partial class PropertyDefHelper : Form
    {
        private Vault _v;
        private PropertyDefs _defs;
        private int _classID = -1;

        public PropertyDefHelper() 
        {
            InitializeComponent();
        }

        public PropertyDefHelper(Vault vault)
            : this()
        {
            Vault = vault;
        }

        /// <summary>
        /// ClassID is set after the vault so the list can be filtered at once; the list fills when
        /// the vault or ClassID changes.
        /// </summary>
        public PropertyDefHelper(Vault vault, int classID)
            : this(vault)
        {
            ClassID = classID;
        }

        public Vault Vault
        {
            get
            {
                return _v;
            }
            set
            {
                if (value == null)
                    throw new ArgumentException();
                if (_v != value)
                {
                    _v = value;
                    loadClasses();
                    loadVaultProperties();
                    updatePropertyList();
                }
            }
        }

        public int ClassID
        {
            get
            {
                return _classID;
            }
            set
            {
                if (_classID != value)
                {
                    _classID = value;
                    // Without a vault _defs is not loaded, so the list waits; the Vault setter
                    // later builds it using this ClassID.
                    if (_v != null)
                    {
                        updatePropertyList();
                        foreach (var cls in classCombo.Items)
                        {
                            try
                            {
                                // The placeholder entry is an anonymous object, so its cast throws
                                // and the empty catch skips it.
                                var objCls = (ObjectClass)cls;
                                if (objCls.ID == _classID)
                                    classCombo.SelectedItem = objCls;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

        }

        private void loadClasses()
        {
            classCombo.Items.Clear();
            classCombo.DisplayMember = "Name";
            classCombo.ValueMember = "ID";

            // This entry stands for no class; choosing it makes the selection handler fall back to
            // ClassID -1.
            classCombo.Items.Add(new { Name = " ", ID = -1 });
            foreach (ObjectClass cls in _v.ClassOperations.GetAllObjectClasses())
                classCombo.Items.Add(cls);
        }

        private void loadVaultProperties()
        {
            _defs = _v.PropertyDefOperations.GetPropertyDefs();
        }

        private void updatePropertyList()
        {
            propListView.Items.Clear();
            if (ClassID == -1)
            {
                foreach (PropertyDef propDef in _defs)
                {
                    addPropertyDef(propDef);
                }
            }
            else
            {
                ObjectClass cls = _v.ClassOperations.GetObjectClass(ClassID);
                foreach (AssociatedPropertyDef assocProp in cls.AssociatedPropertyDefs)
                {
                    // Each associated property is matched by ID against the loaded definitions,
                    // and the break stops at the first match, so each association adds at most one
                    // row.
                    foreach (PropertyDef propDef in _defs)
                    {
                        if (assocProp.PropertyDef == propDef.ID)
                        {
                            addPropertyDef(propDef);
                            break;
                        }

                    }
                }

            }
        }

        private void addPropertyDef(PropertyDef def)
        {
            ListViewItem item = new ListViewItem(def.Name);
            item.SubItems.Add(def.ID.ToString());
            // The first ten characters of the data type's name are dropped for the Data Type
            // column; the Object Type column stays empty for definitions that apply to all object
            // types.
            item.SubItems.Add(def.DataType.ToString().Substring(10));
            if (!def.AllObjectTypes)
                item.SubItems.Add(def.ObjectType.ToString());
            
            propListView.Items.Add(item);
        }

        private void classCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClassID = ((ObjectClass)classCombo.SelectedItem).ID;
            }
            catch
            {
                // Reached for the placeholder item, whose cast fails, and when nothing is
                // selected.
                ClassID = -1;
            }
        }



    }
}
