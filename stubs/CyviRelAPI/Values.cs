// Stand-in for the vault API (the vault server and client cannot be had here): typed values.
// Values keep one text form, the one the stand-in's data file and exported search strings use:
// dates yyyy-MM-dd, times HH:mm:ss, lookups as ids joined by ';'.
using System;
using System.Globalization;
using System.Linq;

namespace CyviRelAPI;

public class Lookup
{
    public int Item { get; set; }
    public string DisplayValue { get; set; } = "";
}

public class TypedValue
{
    private object _value;

    public MFDataType DataType { get; private set; }

    /// <summary>The value as the API's variant gives it: text, number, DateTime, bool, or lookup ids.</summary>
    public dynamic Value
    {
        get
        {
            if (_value is Lookup l) return l.Item;
            if (_value is Lookups ls) return ls.Items.Select(x => x.Item).ToArray();
            return _value;
        }
    }

    public void SetValue(MFDataType dataType, object value)
    {
        DataType = dataType;
        _value = value == null ? null : Normalize(dataType, value);
    }

    public bool IsNULL() => _value == null || (_value is Lookups ls && ls.Count == 0) || (_value is string s && s.Length == 0);

    public Lookup GetValueAsLookup() => _value as Lookup ?? (_value as Lookups)?.Items.FirstOrDefault();

    public Lookups GetValueAsLookups()
    {
        if (_value is Lookups ls) return ls;
        var result = new Lookups();
        if (_value is Lookup l) result.Add(-1, l);
        return result;
    }

    public string GetValueAsLocalizedText()
    {
        if (IsNULL()) return "";
        switch (DataType)
        {
            case MFDataType.MFDatatypeDate: return ((DateTime)_value).ToShortDateString();
            case MFDataType.MFDatatypeTime: return ((DateTime)_value).ToLongTimeString();
            case MFDataType.MFDatatypeTimestamp: return ((DateTime)_value).ToString(CultureInfo.CurrentCulture);
            case MFDataType.MFDatatypeBoolean: return (bool)_value ? "Yes" : "No";
            case MFDataType.MFDatatypeLookup:
            case MFDataType.MFDatatypeMultiSelectLookup:
                return string.Join("; ", GetValueAsLookups().Items.Select(x => x.DisplayValue));
            default: return Convert.ToString(_value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>The culture-independent text form.</summary>
    public string GetValueAsUnlocalizedText()
    {
        if (IsNULL()) return "";
        switch (DataType)
        {
            case MFDataType.MFDatatypeDate: return ((DateTime)_value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeTime: return ((DateTime)_value).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeTimestamp: return ((DateTime)_value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeBoolean: return (bool)_value ? "true" : "false";
            case MFDataType.MFDatatypeLookup:
            case MFDataType.MFDatatypeMultiSelectLookup:
                return string.Join(";", GetValueAsLookups().Items.Select(x => x.Item));
            default: return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }
    }

    internal TypedValue Clone()
    {
        var copy = new TypedValue { DataType = DataType };
        copy._value = _value is Lookups ls ? Normalize(DataType, ls.Items.Select(x => new Lookup { Item = x.Item, DisplayValue = x.DisplayValue }).ToArray()) : _value;
        return copy;
    }

    /// <summary>Reads the text form that GetValueAsUnlocalizedText writes; empty text is NULL.</summary>
    internal static TypedValue Parse(MFDataType dataType, string text)
    {
        var tv = new TypedValue();
        if (string.IsNullOrEmpty(text))
        {
            tv.SetValue(dataType, null);
            return tv;
        }
        switch (dataType)
        {
            case MFDataType.MFDatatypeDate:
            case MFDataType.MFDatatypeTime:
            case MFDataType.MFDatatypeTimestamp:
                tv.SetValue(dataType, DateTime.Parse(text, CultureInfo.InvariantCulture));
                break;
            case MFDataType.MFDatatypeLookup:
            case MFDataType.MFDatatypeMultiSelectLookup:
                tv.SetValue(dataType, text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray());
                break;
            default:
                tv.SetValue(dataType, text);
                break;
        }
        return tv;
    }

    private static object Normalize(MFDataType dataType, object value)
    {
        switch (dataType)
        {
            case MFDataType.MFDatatypeText:
            case MFDataType.MFDatatypeMultiLineText:
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeInteger:
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeInteger64:
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeFloating:
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeBoolean:
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeDate:
                return Convert.ToDateTime(value, CultureInfo.InvariantCulture).Date;
            case MFDataType.MFDatatypeTime:
                return DateTime.MinValue.Add(Convert.ToDateTime(value, CultureInfo.InvariantCulture).TimeOfDay);
            case MFDataType.MFDatatypeTimestamp:
                return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            case MFDataType.MFDatatypeLookup:
            case MFDataType.MFDatatypeMultiSelectLookup:
                var lookups = new Lookups();
                foreach (object item in value is System.Collections.IEnumerable e && !(value is string) ? e.Cast<object>() : new[] { value })
                {
                    if (item is Lookup l) lookups.Add(-1, l);
                    else if (item is Lookups ls) lookups.Items.AddRange(ls.Items);
                    else lookups.Add(-1, new Lookup { Item = Convert.ToInt32(item, CultureInfo.InvariantCulture) });
                }
                if (dataType == MFDataType.MFDatatypeLookup) return lookups.Count == 0 ? null : lookups[1];
                return lookups;
            default:
                throw new NotSupportedException("The stand-in vault does not store values of type " + dataType + ".");
        }
    }
}

public class PropertyValue
{
    public int PropertyDef { get; set; }
    public TypedValue TypedValue { get; set; } = new TypedValue();
    /// <summary>The same typed value as TypedValue.</summary>
    public TypedValue Value { get => TypedValue; set => TypedValue = value; }
    public string GetValueAsLocalizedText() => TypedValue.GetValueAsLocalizedText();
    public string GetValueAsUnlocalizedText() => TypedValue.GetValueAsUnlocalizedText();
}

public class PropertyValueForDisplay
{
    public int PropertyDef { get; internal set; }
    public string PropertyDefName { get; internal set; }
    public string DisplayValue { get; internal set; }
    public MFDataType DataType { get; internal set; }
}

public class NamedValues : INamedValues
{
    internal readonly System.Collections.Generic.Dictionary<string, object> Values = new System.Collections.Generic.Dictionary<string, object>();

    /// <summary>A name never set reads as null.</summary>
    public dynamic this[string name]
    {
        get => Values.TryGetValue(name, out var v) ? v : null;
        set => Values[name] = value;
    }

    public Strings Names
    {
        get
        {
            var names = new Strings();
            names.Items.AddRange(Values.Keys);
            return names;
        }
    }
}
