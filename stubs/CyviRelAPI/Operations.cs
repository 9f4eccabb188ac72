// Stand-in for the vault API (the vault server and client cannot be had here): the vault's
// operation objects, each doing its work on the stand-in's data under its one lock. Members that
// nothing in the project calls throw NotSupportedException.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CyviRelAPI;

public abstract class VaultOperations
{
    internal readonly Vault Vault;
    internal VaultOperations(Vault vault) => Vault = vault;
    internal object Sync => VaultStore.Sync;
}

public class VaultNamedValueStorageOperations : VaultOperations
{
    internal VaultNamedValueStorageOperations(Vault vault) : base(vault) { }

    private XElement Set(MFNamedValueType type, string ns, bool create)
    {
        XElement set = Vault.Data.Elements("NamedValues").FirstOrDefault(e => (string)e.Attribute("type") == type.ToString() && (string)e.Attribute("namespace") == ns);
        if (set == null && create)
            Vault.Data.Add(set = new XElement("NamedValues", new XAttribute("type", type), new XAttribute("namespace", ns)));
        return set;
    }

    public NamedValues GetNamedValues(MFNamedValueType NamedValueType, string Namespace)
    {
        var values = new NamedValues();
        lock (Sync)
            foreach (XElement v in Set(NamedValueType, Namespace, false)?.Elements("Value") ?? Enumerable.Empty<XElement>())
                values[(string)v.Attribute("name")] = v.Value;
        return values;
    }

    public void SetNamedValues(MFNamedValueType NamedValueType, string Namespace, NamedValues NamedValues)
    {
        lock (Sync)
        {
            XElement set = Set(NamedValueType, Namespace, true);
            foreach (var kv in NamedValues.Values)
            {
                set.Elements("Value").Where(v => (string)v.Attribute("name") == kv.Key).Remove();
                set.Add(new XElement("Value", new XAttribute("name", kv.Key), Convert.ToString(kv.Value)));
            }
            Vault.Store.Save();
        }
    }

    public void RemoveNamedValues(MFNamedValueType NamedValueType, string Namespace, Strings ValueNames)
    {
        lock (Sync)
        {
            Set(NamedValueType, Namespace, false)?.Elements("Value").Where(v => ValueNames.Items.Contains((string)v.Attribute("name"))).Remove();
            Vault.Store.Save();
        }
    }
}

public class VaultObjectOperations : VaultOperations, IVaultObjectOperations
{
    internal VaultObjectOperations(Vault vault) : base(vault) { }

    public ObjectVersion CheckOut(ObjID ObjID)
    {
        lock (Sync)
        {
            XElement obj = Vault.Object(ObjID);
            if (Vault.CheckedOutTo(obj) != 0) throw new InvalidOperationException("The object is already checked out.");
            obj.SetAttributeValue("checkedOutTo", Vault.UserID);
            XElement version = Vault.NewVersion(obj, true);
            Vault.Store.Save();
            return Vault.MakeVersion(obj, version);
        }
    }

    public ObjectVersion CheckIn(ObjVer ObjVer)
    {
        lock (Sync)
        {
            XElement obj = Vault.CheckedOutToMe(ObjVer.ObjID);
            obj.SetAttributeValue("checkedOutTo", null);
            XElement version = Vault.Latest(obj);
            version.SetAttributeValue("checkedOut", null);
            Vault.Store.Save();
            return Vault.MakeVersion(obj, version);
        }
    }

    public ObjectVersion UndoCheckout(ObjVer ObjVer)
    {
        lock (Sync)
        {
            XElement obj = Vault.CheckedOutToMe(ObjVer.ObjID);
            obj.SetAttributeValue("checkedOutTo", null);
            Vault.Latest(obj).Remove();
            Vault.Store.Save();
            return Vault.MakeVersion(obj, Vault.Latest(obj));
        }
    }

    public ObjectVersion RemoveObject(ObjID ObjID)
    {
        lock (Sync)
        {
            XElement obj = Vault.Object(ObjID);
            obj.SetAttributeValue("deleted", true);
            Vault.Store.Save();
            return Vault.MakeVersion(obj, Vault.Latest(obj));
        }
    }

    /// <summary>Without AllowCheckedOut, a checked-out version gives way to the one before it.</summary>
    public ObjVer GetLatestObjVer(ObjID ObjID, bool AllowCheckedOut, bool UpdateFromServer = false)
    {
        lock (Sync)
        {
            XElement obj = Vault.Object(ObjID);
            XElement version = Vault.Latest(obj);
            if (!AllowCheckedOut && Vault.IsCheckout(version) && version.ElementsBeforeSelf("Version").Any())
                version = version.ElementsBeforeSelf("Version").Last();
            return Vault.MakeVersion(obj, version).ObjVer;
        }
    }

    public ObjectVersionAndProperties GetObjectVersionAndProperties(ObjVer ObjVer, bool UpdateFromServer = false)
    {
        lock (Sync)
        {
            XElement obj = Vault.Object(ObjVer.ObjID);
            return Vault.Both(obj, Vault.Version(obj, ObjVer.Version));
        }
    }

    /// <summary>
    /// The host's edit window: OK writes the values to the object's checkout, or to a new version
    /// when nobody has it checked out.
    /// </summary>
    public ObjectWindowResult ShowEditObjectWindow(IntPtr ParentWindow, MFObjectWindowMode Mode, ObjVer ObjVer)
    {
        // ParentWindow and Mode are not used in this stub, so the window opens centred on screen
        // with no owner, whereas the library's window is owned by ParentWindow.
        PropertyValues current;
        XElement obj;
        lock (Sync)
        {
            obj = Vault.Object(ObjVer.ObjID);
            current = Vault.Read(Vault.Latest(obj));
        }
        PropertyValues values = ObjectWindow.Show(Vault, "Edit", current);
        if (values == null) return new ObjectWindowResult { Result = MFObjectWindowResultCode.MFObjectWindowResultCodeCancel };
        lock (Sync)
        {
            int owner = Vault.CheckedOutTo(obj);
            if (owner != 0 && owner != Vault.UserID) throw new InvalidOperationException("The object is checked out to another user.");
            XElement version = owner == 0 ? Vault.NewVersion(obj, false) : Vault.Latest(obj);
            Vault.Write(version, values);
            Vault.Store.Save();
        }
        return new ObjectWindowResult { Result = MFObjectWindowResultCode.MFObjectWindowResultCodeOk };
    }

    /// <summary>The host's new-object window, prefilled; OK creates the object.</summary>
    public ObjectWindowResult ShowPrefilledNewObjectWindow(IntPtr ParentWindow, MFObjectWindowMode Mode, ObjectCreationInfo ObjectCreationInfo, PropertyValues PrefilledPropertyValues = null, AccessControlList AccessControlList = null)
    {
        // ParentWindow, Mode and AccessControlList are ignored in this stub, whereas the library
        // owns the window by ParentWindow and gives the new object the access control list it is
        // passed.
        PropertyValues values = ObjectWindow.Show(Vault, "New", PrefilledPropertyValues ?? new PropertyValues());
        if (values == null) return new ObjectWindowResult { Result = MFObjectWindowResultCode.MFObjectWindowResultCodeCancel };
        lock (Sync)
        {
            Vault.Create(ObjectCreationInfo.ObjectType, values);
            Vault.Store.Save();
        }
        return new ObjectWindowResult { Result = MFObjectWindowResultCode.MFObjectWindowResultCodeOk };
    }

    /// <summary>
    /// These four throw in this stub, whereas the library returns the object's URL or shows the
    /// relationships, history or comments dialog.
    /// </summary>
    public string GetCyviRelURLForObject(ObjID ObjID, int TargetVersion, bool SpecificVersion, CyviRelURLType URLType = CyviRelURLType.CyviRelURLTypeShow) => throw new NotSupportedException();
    public void ShowRelationshipsDialog(IntPtr ParentWindow, ObjVer ObjectVersion, bool Modeless = false) => throw new NotSupportedException();
    public void ShowHistoryDialogModal(IntPtr ParentWindow, ObjID ObjectID) => throw new NotSupportedException();
    public void ShowCommentsDialogModal(IntPtr ParentWindow, ObjID ObjectID) => throw new NotSupportedException();
}

public class VaultObjectPropertyOperations : VaultOperations, IVaultObjectPropertyOperations
{
    internal VaultObjectPropertyOperations(Vault vault) : base(vault) { }

    private PropertyValues Read(ObjVer objVer)
    {
        lock (Sync) return Vault.Read(Vault.Version(Vault.Object(objVer.ObjID), objVer.Version));
    }

    /// <summary>
    /// In this stub UpdateFromServer is ignored here and in the other operations that take it,
    /// whereas the library refreshes from the server when it is true.
    /// </summary>
    public PropertyValues GetProperties(ObjVer ObjVer, bool UpdateFromServer = false) => Read(ObjVer);

    public PropertyValue GetProperty(ObjVer ObjVer, int Property) => Read(ObjVer).SearchForProperty(Property);

    public PropertyValuesOfMultipleObjects GetPropertiesOfMultipleObjects(ObjVers ObjectVersions)
    {
        var result = new PropertyValuesOfMultipleObjects();
        foreach (ObjVer objVer in ObjectVersions) result.Add(-1, Read(objVer));
        return result;
    }

    /// <summary>Changes the version that the object is checked out to this user as.</summary>
    public ObjectVersionAndProperties SetProperties(ObjVer ObjVer, PropertyValues PropertyValues)
    {
        lock (Sync)
        {
            XElement obj = Vault.CheckedOutToMe(ObjVer.ObjID);
            XElement version = Vault.Latest(obj);
            Vault.Write(version, PropertyValues);
            Vault.Stamp(version, false);
            Vault.Store.Save();
            return Vault.Both(obj, version);
        }
    }

    public PropertyValuesForDisplay GetPropertiesForDisplay(ObjVer ObjVer, bool UpdateFromServer = false)
    {
        var result = new PropertyValuesForDisplay();
        lock (Sync)
            foreach (PropertyValue pv in Read(ObjVer))
            {
                PropertyDef def = Vault.PropertyDef(pv.PropertyDef);
                result.Add(-1, new PropertyValueForDisplay { PropertyDef = def.ID, PropertyDefName = def.Name, DataType = def.DataType, DisplayValue = pv.GetValueAsLocalizedText() });
            }
        return result;
    }
}

public class VaultObjectSearchOperations : VaultOperations
{
    internal VaultObjectSearchOperations(Vault vault) : base(vault) { }

    /// <summary>Every condition is evaluated against each object's latest version.</summary>
    public ObjectSearchResults SearchForObjectsByConditions(SearchConditions SearchConditions, MFSearchFlags SearchFlags, bool SortResults)
    {
        // In this stub SearchFlags and SortResults are not used, so results come in stored order,
        // whereas the library applies both.
        var results = new ObjectSearchResults();
        lock (Sync)
            foreach (XElement obj in Vault.Objects())
            {
                XElement version = Vault.Latest(obj);
                ObjectVersion ov = Vault.MakeVersion(obj, version);
                PropertyValues properties = Vault.Read(version);
                if (SearchConditions.Items.All(c => c.Matches(ov.ObjVer.Type, ov.ObjVer.ID, Vault.IsDeleted(obj), ov.Title, properties)))
                    results.Add(-1, ov);
            }
        return results;
    }
}

public class VaultObjectTypeOperations : VaultOperations
{
    internal VaultObjectTypeOperations(Vault vault) : base(vault) { }

    public ObjTypes GetObjectTypes()
    {
        var types = new ObjTypes();
        lock (Sync) types.Items.AddRange(Vault.ObjectTypes());
        return types;
    }

    public ObjType GetObjectType(int ObjectType)
    {
        lock (Sync) return Vault.ObjectTypes().FirstOrDefault(t => t.ID == ObjectType) ?? throw new ArgumentException("No object type " + ObjectType + ".");
    }
}

public class VaultClassOperations : VaultOperations
{
    internal VaultClassOperations(Vault vault) : base(vault) { }

    public ObjectClasses GetAllObjectClasses()
    {
        var classes = new ObjectClasses();
        lock (Sync) classes.Items.AddRange(Vault.Classes());
        return classes;
    }

    public ObjectClass GetObjectClass(int ObjectClass)
    {
        lock (Sync) return Vault.Class(ObjectClass);
    }
}

public class VaultPropertyDefOperations : VaultOperations
{
    internal VaultPropertyDefOperations(Vault vault) : base(vault) { }

    public PropertyDefs GetPropertyDefs()
    {
        var defs = new PropertyDefs();
        lock (Sync) defs.Items.AddRange(Vault.PropertyDefs());
        return defs;
    }

    public PropertyDef GetPropertyDef(int PropertyDef)
    {
        lock (Sync) return Vault.PropertyDef(PropertyDef);
    }
}

public class VaultValueListOperations : VaultOperations
{
    internal VaultValueListOperations(Vault vault) : base(vault) { }

    /// <summary>Value lists answer as object types: an object type's own, or one named after the list.</summary>
    public ObjType GetValueList(int ValueList)
    {
        lock (Sync)
            return Vault.ObjectTypes().FirstOrDefault(t => t.ID == ValueList)
                ?? new ObjType { ID = ValueList, NameSingular = (string)Vault.Data.Elements("ValueList").FirstOrDefault(l => (int)l.Attribute("id") == ValueList)?.Attribute("name") };
    }
}

public class VaultValueListItemOperations : VaultOperations, IVaultValueListItemOperations
{
    internal VaultValueListItemOperations(Vault vault) : base(vault) { }

    public ValueListItems GetValueListItems(int ValueList, bool UpdateFromServer = false, MFExternalDBRefreshType RefreshTypeIfExternalValueList = MFExternalDBRefreshType.MFExternalDBRefreshTypeNone)
    {
        var items = new ValueListItems();
        lock (Sync) items.Items.AddRange(Vault.Items(ValueList));
        return items;
    }

    public ValueListItem GetValueListItemByID(int ValueList, int ValueListItemID)
    {
        lock (Sync)
            return Vault.Items(ValueList).FirstOrDefault(i => i.ID == ValueListItemID) ?? throw new ArgumentException("No item " + ValueListItemID + " in value list " + ValueList + ".");
    }

    /// <summary>
    /// In this stub only ValueList is used and the other arguments are passed over, whereas the
    /// library also honours the refresh arguments.
    /// </summary>
    public ValueListItems GetValueListItemsEx2(int ValueList, bool UpdateFromServer = false, MFExternalDBRefreshType RefreshTypeIfExternalValueList = MFExternalDBRefreshType.MFExternalDBRefreshTypeNone, bool ReplaceCurrentUserWithCallersIdentity = true, int PropertyDef = -1) =>
        GetValueListItems(ValueList);
}

public class VaultWorkflowOperations : VaultOperations, IVaultWorkflowOperations
{
    internal VaultWorkflowOperations(Vault vault) : base(vault) { }

    public Workflows GetWorkflowsForClient(bool UpdateFromServer = false)
    {
        var workflows = new Workflows();
        lock (Sync)
            foreach (XElement w in Vault.Data.Elements("Workflow"))
                workflows.Add(-1, new Workflow { ID = (int)w.Attribute("id"), Name = (string)w.Attribute("name") });
        return workflows;
    }

    public States GetWorkflowStates(int Workflow, TypedValue CurrentState = null)
    {
        var states = new States();
        lock (Sync)
            foreach (XElement s in Vault.Data.Elements("Workflow").Where(w => (int)w.Attribute("id") == Workflow).Elements("State"))
                states.Add(-1, new State { ID = (int)s.Attribute("id"), Name = (string)s.Attribute("name") });
        return states;
    }
}

public class VaultViewOperations : VaultOperations, IVaultViewOperations
{
    internal VaultViewOperations(Vault vault) : base(vault) { }

    /// <summary>Keeps the view for this run; a name already taken is refused.</summary>
    public View AddTemporarySearchView(View View, SearchCriteria SearchCriteria, SearchConditions Reserved = null)
    {
        lock (Sync)
        {
            if (Vault.Store.Views.Any(v => v.Name == View.Name)) throw new ArgumentException("A view named '" + View.Name + "' already exists.");
            var view = new View { ID = Vault.Store.Views.Count + 1, Name = View.Name, Criteria = SearchCriteria };
            Vault.Store.Views.Add(view);
            return view;
        }
    }

    /// <summary>Opens a plain window listing the objects that the view's criteria find.</summary>
    public void ShowViewOrPropertyFolder(IntPtr ParentWindow, int View, TypedValues PropertyFolders = null)
    {
        View view;
        lock (Sync) view = Vault.Store.Views.First(v => v.ID == View);
        var list = new ListView { Name = "Objects", Dock = DockStyle.Fill, View = System.Windows.Forms.View.List };
        foreach (ObjectVersion ov in Vault.ObjectSearchOperations.SearchForObjectsByConditions(view.Criteria.ToConditions(), MFSearchFlags.MFSearchFlagNone, false))
            list.Items.Add(ov.Title);
        var window = new Form { Name = "ViewWindow", Text = view.Name, Width = 400, Height = 300 };
        window.Controls.Add(list);
        window.Show();
    }
}
