/*
 * Checks the rules the calendar rests on: how the month cache files, narrows and drops search
 * results, how a map narrows its vault search to months not yet held, how item end times, text and
 * styles are derived, how loading reports progress, and how views are stored, migrated and saved.
 * Each test sets up maps and vault values through the base class helpers and then asserts the
 * outcome. Where the result only appears after a load, it waits on a condition with WaitFor.
 * Dialog tests register an answer before showing the modal form, because ShowDialog blocks until
 * that answer closes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyviRelAPI;
using Jalnodex.MFCalendar;
using Xunit;

namespace CyviRel.Tests
{
    /// <summary>The rules that the calendar program's jobs rest on.</summary>
    public class CalendarRuleTests : CalendarTest
    {
        /// <summary>
        /// Checks the object out, gathers one PropertyValue per tuple, writes them all to the
        /// checked-out version in one call, then checks it in. The properties must be set on the
        /// version returned by CheckOut, and CheckIn must come last.
        /// </summary>
        private void SetValues(int type, int id, params (int property, MFDataType type, object value)[] values)
        {
            ObjectVersion version = Vault.ObjectOperations.CheckOut(new ObjID { Type = type, ID = id });
            var properties = new PropertyValues();
            foreach (var (property, dataType, value) in values)
            {
                var pv = new PropertyValue { PropertyDef = property };
                pv.TypedValue.SetValue(dataType, value);
                properties.Add(-1, pv);
            }
            Vault.ObjectPropertyOperations.SetProperties(version.ObjVer, properties);
            Vault.ObjectOperations.CheckIn(version.ObjVer);
        }

        /// <summary>
        /// Builds a cache entry; with no end given the entry has a null EndDate and is a single
        /// point in time.
        /// </summary>
        private static MFObjectVersionAndProperties Entry(string key, DateTime start, DateTime? end = null) =>
            new MFObjectVersionAndProperties { ObjKey = key, StartDate = start, EndDate = end };

        /// <summary>
        /// The month cache answers any range inside a held month from memory, and searches again
        /// only when forced or when the filter text changes.
        /// </summary>
        [Fact]
        public void CacheSearchesAMonthOnceAndAnswersTheRange()
        {
            var cache = new ClassMapCache();
            int searches = 0;
            Func<ICollection<MFObjectVersionAndProperties>> search = () =>
            {
                searches++;
                return new Collection<MFObjectVersionAndProperties> { Entry("a", new DateTime(2026, 12, 3)), Entry("b", new DateTime(2026, 12, 10)) };
            };
            // December is not held yet, so this request runs the search (searches becomes 1) and
            // returns both entries.
            Assert.Equal(2, cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), "", false), search).Count);
            // The week of December 7 to 13 lies inside the held month, so no search runs. Only "b"
            // on December 10 falls in it; "a" on December 3 is left out.
            var week = cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13), "", false), search);
            Assert.Equal("b", week.Single().ObjKey);
            Assert.Equal(1, searches);

            // The third argument set to true forces a fresh search even though December is held,
            // so searches becomes 2.
            cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13), "", false), search, true);
            // A different filter text ("room" instead of the empty text) is cached apart, so
            // searches becomes 3.
            cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13), "room", false), search);
            // "ROOM" differs from "room" only in case and does not search again, so the count
            // stays 3; filter text is matched without regard to case.
            cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 7), new DateTime(2026, 12, 13), "ROOM", false), search);
            Assert.Equal(3, searches);
        }

        /// <summary>
        /// An entry running from December 30 to January 2 is filed under both months it touches and
        /// can be removed from both at once.
        /// </summary>
        [Fact]
        public void CacheFilesSpanningItemsUnderBothMonthsAndRemovesThem()
        {
            var cache = new ClassMapCache();
            MFObjectVersionAndProperties span = Entry("s", new DateTime(2026, 12, 30), new DateTime(2027, 1, 2));
            Func<ICollection<MFObjectVersionAndProperties>> search = () => new Collection<MFObjectVersionAndProperties> { span };
            // With the fourth argument true the two-month request returns the spanning entry once,
            // not once per month.
            Assert.Single(cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 1), new DateTime(2027, 1, 31), "", true), search));
            // January counts as held after the December-to-January search, even though the request
            // began in December.
            Assert.True(cache.IsDataAvailable(new DateTime(2027, 1, 1), new DateTime(2027, 1, 1)));
            // The search delegate throws, so passing proves the January range is answered from the
            // cache; with the flag true the entry that began in December is returned.
            Assert.Single(cache.GetOrAdd(new FilterParam(new DateTime(2027, 1, 1), new DateTime(2027, 1, 5), "", true), () => throw new Exception("no search")));
            // The same January range with the flag false returns nothing, so the spanning entry is
            // only included when the flag is set.
            Assert.Empty(cache.GetOrAdd(new FilterParam(new DateTime(2027, 1, 1), new DateTime(2027, 1, 5), "", false), () => throw new Exception("no search")));
            cache.RemoveItemFromCache(span);
            // After removal December is still held but empty, and the throwing search shows that
            // removal does not drop the month.
            Assert.Empty(cache.GetOrAdd(new FilterParam(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), "", true), () => throw new Exception("no search")));
            // Months are counted by calendar month, not by day: (2028 - 2026) * 12 + (1 - 12) = 13
            // from December 31, 2026 to January 1, 2028.
            Assert.Equal(13, cache.GetMonthDiff(new DateTime(2026, 12, 31), new DateTime(2028, 1, 1)));

            // A three-month item is filed under its middle month and removed from all three; a
            // month it only reaches, never searched, still gets searched.
            cache = new ClassMapCache();
            span = Entry("l", new DateTime(2027, 2, 20), new DateTime(2027, 4, 10));
            cache.GetOrAdd(new FilterParam(new DateTime(2027, 2, 1), new DateTime(2027, 3, 31), "", true), () => new Collection<MFObjectVersionAndProperties> { span });
            Assert.Single(cache.GetOrAdd(new FilterParam(new DateTime(2027, 3, 1), new DateTime(2027, 3, 5), "", true), () => throw new Exception("no search")));
            // April was never searched, because the request covered February and March only, so it
            // is not available even though the item reaches into it.
            Assert.False(cache.IsDataAvailable(new DateTime(2027, 4, 1), new DateTime(2027, 4, 1)));
            int searches = 0;
            cache.GetOrAdd(new FilterParam(new DateTime(2027, 5, 1), new DateTime(2027, 5, 31), "", true), () => { searches++; return new Collection<MFObjectVersionAndProperties>(); });
            // March and May are held, so of March to May only April needs a search; together with
            // the May search this makes 2.
            cache.GetOrAdd(new FilterParam(new DateTime(2027, 3, 1), new DateTime(2027, 5, 31), "", true), () => { searches++; return new Collection<MFObjectVersionAndProperties> { span }; });
            Assert.Equal(2, searches);
            cache.RemoveItemFromCache(span);
            Assert.Empty(cache.GetOrAdd(new FilterParam(new DateTime(2027, 2, 1), new DateTime(2027, 4, 30), "", true), () => throw new Exception("no search")));
        }

        /// <summary>
        /// A map's vault search is rebuilt to cover only the months its cache does not already
        /// hold.
        /// </summary>
        [Fact]
        public void MapFilterSearchesOnlyTheMonthsNotHeld()
        {
            ClassMap map = AddMap(1);
            Item("Design review");
            map.SetScope(new DateTime(2026, 12, 1), new DateTime(2027, 1, 31), map.BaseFilter);
            string filter = map.Filter.GetAsExportedSearchString(MFSearchFlags.MFSearchFlagNone);
            // The expected lower bound is January 1, not the December 1 scope start, because
            // December was already loaded when the item was fetched.
            Assert.Contains("property:1001 GreaterThanOrEqual Date:2027-01-01", filter);
            Assert.Contains("property:1001 LessThanOrEqual Date:2027-01-31", filter);
            Assert.Contains("property:100 Equal Lookup:1", filter);

            // A held last month moves the end to the last day of the month before. April has no
            // meetings, so once the map shows none, its April search is done and held; an earlier
            // load that finishes late still shows December's.
            map.SetScope(new DateTime(2027, 4, 1), new DateTime(2027, 4, 30), map.BaseFilter);
            WaitFor(() => map.Items.Count == 0);
            // The map's own search waits for the cache lock, held here, so the filter is read
            // before the months it searches are filed.
            string narrowed = null;
            // The search delegate runs while this cache call holds the lock. The map's own search
            // for March to April cannot yet file its months, so the filter read here shows the
            // narrowing before March is filed.
            new ClassMapCache().GetOrAdd(new FilterParam(new DateTime(2027, 3, 1), new DateTime(2027, 3, 31), "", true), () =>
            {
                map.SetScope(new DateTime(2027, 3, 1), new DateTime(2027, 4, 30), map.BaseFilter);
                narrowed = map.Filter.GetAsExportedSearchString(MFSearchFlags.MFSearchFlagNone);
                return new Collection<MFObjectVersionAndProperties>();
            });
            // April was held from the earlier empty load, so the end moves back from April 30 to
            // March 31.
            Assert.Contains("property:1001 LessThanOrEqual Date:2027-03-31", narrowed);
            // The first filter also excludes deleted objects.
            Assert.Contains("status:Deleted Equal Boolean:false", filter);
        }

        /// <summary>
        /// End times are derived from the map's default duration, from whether the map allows timed
        /// items, and from empty or out-of-order values.
        /// </summary>
        [Fact]
        public void EndTimesFollowTheMapsRules()
        {
            // A 45-minute default makes a 9:00 start with no end time end at 9:45.
            ClassMap map = AddMap(1, m => m.DefaultDurationMinutes = 45);
            Item("Design review");
            // Clears the end time of object 1.
            SetValues(103, 1, (1004, MFDataType.MFDatatypeTime, null));
            // Sets object 2's end time to 13:00, which is before its 14:00 start; the expected
            // 14:45 shows the end was replaced with the start plus 45 minutes.
            SetValues(103, 2, (1004, MFDataType.MFDatatypeTime, new DateTime(1, 1, 1, 13, 0, 0)));
            VC.Refresh();
            // An empty end time: the start plus the default duration.
            WaitFor(() => Item("Kick-off meeting").EndDate == new DateTime(2026, 12, 8, 9, 45, 0));
            // An end before the start: the start plus the default duration.
            Assert.Equal(new DateTime(2026, 12, 10, 14, 45, 0), Item("Design review").EndDate);

            // Clears object 1's start time as well, which leaves the item starting at midnight
            // with no end time.
            SetValues(103, 1, (1002, MFDataType.MFDatatypeTime, null));
            VC.Refresh();
            // A midnight start with no end time lasts the whole day.
            WaitFor(() => Item("Kick-off meeting").EndDate == new DateTime(2026, 12, 8, 23, 59, 59));

            // With timed items turned off, the start is cut back to midnight and the end becomes
            // 23:59:59 on the same day, whatever times were stored.
            map.CanBeTimed = false;
            VC.Refresh();
            WaitFor(() => Item("Design review").StartDate == new DateTime(2026, 12, 10));
            Assert.Equal(new DateTime(2026, 12, 10, 23, 59, 59), Item("Design review").EndDate);
        }

        [Fact]
        public void DynamicTextReplacesPropertyPlaceholders()
        {
            AddMap(1, m =>
            {
                m.HeaderMode = ClassMapTextMode.Dynamic;
                // In the expected header, %0% becomes the item title, %x:1012% becomes "Room A",
                // and %99999% adds nothing.
                m.HeaderFormatString = "%0% (%x:1012%)%99999%";
                // In Property mode the body is that property's value. The expected text shows
                // several values joined with a semicolon and a space.
                m.BodyMode = ClassMapTextMode.Property;
                m.BodyPropertyDefID = 1011;
            });
            MFCalendarItem item = Item("Kick-off meeting");
            Assert.Equal("Kick-off meeting (Room A)", item.Text);
            Assert.Equal("alice; bob", item.Body);
        }

        /// <summary>
        /// A breakdown filter decides each item's visibility and fill from the values it carries,
        /// and in dynamic mode it drops options that no item used and that are not persisted.
        /// </summary>
        [Fact]
        public void DynamicFiltersSetVisibilityStylesAndCleanUp()
        {
            ClassMap map = AddMap(1, m => m.BackgroundColorBottom = Color.Red);
            MFCalendarItem kickoff = Item("Kick-off meeting"), review = Item("Design review");
            var filter = new BreakdownProperty(map, 1011) { Mode = BreakdownProperty.OptionMode.StaticOptions };
            filter.ClassMap = map;
            // GetValue creates the option with ID 2, which is why Values holds exactly one entry
            // after processing.
            BreakdownValue bob = filter.GetValue(2);
            bob.StyleRule.ApplyFill = true;
            bob.StyleRule.Style.FillColorBottom = Color.Blue;
            // Made as inactive but not yet added to Values, so it plays no part in the first
            // ProcessCalendarItem call.
            var alice = new BreakdownValue(filter, 1) { Active = false };

            // The review item carries value 2, whose style sets a blue fill that overrides the
            // map's red.
            filter.ProcessCalendarItem(review);
            Assert.True(review.Visible);
            Assert.Equal(Color.Blue, review.BackgroundColor);
            // Static options are not created for values met on the way.
            Assert.Single(filter.Values);

            filter.Values.Add(alice);
            bob.Active = false;
            kickoff.Visible = true;
            filter.ProcessCalendarItem(kickoff);
            // Both values are now inactive, so processing hides the item even though it was made
            // visible just before.
            Assert.False(kickoff.Visible);

            filter.Mode = BreakdownProperty.OptionMode.DynamicOptions;
            filter.ApplyStyles = false;
            review.BackgroundColor = Color.Red;
            // ResetOptions comes before processing so that CleanUpOptions can tell which values
            // were met in this pass.
            filter.ResetOptions();
            bob.Persist = false;
            alice.Persist = false;
            filter.ProcessCalendarItem(review);
            // Value 2 was met on the review item and stays; value 1 was not met and is not
            // persisted, so it is removed. With ApplyStyles off, the red fill set above is left in
            // place.
            filter.CleanUpOptions();
            Assert.Equal(Color.Red, review.BackgroundColor);
            Assert.Equal(new[] { 2 }, filter.Values.Select(v => v.ID));
        }

        [Fact]
        public void AMapWhoseSearchFailsIsMarkedInTheTree()
        {
            // With this custom filter the map's search is expected to fail.
            ClassMap map = AddMap(1, m => m.CustomFilter = "anyfield:0 Equal Text:room");
            CalendarViewTree tree = Tree;
            // The failed map's tree node text gains a trailing "!", and the map shows no items.
            WaitFor(() => tree.Nodes[0].Nodes[0].Text.EndsWith("!"));
            Assert.True(map.LoadError);
            Assert.Empty(Items);
        }

        /// <summary>
        /// Progress reaches 100 only once every map of every active view has loaded, and a view
        /// whose maps cannot be loaded counts as done at once.
        /// </summary>
        [Fact]
        public void LoadingCountsMapsAndViewsBeforeProgressIsDone()
        {
            var view = new CalendarView(VC, "Work");
            view.ClassMaps.Add(new ClassMap(view) { ClassID = 1 });
            view.ClassMaps.Add(new ClassMap(view) { ClassID = 2 });
            VC.Views.Add(view);
            // A view whose only map the user cannot see loads at once.
            var hidden = new CalendarView(VC, "Hidden");
            hidden.ClassMaps.Add(new ClassMap(hidden) { ClassID = 999, Name = "Hidden" });
            VC.Views.Add(hidden);
            var progress = new List<int>();
            // Records the progress value at each change so the first and last reports can be
            // checked.
            VC.ProgressChanged += (s, e) => progress.Add(VC.Progress);
            Window.ShowDate(new DateTime(2026, 12, 14), CalendarAdvanceMode.Week);
            WaitFor(() => !VC.IsLoading);
            // The hidden view is done at once, so progress starts above 0.
            Assert.True(progress.First() > 0);
            Assert.Equal(100, progress.Last());
            Assert.Equal(2, view.ItemsLoadedCount);
            Assert.False(hidden.IsLoading);
            // An inactive view reports full progress.
            view.Active = false;
            Assert.Equal(100, view.Progress);
        }

        /// <summary>
        /// Shared views go to the common store and personal views to a per-user store. A view moves
        /// between the stores when its Common flag changes.
        /// </summary>
        [Fact]
        public void ViewsAreStoredInTheirOwnStore()
        {
            var storage = Vault.NamedValueStorageOperations;
            var view = new CalendarView(VC, "Team") { Common = true };
            VC.Views.Add(view);
            Assert.Contains(view.Guid, Names(storage.GetNamedValues(MFNamedValueType.MFUserDefinedCommonValue, "CyviRel.Calendar.Views")));
            view.Common = false;
            Assert.Empty(Names(storage.GetNamedValues(MFNamedValueType.MFUserDefinedCommonValue, "CyviRel.Calendar.Views")));
            Assert.Contains(view.Guid, Names(storage.GetNamedValues(MFNamedValueType.MFUserDefinedValue, "CyviRel.Calendar.Views.User-1")));

            // With the second argument true the view is taken off the calendar but its stored copy
            // stays; the plain call also deletes it from the store.
            VC.deleteView(view, true);
            Assert.Contains(view.Guid, Names(storage.GetNamedValues(MFNamedValueType.MFUserDefinedValue, "CyviRel.Calendar.Views.User-1")));
            VC.deleteView(view);
            Assert.Empty(Names(storage.GetNamedValues(MFNamedValueType.MFUserDefinedValue, "CyviRel.Calendar.Views.User-1")));
            Assert.Equal("", new CalendarView().VaultGuid);
        }

        /// <summary>
        /// Loading views moves a readable view stored under a name that is not its Guid to a key
        /// equal to its Guid, and deletes entries that cannot be read.
        /// </summary>
        [Fact]
        public void StoredViewsUnderShortNamesMoveAndUnreadableOnesGo()
        {
            var values = new NamedValues();
            values["0"] = VC.Serialize<CalendarView>(new CalendarView(VC, "Old") { Guid = "{AAAAAAAA-0000-0000-0000-000000000000}" });
            values["junk"] = "<not a view";
            values["empty"] = "";
            Vault.NamedValueStorageOperations.SetNamedValues(MFNamedValueType.MFUserDefinedValue, "CyviRel.Calendar.Views.User-1", values);
            var again = new VaultCalendar(Vault, new MFCalendar());
            Assert.Equal("Old", again.Views.Single().Name);
            var stored = Names(Vault.NamedValueStorageOperations.GetNamedValues(MFNamedValueType.MFUserDefinedValue, "CyviRel.Calendar.Views.User-1"));
            // Under ordinal order "empty" ('e') sorts before the Guid ('{'). The key "0" is gone,
            // moved to the Guid, and "junk" was deleted.
            Assert.Equal(new[] { "empty", "{AAAAAAAA-0000-0000-0000-000000000000}" }, stored.OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>
        /// Returns the names of the stored named values as strings.
        /// </summary>
        private static IEnumerable<string> Names(NamedValues values) => values.Names.Cast<string>();

        /// <summary>
        /// SaveDates refuses dates the map forbids, shows the message and leaves the stored date
        /// unchanged.
        /// </summary>
        [Fact]
        public void SaveDatesRefusesWhatTheMapDoesNotAllow()
        {
            ClassMap map = AddMap(1);
            MFCalendarItem item = Item("Design review");
            item.CheckOut();
            string message = null;
            // Registers the answer before SaveDates shows its message box, and captures the
            // message text.
            AnswerMessage("OK", m => message = m);
            // Moving the end a day later makes the item span two days, which this map does not
            // allow.
            item.EndDate = item.EndDate.AddDays(1);
            map.SaveDates(item);
            Assert.Equal("'Meeting' ClassMap items cannot span multiple days.", message);
            Assert.Equal("2026-12-10", Stored(103, 2, 1001));

            // With timed items turned off, an 8:00 to 9:00 range on one day is refused as well.
            map.CanBeTimed = false;
            item = Item("Design review");
            item.StartDate = new DateTime(2026, 12, 11, 8, 0, 0);
            item.EndDate = new DateTime(2026, 12, 11, 9, 0, 0);
            AnswerMessage("OK", m => message = m);
            map.SaveDates(item);
            Assert.StartsWith("'Meeting' ClassMap items cannot have start and stop times.", message);
            Assert.Equal("2026-12-10", Stored(103, 2, 1001));
        }

        /// <summary>
        /// An item is locked while built from a version that is not checked out, and unlocked once
        /// updated with its checked-out version.
        /// </summary>
        [Fact]
        public void ItemsFollowTheirVersionsLockAndResizeWithoutAMap()
        {
            ObjVer objVer = Vault.ObjectOperations.GetLatestObjVer(new ObjID { Type = 103, ID = 2 }, false, false);
            var item = new MFCalendarItem(Calendar, Vault.ObjectOperations.GetObjectVersionAndProperties(objVer, false));
            Assert.True(item.Locked);
            item.Update(Vault.ObjectOperations.GetObjectVersionAndProperties(Vault.ObjectOperations.CheckOut(objVer.ObjID).ObjVer, false));
            Assert.False(item.Locked);

            Window.ShowDate(new DateTime(2026, 12, 1), CalendarAdvanceMode.Month);
            // The item was built directly and was never loaded by a map, so neither edge offers a
            // resize zone.
            Assert.False(item.ResizeStartDateZone(Point.Empty));
            Assert.False(item.ResizeEndDateZone(Point.Empty));
        }

        /// <summary>
        /// The first day of the week comes from the current culture: Sunday for en-US and fr-CA,
        /// Monday for en-GB.
        /// </summary>
        [Fact]
        public void WeekStartsOnSundayInTheUnitedStatesAndCanada()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(DayOfWeek.Sunday, new MFCalendarSettings().FirstDayOfWeek);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA");
                Assert.Equal(DayOfWeek.Sunday, new MFCalendarSettings().FirstDayOfWeek);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                Assert.Equal(DayOfWeek.Monday, new MFCalendarSettings().FirstDayOfWeek);
            }
            finally
            {
                // Restores the thread's culture so that later tests on this thread see the culture
                // they started with.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// The dialog shows the current settings and writes the user's choices back when OK is
        /// clicked.
        /// </summary>
        [Fact]
        public void OptionsDialogLoadsAndSavesTheSettings()
        {
            var settings = new MFCalendarSettings { RefreshInterval = 120, AutoAdvance = true, AdvanceMode = CalendarAdvanceMode.Week };
            decimal interval = 0;
            object mode = null;
            Answer<OptionsDialog>(f =>
            {
                // Finds a control by name anywhere in the form's control tree, including nested
                // containers.
                T Find<T>(string name) where T : Control => (T)f.Controls.Find(name, true)[0];
                interval = Find<NumericUpDown>("refreshIntervalNumeric").Value;
                mode = Find<ComboBox>("advanceCombo").SelectedItem;
                Find<CheckBox>("refreshBox").Checked = false;
                Find<NumericUpDown>("refreshIntervalNumeric").Value = 30;
                Find<ComboBox>("advanceCombo").SelectedItem = "Day";
                Click(f, "okButton");
            });
            new OptionsDialog(settings).ShowDialog();
            Assert.Equal((120m, "Week"), (interval, mode));
            Assert.False(settings.Refresh);
            Assert.Equal(120, settings.RefreshInterval);
            Assert.Equal(CalendarAdvanceMode.Day, settings.AdvanceMode);
        }

        /// <summary>
        /// Ticks the named check box, then clicks the named button, so cancel and OK can be tried
        /// with the same change.
        /// </summary>
        private static void Check(Form f, string box, string button)
        {
            ((CheckBox)f.Controls.Find(box, true)[0]).Checked = true;
            Click(f, button);
        }

        /// <summary>
        /// Both style rule dialogs change the rule only on OK; cancelling after ticking a box
        /// leaves the rule as it was.
        /// </summary>
        [Fact]
        public void StyleRuleDialogsCopyOnOkOnly()
        {
            var rule = new CalendarItemStyleRule();
            Answer<CalendarItemStyleRuleDialog>(f => Check(f, "borderCheckBox", "cancelButton"));
            new CalendarItemStyleRuleDialog(rule, new CalendarItemStyle()).ShowDialog();
            Assert.False(rule.ApplyBorder);
            Answer<CalendarItemStyleRuleDialog>(f => Check(f, "borderCheckBox", "okButton"));
            new CalendarItemStyleRuleDialog(rule, new CalendarItemStyle()).ShowDialog();
            Assert.True(rule.ApplyBorder);

            rule = new CalendarItemStyleRule();
            Answer<StupidStyleRuleDialog>(f => Check(f, "textCheckbox", "cancelButton"));
            new StupidStyleRuleDialog(new CalendarItemStyle(), rule).ShowDialog();
            Assert.False(rule.ApplyText);
            Answer<StupidStyleRuleDialog>(f => Check(f, "textCheckbox", "okButton"));
            new StupidStyleRuleDialog(new CalendarItemStyle(), rule).ShowDialog();
            Assert.True(rule.ApplyText);
        }
    }
}
