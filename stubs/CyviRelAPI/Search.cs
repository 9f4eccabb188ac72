// Stand-in for the vault API (the vault server and client cannot be had here): search conditions,
// their evaluation against an object's properties, and the stand-in's own exported search string
// form, one condition a line:
//   property:<id> <condition> <datatype>:<value>      e.g. property:1020 GreaterThanOrEqual Date:2026-12-01
//   status:<status> <condition> <datatype>:<value>    e.g. status:Deleted Equal Boolean:false
//   anyfield:<flags> <condition> <datatype>:<value>   e.g. anyfield:0 Contains Text:review
// <condition> is an MFConditionType and <datatype> an MFDataType, each without its prefix; values
// take the data file's text form (dates yyyy-MM-dd, times HH:mm:ss, lookup ids joined by ';').
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CyviRelAPI;

public class Expression
{
    private int _propertyDef;

    public MFExpressionType Type { get; private set; }
    public MFStatusType DataStatusValueType { get; private set; }
    public MFFullTextSearchFlags DataAnyFieldFTSFlags { get; private set; }

    public int DataPropertyValuePropertyDef
    {
        get => _propertyDef;
        set { _propertyDef = value; Type = MFExpressionType.MFExpressionTypePropertyValue; }
    }

    /// <summary>
    /// The DataFunctionCall argument is ignored in this stub, so no function is applied to the
    /// status value, unlike the real API, which applies the given data function to it.
    /// </summary>
    public void SetStatusValueExpression(MFStatusType StatusType, object DataFunctionCall)
    {
        Type = MFExpressionType.MFExpressionTypeStatusValue;
        DataStatusValueType = StatusType;
    }

    public void SetAnyFieldExpression(MFFullTextSearchFlags FullTextSearchFlags)
    {
        Type = MFExpressionType.MFExpressionTypeAnyField;
        DataAnyFieldFTSFlags = FullTextSearchFlags;
    }

    internal Expression Clone() => (Expression)MemberwiseClone();
}

public class SearchCondition
{
    public Expression Expression { get; set; } = new Expression();
    public MFConditionType ConditionType { get; set; }
    public TypedValue TypedValue { get; set; } = new TypedValue();

    internal SearchCondition Clone() => new SearchCondition { Expression = Expression.Clone(), ConditionType = ConditionType, TypedValue = TypedValue.Clone() };

    internal string Export()
    {
        string expression;
        switch (Expression.Type)
        {
            case MFExpressionType.MFExpressionTypePropertyValue: expression = "property:" + Expression.DataPropertyValuePropertyDef; break;
            case MFExpressionType.MFExpressionTypeStatusValue: expression = "status:" + Expression.DataStatusValueType.ToString().Substring("MFStatusType".Length); break;
            case MFExpressionType.MFExpressionTypeAnyField: expression = "anyfield:" + (int)Expression.DataAnyFieldFTSFlags; break;
            default: throw new NotSupportedException("The stand-in vault cannot export a condition of kind " + Expression.Type + ".");
        }
        return expression + " " + ConditionType.ToString().Substring("MFConditionType".Length) + " "
            + TypedValue.DataType.ToString().Substring("MFDatatype".Length) + ":" + TypedValue.GetValueAsUnlocalizedText();
    }

    internal static SearchCondition Import(string line)
    {
        try
        {
            string[] parts = line.Split(new[] { ' ' }, 3);
            string[] expression = parts[0].Split(new[] { ':' }, 2);
            int colon = parts[2].IndexOf(':');
            var condition = new SearchCondition();
            switch (expression[0])
            {
                case "property": condition.Expression.DataPropertyValuePropertyDef = int.Parse(expression[1], CultureInfo.InvariantCulture); break;
                case "status": condition.Expression.SetStatusValueExpression(ParseName<MFStatusType>("MFStatusType", expression[1]), null); break;
                case "anyfield": condition.Expression.SetAnyFieldExpression((MFFullTextSearchFlags)int.Parse(expression[1], CultureInfo.InvariantCulture)); break;
                default: throw new FormatException();
            }
            condition.ConditionType = ParseName<MFConditionType>("MFConditionType", parts[1]);
            condition.TypedValue = TypedValue.Parse(ParseName<MFDataType>("MFDatatype", parts[2].Substring(0, colon)), parts[2].Substring(colon + 1));
            return condition;
        }
        catch (Exception ex)
        {
            throw new FormatException("Not a valid exported search string: '" + line + "'.", ex);
        }
    }

    private static T ParseName<T>(string prefix, string name) where T : struct
    {
        if (name.Length == 0 || !Enum.IsDefined(typeof(T), prefix + name)) throw new FormatException();
        return (T)Enum.Parse(typeof(T), prefix + name);
    }

    /// <summary>Whether an object's version matches; title and properties are its latest ones.</summary>
    internal bool Matches(int type, int id, bool deleted, string title, PropertyValues properties)
    {
        switch (Expression.Type)
        {
            case MFExpressionType.MFExpressionTypePropertyValue:
                int index = properties.IndexOf(Expression.DataPropertyValuePropertyDef);
                return Compare(index == -1 ? null : properties[index].TypedValue);
            case MFExpressionType.MFExpressionTypeStatusValue:
                var actual = new TypedValue();
                switch (Expression.DataStatusValueType)
                {
                    case MFStatusType.MFStatusTypeObjectTypeID: actual.SetValue(MFDataType.MFDatatypeLookup, type); break;
                    case MFStatusType.MFStatusTypeObjectID: actual.SetValue(MFDataType.MFDatatypeInteger, id); break;
                    case MFStatusType.MFStatusTypeDeleted: actual.SetValue(MFDataType.MFDatatypeBoolean, deleted); break;
                    default: throw new NotSupportedException("The stand-in vault cannot search by status " + Expression.DataStatusValueType + ".");
                }
                return Compare(actual);
            case MFExpressionType.MFExpressionTypeAnyField:
                string text = TypedValue.GetValueAsUnlocalizedText();
                bool found = title.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                    || properties.Items.Any(p => p.GetValueAsLocalizedText().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
                if (ConditionType == MFConditionType.MFConditionTypeContains) return found;
                throw new NotSupportedException("The stand-in vault cannot search any field by condition " + ConditionType + ".");
            default:
                throw new NotSupportedException("The stand-in vault cannot search by a condition of kind " + Expression.Type + ".");
        }
    }

    private bool Compare(TypedValue actual)
    {
        bool missing = actual == null || actual.IsNULL();
        int c;
        if (TypedValue.DataType == MFDataType.MFDatatypeLookup || TypedValue.DataType == MFDataType.MFDatatypeMultiSelectLookup)
        {
            var wanted = TypedValue.GetValueAsLookups().Items.Select(l => l.Item);
            bool any = !missing && actual.GetValueAsLookups().Items.Any(l => wanted.Contains(l.Item));
            if (ConditionType == MFConditionType.MFConditionTypeEqual) return any;
            if (ConditionType == MFConditionType.MFConditionTypeNotEqual) return !any;
            c = 0;
        }
        else if (TypedValue.DataType == MFDataType.MFDatatypeText || TypedValue.DataType == MFDataType.MFDatatypeMultiLineText)
        {
            string a = missing ? "" : actual.GetValueAsUnlocalizedText(), b = TypedValue.GetValueAsUnlocalizedText();
            switch (ConditionType)
            {
                case MFConditionType.MFConditionTypeContains: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case MFConditionType.MFConditionTypeDoesNotContain: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) < 0;
                case MFConditionType.MFConditionTypeStartsWith: return a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase);
            }
            c = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }
        else
        {
            if (missing) return ConditionType == MFConditionType.MFConditionTypeNotEqual;
            c = Comparer<object>.Default.Compare(Comparable(actual), Comparable(TypedValue));
        }
        switch (ConditionType)
        {
            case MFConditionType.MFConditionTypeEqual: return c == 0;
            case MFConditionType.MFConditionTypeNotEqual: return c != 0;
            case MFConditionType.MFConditionTypeGreaterThan: return c > 0;
            case MFConditionType.MFConditionTypeLessThan: return c < 0;
            case MFConditionType.MFConditionTypeGreaterThanOrEqual: return c >= 0;
            case MFConditionType.MFConditionTypeLessThanOrEqual: return c <= 0;
        }
        throw new NotSupportedException("The stand-in vault cannot compare " + TypedValue.DataType + " values by condition " + ConditionType + ".");
    }

    private static object Comparable(TypedValue value)
    {
        object v = value.Value;
        if (value.DataType == MFDataType.MFDatatypeTime) return ((DateTime)v).TimeOfDay;
        if (value.DataType == MFDataType.MFDatatypeDate) return ((DateTime)v).Date;
        if (v is int || v is long) return Convert.ToDouble(v);
        return v;
    }
}

public class SearchConditions : VaultList<SearchCondition>
{
    public SearchConditions Clone()
    {
        var copy = new SearchConditions();
        copy.Items.AddRange(Items.Select(c => c.Clone()));
        return copy;
    }

    /// <summary>
    /// SearchFlags is ignored in this stub, unlike the real API, where the flags shape the exported
    /// string.
    /// </summary>
    public string GetAsExportedSearchString(MFSearchFlags SearchFlags) => string.Join("\n", Items.Select(c => c.Export()));

    /// <summary>Appends the conditions of a string in the stand-in's form; anything else throws.</summary>
    public void AppendFromExportedSearchString(string SearchString)
    {
        var read = SearchString.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Select(SearchCondition.Import).ToList();
        Items.AddRange(read);
    }
}

public class SearchConditionEx
{
    public SearchCondition SearchCondition { get; set; }
    public bool Enabled { get; set; }
    public bool Ignored { get; set; }
    public bool SpecialNULL { get; set; }
}

public class SearchCriteria
{
    public MFSearchFlags SearchFlags { get; set; }
    public bool ExpandUI { get; set; }
    public string FullTextSearchString { get; set; } = "";
    public MFFullTextSearchFlags FullTextSearchFlags { get; set; }
    public SearchConditionEx ObjectTypeCondition { get; set; }
    public SearchConditionEx FirstCondition { get; set; }
    public SearchConditionExs AdditionalConditions { get; set; } = new SearchConditionExs();

    /// <summary>The conditions the criteria stand for, as the view window searches them.</summary>
    internal SearchConditions ToConditions()
    {
        var conditions = new SearchConditions();
        foreach (SearchConditionEx ex in new[] { ObjectTypeCondition, FirstCondition }.Concat(AdditionalConditions.Items))
            if (ex != null && ex.Enabled && !ex.Ignored) conditions.Add(-1, ex.SearchCondition);
        if (!string.IsNullOrEmpty(FullTextSearchString))
        {
            var any = new SearchCondition { ConditionType = MFConditionType.MFConditionTypeContains };
            any.Expression.SetAnyFieldExpression(FullTextSearchFlags);
            any.TypedValue.SetValue(MFDataType.MFDatatypeText, FullTextSearchString);
            conditions.Add(-1, any);
        }
        return conditions;
    }
}

public class View
{
    public int ID { get; internal set; }
    public string Name { get; set; }
    internal SearchCriteria Criteria;
}
