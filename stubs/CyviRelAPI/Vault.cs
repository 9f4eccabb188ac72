// Stand-in for the vault API (the vault server and client cannot be had here): a logged-in vault
// and its reads of the stand-in's data file. Built-ins: property 0 is the name or title, 100 the
// class, 38 the workflow, 39 the state; value list 1 lists the classes, 6 the users, 7 the
// workflows, 8 the states, and an object type's id lists its objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CyviRelAPI;

public class Vault
{
    internal readonly VaultStore Store;
    internal readonly XElement Data;
    internal readonly int UserID;

    /// <summary>
    /// Only these eight built-in property definitions exist in this stub, next to those in the data
    /// file, while a real vault defines more built-in properties, so looking up any other built-in
    /// id throws here.
    /// </summary>
    private static readonly PropertyDef[] BuiltIns =
    {
        new PropertyDef { ID = 0, Name = "Name or title", DataType = MFDataType.MFDatatypeText },
        new PropertyDef { ID = 20, Name = "Created", DataType = MFDataType.MFDatatypeTimestamp },
        new PropertyDef { ID = 21, Name = "Last modified", DataType = MFDataType.MFDatatypeTimestamp },
        new PropertyDef { ID = 23, Name = "Last modified by", DataType = MFDataType.MFDatatypeLookup, ValueList = 6 },
        new PropertyDef { ID = 25, Name = "Created by", DataType = MFDataType.MFDatatypeLookup, ValueList = 6 },
        new PropertyDef { ID = 38, Name = "Workflow", DataType = MFDataType.MFDatatypeLookup, ValueList = 7 },
        new PropertyDef { ID = 39, Name = "State", DataType = MFDataType.MFDatatypeLookup, ValueList = 8 },
        new PropertyDef { ID = 100, Name = "Class", DataType = MFDataType.MFDatatypeLookup, ValueList = 1 },
    };

    internal Vault(VaultStore store, XElement data)
    {
        Store = store;
        Data = data;
        UserID = (int)data.Attribute("user");
        NamedValueStorageOperations = new VaultNamedValueStorageOperations(this);
        ObjectOperations = new VaultObjectOperations(this);
        ObjectPropertyOperations = new VaultObjectPropertyOperations(this);
        ObjectSearchOperations = new VaultObjectSearchOperations(this);
        ObjectTypeOperations = new VaultObjectTypeOperations(this);
        ClassOperations = new VaultClassOperations(this);
        PropertyDefOperations = new VaultPropertyDefOperations(this);
        ValueListOperations = new VaultValueListOperations(this);
        ValueListItemOperations = new VaultValueListItemOperations(this);
        WorkflowOperations = new VaultWorkflowOperations(this);
        ViewOperations = new VaultViewOperations(this);
    }

    /// <summary>
    /// Fixed to true in this stub, unlike the real vault, which reports whether the session is
    /// still logged in.
    /// </summary>
    public bool LoggedIn => true;
    public int CurrentLoggedInUserID => UserID;
    public string GetGUID() => (string)Data.Attribute("guid");

    /// <summary>
    /// Only CanManageCommonViews is set in this stub, and it is read from the data file's user
    /// entry, falling back to false; the real session info also carries the user's account and
    /// other details.
    /// </summary>
    public SessionInfo SessionInfo =>
        new SessionInfo { CanManageCommonViews = (bool?)Store.User(UserID)?.Attribute("manageCommonViews") ?? false };

    public VaultNamedValueStorageOperations NamedValueStorageOperations { get; }
    public VaultObjectOperations ObjectOperations { get; }
    public VaultObjectPropertyOperations ObjectPropertyOperations { get; }
    public VaultObjectSearchOperations ObjectSearchOperations { get; }
    public VaultObjectTypeOperations ObjectTypeOperations { get; }
    public VaultClassOperations ClassOperations { get; }
    public VaultPropertyDefOperations PropertyDefOperations { get; }
    public VaultValueListOperations ValueListOperations { get; }
    public VaultValueListItemOperations ValueListItemOperations { get; }
    public VaultWorkflowOperations WorkflowOperations { get; }
    public VaultViewOperations ViewOperations { get; }

    #region Structure

    private static int Id(XElement e, string name = "id") => (int?)e.Attribute(name) ?? 0;

    internal IEnumerable<PropertyDef> PropertyDefs() =>
        BuiltIns.Concat(Data.Elements("PropertyDef").Select(e => new PropertyDef
        {
            ID = Id(e),
            Name = (string)e.Attribute("name"),
            DataType = (MFDataType)Enum.Parse(typeof(MFDataType), "MFDatatype" + (string)e.Attribute("type")),
            ValueList = Id(e, "valueList"),
        }));

    internal PropertyDef PropertyDef(int id) =>
        PropertyDefs().FirstOrDefault(p => p.ID == id) ?? throw new KeyNotFoundException("No property definition " + id + ".");

    internal IEnumerable<ObjType> ObjectTypes() =>
        Data.Elements("ObjectType").Select(e => new ObjType
        {
            ID = Id(e),
            NameSingular = (string)e.Attribute("name"),
            HasOwnerType = e.Attribute("ownerType") != null,
            OwnerType = Id(e, "ownerType"),
            OwnerPropertyDef = Id(e, "ownerPropertyDef"),
        });

    internal IEnumerable<ObjectClass> Classes() =>
        Data.Elements("Class").Select(e =>
        {
            var cls = new ObjectClass { ID = Id(e), Name = (string)e.Attribute("name"), ObjectType = Id(e, "objectType"), Workflow = Id(e, "workflow") };
            foreach (XElement p in e.Elements("Property")) cls.AssociatedPropertyDefs.Add(-1, new AssociatedPropertyDef { PropertyDef = Id(p) });
            return cls;
        });

    internal ObjectClass Class(int id) => Classes().FirstOrDefault(c => c.ID == id) ?? throw new KeyNotFoundException("No class " + id + ".");

    internal IEnumerable<ValueListItem> Items(int valueList)
    {
        IEnumerable<(int, string)> items;
        if (valueList == 1) items = Classes().Select(c => (c.ID, c.Name));
        else if (valueList == 6) items = Store.Root.Elements("User").Select(u => (Id(u), (string)u.Attribute("name")));
        else if (valueList == 7) items = Data.Elements("Workflow").Select(w => (Id(w), (string)w.Attribute("name")));
        else if (valueList == 8) items = Data.Elements("Workflow").Elements("State").Select(s => (Id(s), (string)s.Attribute("name")));
        else if (ObjectTypes().Any(t => t.ID == valueList))
            items = Objects().Where(o => Id(o, "type") == valueList && !IsDeleted(o)).Select(o => (Id(o), Title(Latest(o))));
        else items = Data.Elements("ValueList").Where(l => Id(l) == valueList).Elements("Item").Select(i => (Id(i), (string)i.Attribute("name")));
        return items.Select(i => new ValueListItem { ID = i.Item1, Name = i.Item2, ValueListID = valueList }).ToList();
    }

    #endregion

    #region Objects

    internal IEnumerable<XElement> Objects() => Data.Elements("Object");

    internal XElement Object(ObjID id) =>
        Objects().FirstOrDefault(o => Id(o, "type") == id.Type && Id(o) == id.ID) ?? throw new KeyNotFoundException("No object " + id.Type + "-" + id.ID + ".");

    internal static XElement Latest(XElement obj) => obj.Elements("Version").Last();

    internal static XElement Version(XElement obj, int number) =>
        obj.Elements("Version").FirstOrDefault(v => Id(v, "number") == number) ?? throw new KeyNotFoundException("No version " + number + ".");

    internal static bool IsCheckout(XElement version) => (bool?)version.Attribute("checkedOut") ?? false;

    internal static bool IsDeleted(XElement obj) => (bool?)obj.Attribute("deleted") ?? false;

    internal static int CheckedOutTo(XElement obj) => Id(obj, "checkedOutTo");

    private static string Title(XElement version) => (string)version.Elements("Value").FirstOrDefault(v => Id(v, "def") == 0) ?? "";

    internal ObjectVersion MakeVersion(XElement obj, XElement version) => new ObjectVersion
    {
        ObjVer = new ObjVer { ObjID = new ObjID { Type = Id(obj, "type"), ID = Id(obj) }, Version = Id(version, "number") },
        Title = Title(version),
        ObjectCheckedOut = CheckedOutTo(obj) != 0,
        ObjectCheckedOutToThisUser = CheckedOutTo(obj) == UserID,
    };

    /// <summary>A version's properties, lookups carrying their display values.</summary>
    internal PropertyValues Read(XElement version)
    {
        var values = new PropertyValues();
        foreach (XElement v in version.Elements("Value"))
        {
            PropertyDef def = PropertyDef(Id(v, "def"));
            var pv = new PropertyValue { PropertyDef = def.ID, TypedValue = TypedValue.Parse(def.DataType, v.Value) };
            if (!pv.TypedValue.IsNULL() && (def.DataType == MFDataType.MFDatatypeLookup || def.DataType == MFDataType.MFDatatypeMultiSelectLookup))
            {
                var items = Items(def.ValueList);
                foreach (Lookup l in pv.TypedValue.GetValueAsLookups())
                    l.DisplayValue = items.FirstOrDefault(i => i.ID == l.Item)?.Name ?? "";
            }
            values.Add(-1, pv);
        }
        return values;
    }

    /// <summary>Sets the given values on a version, replacing values of the same properties.</summary>
    internal void Write(XElement version, PropertyValues values)
    {
        foreach (PropertyValue pv in values)
        {
            PropertyDef(pv.PropertyDef);
            version.Elements("Value").Where(v => Id(v, "def") == pv.PropertyDef).Remove();
            version.Add(new XElement("Value", new XAttribute("def", pv.PropertyDef), pv.TypedValue.GetValueAsUnlocalizedText()));
        }
    }

    /// <summary>Sets last modified and by on a version, and created and by on a new object.</summary>
    internal void Stamp(XElement version, bool created)
    {
        var stamp = new PropertyValues();
        foreach (int def in created ? new[] { 20, 21 } : new[] { 21 })
        {
            var pv = new PropertyValue { PropertyDef = def };
            pv.TypedValue.SetValue(MFDataType.MFDatatypeTimestamp, DateTime.Now);
            stamp.Add(-1, pv);
        }
        foreach (int def in created ? new[] { 25, 23 } : new[] { 23 })
        {
            var pv = new PropertyValue { PropertyDef = def };
            pv.TypedValue.SetValue(MFDataType.MFDatatypeLookup, UserID);
            stamp.Add(-1, pv);
        }
        Write(version, stamp);
    }

    /// <summary>A new version after the latest, with its values.</summary>
    internal XElement NewVersion(XElement obj, bool checkout)
    {
        XElement latest = Latest(obj);
        var version = new XElement(latest);
        version.SetAttributeValue("number", Id(latest, "number") + 1);
        version.SetAttributeValue("checkedOut", checkout ? (object)true : null);
        obj.Add(version);
        Stamp(version, false);
        return version;
    }

    internal ObjectVersionAndProperties Both(XElement obj, XElement version) =>
        new ObjectVersionAndProperties { Vault = this, VersionData = MakeVersion(obj, version), Properties = Read(version) };

    internal XElement CheckedOutToMe(ObjID id)
    {
        XElement obj = Object(id);
        if (CheckedOutTo(obj) != UserID) throw new InvalidOperationException("The object is not checked out to you.");
        return obj;
    }

    internal XElement Create(int type, PropertyValues values)
    {
        int id = Objects().Where(o => Id(o, "type") == type).Select(o => Id(o)).DefaultIfEmpty(0).Max() + 1;
        var version = new XElement("Version", new XAttribute("number", 1));
        Data.Add(new XElement("Object", new XAttribute("type", type), new XAttribute("id", id), version));
        Write(version, values);
        Stamp(version, true);
        return version.Parent;
    }

    internal string ReadTitle(XElement obj) => Title(Latest(obj));

    #endregion
}
