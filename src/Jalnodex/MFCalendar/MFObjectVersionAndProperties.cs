/*
 * Groups an object key, a start date, an optional end date, an object version and its property
 * values.
 */
using System;
using CyviRel.VAF.Common;

namespace Jalnodex.MFCalendar
{
	public sealed class MFObjectVersionAndProperties
	{
		public string ObjKey { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime? EndDate { get; set; }
		public CyviRelAPI.ObjectVersion ObjectVersion { get; set; }
		public CyviRelAPI.PropertyValues Properties { get; set; }
	}
}
