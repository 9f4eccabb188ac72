// Stand-in for the vault API (the vault server and client cannot be had here): the 1-based
// collections of the API. Add(-1, x) appends; [1]..[Count] index.
using System.Collections;
using System.Collections.Generic;

namespace CyviRelAPI;

public class VaultList<T> : IEnumerable
{
    internal readonly List<T> Items = new List<T>();

    public int Count => Items.Count;

    public T this[int index] => Items[index - 1];

    public void Add(int index, T item)
    {
        if (index == -1) Items.Add(item);
        else Items.Insert(index - 1, item);
    }

    public IEnumerator GetEnumerator() => Items.GetEnumerator();
}

public class Strings : VaultList<string> { }
public class Lookups : VaultList<Lookup> { }
public class ObjTypes : VaultList<ObjType> { }
public class ObjectClasses : VaultList<ObjectClass> { }
public class AssociatedPropertyDefs : VaultList<AssociatedPropertyDef> { }
public class PropertyDefs : VaultList<PropertyDef> { }
public class ValueListItems : VaultList<ValueListItem> { }
public class Workflows : VaultList<Workflow> { }
public class States : VaultList<State> { }
public class VaultConnections : VaultList<VaultConnection> { }
public class ObjVers : VaultList<ObjVer> { }
public class TypedValues : VaultList<TypedValue> { }
public class PropertyValuesForDisplay : VaultList<PropertyValueForDisplay> { }
public class PropertyValuesOfMultipleObjects : VaultList<PropertyValues> { }
public class SearchConditionExs : VaultList<SearchConditionEx> { }

public class ObjectVersions : VaultList<ObjectVersion>
{
    public ObjVers GetAsObjVers()
    {
        var result = new ObjVers();
        foreach (ObjectVersion version in Items) result.Add(-1, version.ObjVer);
        return result;
    }
}

public class ObjectSearchResults : ObjectVersions
{
    public ObjectVersions GetAsObjectVersions()
    {
        var result = new ObjectVersions();
        result.Items.AddRange(Items);
        return result;
    }
}

public class PropertyValues : VaultList<PropertyValue>
{
    /// <summary>The 1-based position of the property's value, or -1.</summary>
    public int IndexOf(int propertyDef) => Items.FindIndex(p => p.PropertyDef == propertyDef) is var i && i >= 0 ? i + 1 : -1;

    public PropertyValue SearchForProperty(int propertyDef) =>
        Items.Find(p => p.PropertyDef == propertyDef) ?? throw new KeyNotFoundException("The object has no value for property " + propertyDef + ".");
}
