/*
 * Declares two enums for class map text modes and calendar advance steps.
 */
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
    public enum ClassMapTextMode { Default, Property, Dynamic }
    public enum CalendarAdvanceMode { Day, Week, Month }
}
