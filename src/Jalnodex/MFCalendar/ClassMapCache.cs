/*
 * Caches query results by year and month, so that calendar views over a date range can reuse
 * earlier searches. GetOrAdd clears the whole cache when the filter text changes or when asked to.
 * It then runs the supplied query only if some month in the range has no bucket, creates empty
 * buckets for the range's months, and files each returned item under every bucketed month it
 * touches. The result merges the buckets from the start month onward and trims them to the exact
 * dates of the request. The buckets and the filter belong to each instance, while the lock object
 * is shared by all instances.
 */
using CyviRelAPI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalnodex.MFCalendar
{
	public sealed class ClassMapCache
	{
		public string FilterString { get; set; }

		/// <summary>
		/// Nested as year, then month, then object key. A month holding an empty dictionary has
		/// been searched and had no hits, while a missing month still has to be queried.
		/// </summary>
		private IDictionary<int, IDictionary<int, IDictionary<string, MFObjectVersionAndProperties>>> _DataCache;

		/// <summary>
		/// Static, so one lock serves every instance, and it guards only the query-and-fill step.
		/// </summary>
		private static readonly object s_lock = new object();

		public ClassMapCache()
		{
			_DataCache = new Dictionary<int, IDictionary<int, IDictionary<string, MFObjectVersionAndProperties>>>();
		}

		public ObjectVersionAndProperties Search()
		{
			return null;
		}


		public ICollection<MFObjectVersionAndProperties> GetOrAdd(FilterParam param, Func<ICollection<MFObjectVersionAndProperties>> baseMethod, bool clearCache = false)
		{
            int monthDiff = 0;

			// The comparison uses the current culture and ignores case, so "Foo" and "foo" keep
			// the cache. Any other filter drops every month, since those months were filled for
			// the old filter.
			if (!String.Equals(param.FilterString, FilterString, StringComparison.CurrentCultureIgnoreCase) || clearCache)
			{
				_DataCache.Clear();
				FilterString = param.FilterString;
			}

			// Every month of the range is checked, so a gap in between triggers a new query.
			if (!IsDataAvailable(param))
			{
				lock (s_lock)
				{
					ICollection<MFObjectVersionAndProperties> values = baseMethod();
					
					// Buckets are made before items are filed, so a month with no hits is still
					// remembered as searched. For example, 15 Jan to 3 Mar gives monthDiff 2 and
					// buckets for Jan, Feb and Mar.
					monthDiff = GetMonthDiff(param.StartDate, param.EndDate);
					if (monthDiff >= 0)
					{
						DateTime qryDate = new DateTime(param.StartDate.Ticks);
						for (int i = 0; i <= monthDiff; i++)
						{
							qryDate = param.StartDate.AddMonths(i);

							if (!_DataCache.ContainsKey(qryDate.Year))
							{
								Dictionary<int, IDictionary<string, MFObjectVersionAndProperties>> monthKeyValues = new Dictionary<int, IDictionary<string, MFObjectVersionAndProperties>>();
								monthKeyValues.Add(qryDate.Month, new Dictionary<string, MFObjectVersionAndProperties>());
								_DataCache.Add(qryDate.Year, monthKeyValues);
							}
							else if (!_DataCache[qryDate.Year].ContainsKey(qryDate.Month))
								_DataCache[qryDate.Year].Add(qryDate.Month, new Dictionary<string, MFObjectVersionAndProperties>());
						}
					}

					foreach (MFObjectVersionAndProperties item in values)
					{
						// A month the item only passes through and that was never searched gets no
						// bucket, so it is still searched when it is shown.
						foreach (DateTime month in HeldMonths(item))
							UpdateItemsToCache(month, item);
					}
				}
			}
			
			// The start month's bucket exists here, because it was either found by IsDataAvailable
			// or created above.
			IDictionary<string, MFObjectVersionAndProperties> objStartMapList = _DataCache[param.StartDate.Year][param.StartDate.Month];
			monthDiff = GetMonthDiff(param.StartDate, param.EndDate);
			if (monthDiff > 0)
			{
				DateTime qryDate = new DateTime(param.StartDate.Ticks);
				for (int i = 1; i <= monthDiff; i++)
				{
					qryDate = qryDate.AddMonths(1);
					if (_DataCache.ContainsKey(qryDate.Year) && _DataCache[qryDate.Year].ContainsKey(qryDate.Month))
					{
						var items = _DataCache[qryDate.Year][qryDate.Month];
						// Later months add only keys not yet present, so an item filed under
						// several months appears once. The start month's copy wins.
						objStartMapList = objStartMapList.Union(items.Where(o => !objStartMapList.Keys.Contains(o.Key)).ToList()).ToDictionary(k => k.Key, v => v.Value);
					}
				}
			}

			// Buckets cover whole months, so ValidateDate trims the merged items to the requested
			// dates.
			return objStartMapList.Values.Where(qry => ValidateDate(qry, param)).ToList();
		}

		/// <summary>
		/// An item whose key is already in the month is left as it is, so the first copy seen
		/// stays. When called from GetOrAdd the month bucket already exists, so only the first
		/// branch runs.
		/// </summary>
		private void UpdateItemsToCache(DateTime date, MFObjectVersionAndProperties objVerAndProp)
		{
			IDictionary<string, MFObjectVersionAndProperties> objList;
			if (_DataCache.ContainsKey(date.Year))
			{
				var monthDict = _DataCache[date.Year];
				if (monthDict.ContainsKey(date.Month))
				{
					objList = monthDict[date.Month];
					if (!objList.ContainsKey(objVerAndProp.ObjKey))
					{
						objList.Add(objVerAndProp.ObjKey, objVerAndProp);
					}
				}
				else
				{
					objList = new Dictionary<string, MFObjectVersionAndProperties>();
					objList.Add(objVerAndProp.ObjKey, objVerAndProp);
					monthDict.Add(date.Month, objList);
				}
			}
			else
			{
				objList = new Dictionary<string, MFObjectVersionAndProperties>();
				objList.Add(objVerAndProp.ObjKey, objVerAndProp);
				var monthDict = new Dictionary<int, IDictionary<string, MFObjectVersionAndProperties>>();
				monthDict.Add(date.Month, objList);
				_DataCache.Add(date.Year, monthDict);
			}
		}
	
		public bool IsDataAvailable(FilterParam param)
		{
			return Months(param.StartDate, param.EndDate).All(month => IsDataAvailable(month, month));
		}

		/// <summary>
		/// Checks only the start month and the end month, not the months between them. The
		/// FilterParam overload therefore calls this once per month.
		/// </summary>
		public bool IsDataAvailable(DateTime startDate, DateTime endDate)
		{
			if (_DataCache.ContainsKey(startDate.Year) && _DataCache.ContainsKey(endDate.Year))
			{
				return (_DataCache[startDate.Year].ContainsKey(startDate.Month) && _DataCache[endDate.Year].ContainsKey(endDate.Month));
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The months from the item's start to its end, or its start month alone, that have a bucket.
		/// </summary>
		private IEnumerable<DateTime> HeldMonths(MFObjectVersionAndProperties item)
		{
			return Months(item.StartDate, item.EndDate ?? item.StartDate).Where(month => IsDataAvailable(month, month));
		}

		/// <summary>
		/// The start and each following month, GetMonthDiff months in all after the start.
		/// </summary>
		private IEnumerable<DateTime> Months(DateTime startDate, DateTime endDate)
		{
			for (int i = 0; i <= GetMonthDiff(startDate, endDate); i++)
				yield return startDate.AddMonths(i);
		}

		public void ClearCache()
		{
			_DataCache.Clear();
		}

		/// <summary>
		/// Removes the key from each bucketed month between the item's start and end. Any exception
		/// is swallowed, so this call never throws.
		/// </summary>
		public void RemoveItemFromCache(MFObjectVersionAndProperties item)
		{
			try
			{
				foreach (DateTime month in HeldMonths(item))
					_DataCache[month.Year][month.Month].Remove(item.ObjKey);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// An item with an end date, in a request that allows multi-day items, matches on any
		/// overlap. Otherwise only its start date has to fall in the range.
		/// </summary>
		private bool ValidateDate(MFObjectVersionAndProperties objVerAndProp, FilterParam param)
		{
			if (objVerAndProp.EndDate.HasValue && param.CanSpanMultipleDays)
				return IsDateFallIn(objVerAndProp.StartDate, objVerAndProp.EndDate.Value, param.StartDate, param.EndDate);

			return IsDateBetween(objVerAndProp.StartDate, param.StartDate, param.EndDate);
		}

		private bool IsDateFallIn(DateTime qryStartDate, DateTime qryEndDate, DateTime minDate, DateTime maxDate)
		{
			// The third case catches items that cover the whole range. For example, an item from 1
			// to 20 Mar against a range of 5 to 10 Mar has neither end inside the range.
			return IsDateBetween(qryStartDate, minDate, maxDate) ||
				 IsDateBetween(qryEndDate, minDate, maxDate) ||
				 (qryStartDate < minDate && qryEndDate > maxDate);
		}

		private bool IsDateBetween(DateTime targetDt, DateTime startDate, DateTime endDate)
		{
			// Both bounds are inclusive, and the bounds may be given in either order.
			if (startDate.Ticks > endDate.Ticks)
			{
				DateTime tempDate = startDate;
				startDate = endDate;
				endDate = tempDate;
			}

			return (targetDt.Ticks >= startDate.Ticks && targetDt.Ticks <= endDate.Ticks);
		}

		public int GetMonthDiff(DateTime startDate, DateTime endDate)
		{
			// Counts calendar month boundaries and ignores days, so 31 Jan to 1 Feb gives 1.
			// December of one year to January of the next gives 12 - 1 + 12 * (-1) = -1, which
			// Math.Abs turns into 1.
			return Math.Abs(startDate.Month - endDate.Month + 12 * (startDate.Year - endDate.Year));
		}
	}

	/// <summary>
	/// The dates are fixed at construction, while the filter text and the multi-day flag can still
	/// be changed.
	/// </summary>
	public class FilterParam
	{
		public FilterParam(DateTime startDate, DateTime endDate, string filterString, bool canSpanMultipleDays)
		{
			StartDate = startDate;
			EndDate = endDate;
			FilterString = filterString;
			CanSpanMultipleDays = canSpanMultipleDays;
		}

		public DateTime StartDate { get; private set; }
		public DateTime EndDate { get; private set; }
		public string FilterString { get; set; }
		public bool CanSpanMultipleDays { get; set; }
	}
}
