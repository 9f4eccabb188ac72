using System;
using System.Linq;
using System.Windows.Forms.Calendar;
using Jalnodex.MFCalendar;
using Xunit;

namespace CyviRel.Tests
{
    public class CalendarTests : VaultTest
    {
        [Fact]
        public void ItemsLoadOnTheirDates()
        {
            var calendar = new MFCalendar { Vault = Vault };
            var vc = new VaultCalendar(Vault, calendar) { StartDatePropertyDefID = 1001, StartTimePropertyDefID = 1002, EndDatePropertyDefID = 1003, EndTimePropertyDefID = 1004 };
            var view = new CalendarView(vc, "Work");
            vc.Views.Add(view);
            var map = new ClassMap(view) { ClassID = 1 };
            view.ClassMaps.Add(map);
            calendar.SetViewRange(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13));
            WaitFor(() => calendar.Items.Count > 0);
            var item = calendar.Items.Single();
            Assert.Equal("Design review", item.Text);
            Assert.Equal(new DateTime(2026, 12, 10, 14, 0, 0), item.StartDate);
            Assert.Equal(new DateTime(2026, 12, 10, 15, 0, 0), item.EndDate);
        }
    }
}
