using CyviRelAPI;
using System;

namespace CyviRel.AppUtils
{
	/// <summary>
	/// Fluent helpers that add conditions to a SearchConditions and return the same instance, so
	/// calls can be chained.
	/// </summary>
	public static class SearchConditionsExtender
	{
		public static SearchConditions excludeDeleted(this SearchConditions search)
		{
			// Matches only objects whose Deleted status is false.
			search.AddStatusCondition(MFStatusType.MFStatusTypeDeleted, MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeBoolean, false);
			return search;
		}

		/// <summary>
		/// Adds a new search condition taking the standard format of 
		/// M-Files search conditions.
		/// </summary>
		/// <param name="search">The object being extended.</param>
		/// <param name="sType">The status of the condition.</param>
		/// <param name="cType">The matching type of the condition.</param>
		/// <param name="dType">The type of the condition's value.</param>
		/// <param name="v">The condition's value.</param>
		/// <returns>The object being extended.</returns>
		public static SearchConditions AddStatusCondition(this SearchConditions search, MFStatusType sType, MFConditionType cType, MFDataType dType, object v)
		{
			SearchCondition c = new SearchCondition();
			// The status expression is set with a null second argument.
			c.Expression.SetStatusValueExpression(sType, null);
			c.ConditionType = cType;
			c.TypedValue.SetValue(dType, v);
			// An index of -1 appends the condition at the end.
			search.Add(-1, c);

			return search;
		}
		/// <summary>
		/// Adds a new search condition taking the standard format of 
		/// M-Files search conditions.
		/// </summary>
		/// <param name="search">The object being extended.</param>
		/// <param name="propID">The ID of the search condition's property.</param>
		/// <param name="cType">The matching type of the condition.</param>
		/// <param name="dType">The type of the condition's value.</param>
		/// <param name="v">The condition's value.</param>
		/// <returns>The object being extended.</returns>
		public static SearchConditions AddPropertyCondition(this SearchConditions search, int propID, MFConditionType cType, MFDataType dType, object v)
		{
			SearchCondition c = new SearchCondition();
			c.Expression.DataPropertyValuePropertyDef = propID;
			c.ConditionType = cType;
			c.TypedValue.SetValue(dType, v);
			search.Add(-1, c);
			return search;
		}
		public static SearchConditions ObjectTypeID(this SearchConditions search, int objTypeID)
		{
			search.AddStatusCondition(MFStatusType.MFStatusTypeObjectTypeID, MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeLookup, objTypeID);
			return search;
		}
		public static SearchConditions ObjectID(this SearchConditions search, int objID)
		{
			search.AddStatusCondition(MFStatusType.MFStatusTypeObjectID, MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeInteger, objID);
			return search;
		}
		public static SearchConditions ObjectClassID(this SearchConditions search, int classID)
		{
			search.AddPropertyCondition((int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass, MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeLookup, classID);
			return search;
		}
		public static SearchConditions ObjectClassID(this SearchConditions search, int[] classIDs)
		{
			// Passes the whole ID array as one multi-select lookup value, so a single condition
			// covers every class.
			search.AddPropertyCondition((int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass, MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeMultiSelectLookup, classIDs);
			return search;
		}
		public static SearchConditions NameOrTitle(this SearchConditions search, string name)
		{
			search.AddPropertyCondition((int)MFBuiltInPropertyDef.MFBuiltInPropertyDefNameOrTitle,
				MFConditionType.MFConditionTypeEqual, MFDataType.MFDatatypeText, name);
			return search;
		}
		public static SearchConditions BetweenDates(this SearchConditions search, int propId, DateTime startDate, DateTime endDate)
		{
			// Both ends are inclusive, and the two conditions are joined as AND.
			search.AddPropertyCondition(propId, MFConditionType.MFConditionTypeGreaterThanOrEqual, MFDataType.MFDatatypeDate, startDate);
			search.AddPropertyCondition(propId, MFConditionType.MFConditionTypeLessThanOrEqual, MFDataType.MFDatatypeDate, endDate);
			return search;
		}
		public static SearchConditions DateRangeIntersects(this SearchConditions search, int startDatePropId, int endDatePropId, DateTime startDate, DateTime endDate)
		{
			// Two ranges overlap when each one starts no later than the other ends, so both ends
			// count as overlapping.
			search.AddPropertyCondition(startDatePropId, MFConditionType.MFConditionTypeLessThanOrEqual, MFDataType.MFDatatypeDate, endDate);
			search.AddPropertyCondition(endDatePropId, MFConditionType.MFConditionTypeGreaterThanOrEqual, MFDataType.MFDatatypeDate, startDate);
			return search;
		}
	}
}
