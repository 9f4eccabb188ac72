using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyviRelAPI;
using Jalnodex.MFCalendar;
using Xunit;

namespace CyviRel.Tests
{
    /// <summary>One test for each job of the calendar program, through its main window.</summary>
    public class CalendarJobTests : CalendarTest
    {
        [Fact]
        public void ItemsLoadOnTheirDates()
        {
            AddMap(1);
            MFCalendarItem review = Item("Design review");
            Assert.Equal(new DateTime(2026, 12, 10, 14, 0, 0), review.StartDate);
            Assert.Equal(new DateTime(2026, 12, 10, 15, 0, 0), review.EndDate);
            Assert.Equal(2, Items.Count());
        }

        [Fact]
        public void ViewsAreStoredAndLoadAgain()
        {
            Answer<CalendarViewEditor>(f => { f.Controls.Find("NameInput", true)[0].Text = "Planning"; Click(f, "okButton"); });
            VC.ShowNewViewDialog();
            var again = new VaultCalendar(Vault, new MFCalendar());
            Assert.Equal("Planning", again.Views.Single().Name);
        }

        [Fact]
        public void ViewsAreEditedAndDeleted()
        {
            var view = new CalendarView(VC, "Work");
            VC.Views.Add(view);
            Answer<CalendarViewEditor>(f => { f.Controls.Find("NameInput", true)[0].Text = "Renamed"; Click(f, "okButton"); });
            VC.ShowEditViewDialog(view);
            Assert.Equal("Renamed", new VaultCalendar(Vault, new MFCalendar()).Views.Single().Name);
            Answer<CalendarViewEditor>(f => f.Close());
            VC.ShowEditViewDialog(view);
            Assert.False(view.InEditMode);

            AnswerMessage("OK");
            VC.DeleteView(view);
            Assert.Empty(VC.Views);
            Assert.Empty(new VaultCalendar(Vault, new MFCalendar()).Views);
        }

        [Fact]
        public void ClassMapsAreAddedThroughTheirEditor()
        {
            var view = new CalendarView(VC, "Work");
            VC.Views.Add(view);
            Answer<ClassMapEditor>(f =>
            {
                var classes = (ComboBox)f.Controls["ClassCombo"];
                classes.SelectedItem = classes.Items.Cast<IObjectClass>().Single(c => c.Name == "Conference");
                ((CheckBox)f.Controls["MultiDayCheckBox"]).Checked = true;
                ((CheckBox)f.Controls["TimedCheckBox"]).Checked = false;
                Click(f, "okButton");
            });
            view.ShowAddClassMapDialog();
            MFCalendarItem fair = Item("Trade fair");
            Assert.Equal("Conference", view.ClassMaps.Single().Name);
            Assert.Equal(new DateTime(2026, 12, 8), fair.StartDate);
            Assert.Equal(new DateTime(2026, 12, 10, 23, 59, 59), fair.EndDate);
        }

        [Fact]
        public void ClassMapEditsChangeTheItemsAtOnce()
        {
            ClassMap map = AddMap(1);
            Item("Design review");
            Answer<ClassMapEditor>(f =>
            {
                ((ComboBox)f.Controls["HeaderModeCombo"]).SelectedItem = ClassMapTextMode.Dynamic;
                f.Controls["HeaderFormatInput"].Text = "%0% in %1012%";
                f.Controls["CustomFilterInput"].Text = "property:1012 Equal Text:Room B";
                Click(f, "okButton");
            });
            map.View.ShowEditClassMapDialog(map);
            WaitFor(() => Items.Count() == 1);
            Assert.Equal("Design review in Room B", Items.Single().Text);
        }

        [Fact]
        public void ClassMapEditorKeepsANameOtherThanItsClass()
        {
            ClassMap map = AddMap(1, m => m.Name = "Team meetings");
            string shown = null, afterClassChange = null;
            Answer<ClassMapEditor>(f =>
            {
                shown = f.Controls["NameInput"].Text;
                var classes = (ComboBox)f.Controls["ClassCombo"];
                classes.SelectedItem = classes.Items.Cast<IObjectClass>().Single(c => c.Name == "Conference");
                afterClassChange = f.Controls["NameInput"].Text;
                classes.SelectedItem = classes.Items.Cast<IObjectClass>().Single(c => c.Name == "Meeting");
                f.Controls["CustomFilterInput"].Text = "property:1012 Equal Text:Room B";
                Click(f, "okButton");
            });
            map.View.ShowEditClassMapDialog(map);
            Assert.Equal(("Team meetings", "Team meetings"), (shown, afterClassChange));
            Assert.Equal("Team meetings", map.Name);
        }

        [Fact]
        public void ClassMapEditorRefusesAnInvalidFilterAndCancelChangesNothing()
        {
            ClassMap map = AddMap(1);
            string message = null;
            Answer<ClassMapEditor>(f =>
            {
                f.Controls["NameInput"].Text = "Changed";
                f.Controls["CustomFilterInput"].Text = "not a filter";
                AnswerMessage("OK", m => { message = m; Answer<ClassMapEditor>(e => Click(e, "cancelButton")); });
                Click(f, "okButton");
            });
            map.View.ShowEditClassMapDialog(map);
            Assert.Contains("Not a valid exported search string", message);
            Assert.Equal("Meeting", map.Name);
            Assert.Equal("", map.CustomFilter);
        }

        [Fact]
        public void ClassMapsAreDeleted()
        {
            ClassMap map = AddMap(1);
            Item("Design review");
            AnswerMessage("OK");
            map.View.DeleteMap(map);
            WaitFor(() => !Items.Any());
            Assert.Empty(new VaultCalendar(Vault, new MFCalendar()).Views.Single().ClassMaps);
        }

        [Fact]
        public void NewItemsArePrefilledFromTheSelectedSlot()
        {
            ClassMap map = AddMap(1, m => m.Creatable = true);
            Item("Design review");
            Calendar.Refresh();
            // Thursday 10 December from 09:00, in the week's fourth day column.
            int x = 44 + 3 * ((Calendar.Width - 44) / 7) + 10;
            Point at = Enumerable.Range(0, Calendar.Height).Select(y => new Point(x, y)).First(p => Calendar.GetType().BaseType.GetMethod("DateAt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Calendar, new object[] { p }) is DateTime d && d.Hour == 9);
            Mouse("OnMouseDown", at);
            Mouse("OnMouseUp", at);
            string date = null, start = null, end = null;
            Answer(f => f.Name == "ObjectWindow", f =>
            {
                date = f.Controls["p1001"].Text; start = f.Controls["p1002"].Text; end = f.Controls["p1004"].Text;
                f.Controls["p0"].Text = "Breakfast";
                Click(f, "OkButton");
            });
            ((ToolStripMenuItem)VC.NewCalendarItemMenu.DropDownItems[0]).PerformClick();
            Assert.Equal(("2026-12-10", "09:00:00", "09:30:00"), (date, start, end));
            Assert.Equal(new DateTime(2026, 12, 10, 9, 0, 0), Item("Breakfast").StartDate);
        }

        [Fact]
        public void ItemsAreEditedOnDoubleClick()
        {
            AddMap(1);
            MFCalendarItem item = Select("Design review");
            AnswerObjectWindow((1012, "Room C"));
            Mouse("OnMouseDoubleClick", Centre(item), 2);
            Assert.Equal("Room C", Stored(103, 2, 1012));
        }

        [Fact]
        public void ItemsAreDeletedWithTheDeleteKey()
        {
            AddMap(1);
            Select("Design review");
            AnswerMessage("OK");
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Calendar, new object[] { new KeyEventArgs(Keys.Delete) });
            WaitFor(() => Items.Count() == 1);
            Assert.Contains("deleted=\"true\"", System.IO.File.ReadAllText(DataPath));
        }

        [Fact]
        public void ItemsAreCheckedOutAndIn()
        {
            AddMap(1);
            MFCalendarItem item = Select("Design review");
            Assert.True(item.Locked);
            ((ToolStripMenuItem)Calendar.ContextMenuStrip.Items["checkOutMenuItem"]).PerformClick();
            Assert.True(Item("Design review").CheckedOutToThisUser);
            Assert.False(Item("Design review").Locked);
            ((ToolStripMenuItem)Calendar.ContextMenuStrip.Items["checkInMenuItem"]).PerformClick();
            Assert.False(Item("Design review").CheckedOut);
            Assert.True(Item("Design review").Locked);
        }

        [Fact]
        public void MovingACheckedOutItemWritesItsDates()
        {
            AddMap(1);
            Select("Design review");
            ((ToolStripMenuItem)Calendar.ContextMenuStrip.Items["checkOutMenuItem"]).PerformClick();
            MFCalendarItem item = Item("Design review");
            Calendar.Refresh();
            Point from = Centre(item);
            Mouse("OnMouseDown", from);
            Mouse("OnMouseMove", new Point(from.X + (Calendar.Width - 44) / 7, from.Y));
            Mouse("OnMouseUp", new Point(from.X + (Calendar.Width - 44) / 7, from.Y));
            Assert.Equal("2026-12-11", Stored(103, 2, 1001));
            Assert.Equal("14:00:00", Stored(103, 2, 1002));
            Assert.Equal("15:00:00", Stored(103, 2, 1004));
        }

        [Fact]
        public void FullTextSearchShowsOnlyMatchingItems()
        {
            AddMap(1);
            Item("Design review");
            Window.Search("room a");
            WaitFor(() => Items.Count() == 1);
            Assert.Equal("Kick-off meeting", Items.Single().Text);
        }

        [Fact]
        public void ExploreItemsListsTheMapsObjects()
        {
            ClassMap map = AddMap(1);
            Item("Design review");
            map.ShowItemsInTemporarySearchView();
            Form window = Application.OpenForms.Cast<Form>().Single(f => f.Name == "ViewWindow");
            var titles = ((ListView)window.Controls["Objects"]).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t);
            Assert.Equal(new[] { "Design review", "Kick-off meeting" }, titles);
        }

        [Fact]
        public void OptionsAreStoredAndApplied()
        {
            Answer<OptionsDialog>(f =>
            {
                ((ComboBox)f.Controls.Find("firstWeekDayCombo", true)[0]).SelectedItem = DayOfWeek.Wednesday;
                Click(f, "okButton");
            });
            ((ToolStripMenuItem)Window.MainMenuStrip.Items["optionsMenuItem"]).PerformClick();
            Assert.Equal(DayOfWeek.Wednesday, Calendar.FirstDayOfWeek);
            Assert.Equal(DayOfWeek.Wednesday, Calendar.ViewStart.DayOfWeek);
            Assert.Equal(DayOfWeek.Wednesday, new VaultCalendar(Vault, new MFCalendar()).Settings.FirstDayOfWeek);
        }

        [Fact]
        public void TreeStateIsKeptOnClosing()
        {
            ClassMap map = AddMap(1);
            Tree.Nodes[0].Expand();
            Tree.Nodes[0].Nodes[0].Checked = false;
            Window.Close();
            var again = new MainForm(Vault);
            var tree = again.Controls.Find("viewTree", true).OfType<CalendarViewTree>().Single();
            Assert.True(tree.Nodes[0].IsExpanded);
            Assert.False(tree.Nodes[0].Nodes[0].Checked);
            Assert.True(tree.Nodes[0].Checked);
            tree.VaultCalendar = null;
            again.Dispose();
        }

        [Fact]
        public void AboutDialogOpens()
        {
            string version = null;
            Answer<AboutDialog>(f => { version = f.Controls.Find("versionLabel", true)[0].Text; f.Close(); });
            ((ToolStripMenuItem)Window.MainMenuStrip.Items["aboutMenuItem"]).PerformClick();
            Assert.Equal(typeof(MainForm).Assembly.GetName().Version.ToString(), version);
        }
    }
}
