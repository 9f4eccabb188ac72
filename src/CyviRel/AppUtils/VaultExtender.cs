using System.Collections.Generic;
using CyviRelAPI;
using System;
using System.Threading;

namespace CyviRel.AppUtils
{
	public static class VaultExtender
	{
		/// <summary>
		/// A hack to get around a bug where sometimes the result list's object keys
		/// are throwing key not found exceptions.
		/// </summary>
		/// <param name="v">The Vault object being extended.</param>
		/// <param name="s">The search conditions</param>
		/// <returns>The search results; the last failure is thrown if every attempt failed.</returns>
		public static ObjectSearchResults Search(this Vault v, SearchConditions s)
		{
			// Keeps retrying any failure every 50 milliseconds for about five seconds, then
			// throws the last failure.
			DateTime t = DateTime.Now;
			Exception error = null;
			while (t.AddSeconds(5) > DateTime.Now)
			{
				try
				{
					return v.ObjectSearchOperations.SearchForObjectsByConditions( s,
						MFSearchFlags.MFSearchFlagNone, false);
				}
				catch (Exception ex) { error = ex; }
				Thread.Sleep(50);
			}
			throw error;
		}
		/// <summary>
		/// Executes the search and returns the first object found.
		/// </summary>
		/// <param name="v">The Vault object being extended.</param>
		/// <param name="s">The search conditions</param>
		/// <returns>The first matching object or null if there was no match.</returns>
		public static ObjectVersion FindOne(this Vault v, SearchConditions s)
		{
			ObjectVersion objVer = null;
			// Only the first result is taken.
			foreach (ObjectVersion obVer in v.Search(s))
			{
				objVer = obVer;
				break;
			}
			return objVer;
		}
		/// <summary>
		/// Finds an object by object type and object id.
		/// </summary>
		/// <param name="objTypeID">The type of objId.</param>
		/// <param name="ObjID">The ID of the object being found.</param>
		/// <returns>The object found, or null if not found.</returns>
		public static ObjectVersion FindObject(this Vault v, int objTypeID, int ObjID)
		{
			SearchConditions s = new SearchConditions();
			s.ObjectTypeID(objTypeID).ObjectID(ObjID);
			return v.FindOne(s);
		}

		public static ObjectVersions SearchByLookupProperty(this Vault v, PropertyValue p)
		{
			ObjectVersions objs = new ObjectVersions();
			PropertyDef pDef = v.PropertyDefOperations.GetPropertyDef(p.PropertyDef);
			Lookups lookups = p.TypedValue.GetValueAsLookups();

			// The property's value list is used as the object type for each lookup.
			ObjType objType = v.ValueListOperations.GetValueList(pDef.ValueList);

			foreach (Lookup l in lookups)
			{
				// A lookup that finds nothing still adds null.
				objs.Add(-1,v.FindObject(objType.ID,l.Item));
			}
			return objs;
		}


		/// <summary>
		/// The cache is static and holds one vault's definitions; a call with another vault fills
		/// it again. It is stored only once it is complete.
		/// </summary>
		static IDictionary<int, PropertyDef> _propertyDefs = null;
		static Vault _propertyDefsVault = null;
		public static IDictionary<int, PropertyDef> GetVaultProperties(this Vault v)
		{
			if (_propertyDefs == null || _propertyDefsVault != v)
			{
				IDictionary<int, PropertyDef> propertyDefs = new Dictionary<int, PropertyDef>();
				PropertyDefs defs = v.PropertyDefOperations.GetPropertyDefs();
				foreach (PropertyDef def in defs)
				{
					// Add throws if an ID appears twice.
					propertyDefs.Add(def.ID, def);
				}

				defs = null;
				_propertyDefs = propertyDefs;
				_propertyDefsVault = v;
			}
			return _propertyDefs;
		}
	}
}
