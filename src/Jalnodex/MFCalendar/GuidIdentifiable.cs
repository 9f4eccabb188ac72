/*
 * Contract for objects that carry a settable GUID id and can regenerate their ids.
 */
using System;
using System.Windows.Forms.Calendar;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    public interface GuidIdentifiable
    {
        string Guid { get; set; }
        void GenerateNewGuids();
    }
}
