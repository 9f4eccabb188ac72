using System;

namespace Jalnodex.MFCalendar
{
    /// <summary>
    /// Types with a Guid string that can be given fresh Guids.
    /// </summary>
    interface GuidIdentifiable
    {
        string Guid
        {
            get; set;
        }
        void GenerateNewGuids();
    }
}
