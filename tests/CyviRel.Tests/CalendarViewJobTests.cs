/*
 * Drives the calendar window the way a user would: through the view tree's context menus, the
 * class map editor and its sub-dialogs, and the View menu, checking which items are shown and how
 * they are coloured. Each modal window is handled by an Answer callback registered before the
 * action that opens it. Where one dialog opens another, the outer callback registers the inner
 * answer before clicking the button that opens the inner window. Changes that reload items are
 * checked with WaitFor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using Jalnodex.MFCalendar;
using Xunit;

namespace CyviRel.Tests
{
    /// <summary>The jobs of the view tree's menus, the class map editor's windows and the View menu.</summary>
    public class CalendarViewJobTests : CalendarTest
    {
        /// <summary>
        /// The first map node under the first view node of the tree.
        /// </summary>
        private TreeNode MapNode => Tree.Nodes[0].Nodes[0];

        /// <summary>
        /// Registers the answer that picks the Attendees property and confirms, then opens the
        /// editor from the map's context menu.
        /// </summary>
        private void AddAttendeesFilter()
        {
            Answer<BreakdownPropertyEditor>(f =>
            {
                var combo = (ComboBox)f.Controls["propertyCombo"];
                combo.SelectedItem = combo.Items.Cast<CyviRelAPI.PropertyDef>().Single(p => p.Name == "Attendees");
                Click(f, "okButton");
            });
            NodeMenu(MapNode, "Add Dynamic Filter...");
        }

        /// <summary>
        /// Finds a value node by its text under the map's first filter node.
        /// </summary>
        private TreeNode ValueNode(string name) => MapNode.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);

        [Fact]
        public void DynamicFiltersAndTheirMenusChooseTheItemsShown()
        {
            AddMap(1);
            Item("Design review");
            AddAttendeesFilter();
            // Waits until the filter node exists with one child node for each of the two attendee
            // values.
            WaitFor(() => MapNode.Nodes.Count == 1 && MapNode.Nodes[0].Nodes.Count == 2);

            NodeMenu(ValueNode("alice"), "Select Only This");
            WaitFor(() => Items.Count() == 1);
            Assert.Equal("Kick-off meeting", Items.Single().Text);

            // Clear Selected hides every item, and Select All brings both back.
            NodeMenu(MapNode.Nodes[0], "Clear Selected");
            WaitFor(() => !Items.Any());
            NodeMenu(MapNode.Nodes[0], "Select All");
            WaitFor(() => Items.Count() == 2);

            // A stored filter on a property the user cannot see offers no other property.
            ClassMap map = (ClassMap)MapNode.Tag;
            // The stored property 9999 is not among the properties the editor can list, so its
            // combo is empty and disabled.
            using (var editor = new BreakdownPropertyEditor(map, new BreakdownProperty(map) { PropertyID = 9999 }))
            {
                var combo = (ComboBox)editor.Controls["propertyCombo"];
                Assert.False(combo.Enabled);
                Assert.Empty(combo.Items);
            }
        }

        [Fact]
        public void ValueStylesColourTheirItems()
        {
            AddMap(1, m => m.BackgroundColorBottom = Color.Red);
            Item("Design review");
            AddAttendeesFilter();
            WaitFor(() => MapNode.Nodes.Count == 1 && MapNode.Nodes[0].Nodes.Count == 2);
            // Ticks fill in the style dialog and confirms. The expected colour afterwards is light
            // gray, so a newly ticked fill starts out light gray.
            Answer<CalendarItemStyleRuleDialog>(f => { ((CheckBox)f.Controls.Find("fillCheckBox", true)[0]).Checked = true; Click(f, "okButton"); });
            NodeMenu(ValueNode("bob"), "Edit Style...");
            WaitFor(() => Item("Design review").BackgroundColor == Color.LightGray);
            // The other item carries the same value, so it is recoloured too.
            Assert.Equal(Color.LightGray, Item("Kick-off meeting").BackgroundColor);
            ((BreakdownValue)ValueNode("bob").Tag).StyleRule.Style.FillColorBottom = Color.Blue;
            WaitFor(() => Item("Design review").BackgroundColor == Color.Blue);
            // Apply Styles here turns value styles off, so the item falls back to the map's red
            // fill.
            NodeMenu(MapNode.Nodes[0], "Apply Styles");
            WaitFor(() => Item("Design review").BackgroundColor == Color.Red);
        }

        [Fact]
        public void WorkflowStateStylesColourTheirItemsUntilTurnedOff()
        {
            ClassMap map = AddMap(3);
            Item("Review designs");
            // The outer answer registers the styles dialog answer before clicking Styles, because
            // that dialog is modal as well. The inner callback closes the styles dialog first and
            // then confirms the editor.
            Answer<ClassMapEditor>(editor =>
            {
                Answer<ConditionalStylesDialog>(f =>
                {
                    ((CheckBox)f.Controls.Find("styleByStateCheckBox", true)[0]).Checked = true;
                    var states = (ListView)f.Controls.Find("stateListView", true)[0];
                    states.Items.Cast<ListViewItem>().Single(i => i.Text == "In progress").Selected = true;
                    ((CheckBox)f.Controls.Find("applyFillCheckBox", true)[0]).Checked = true;
                    f.CurrentRule.Style.FillColorBottom = Color.Green;
                    Click(f, "okButton");
                    Click(editor, "okButton");
                });
                Click(editor, "StylesButton");
            });
            map.View.ShowEditClassMapDialog(map);
            WaitFor(() => Item("Review designs").BackgroundColor == Color.Green);
            // The state style rule applies to items in the "In progress" state.
            Assert.True(map.UseWorkflowStyleRules);

            // Turned off in the styles dialog alone: the editor is cancelled, so only the map's own
            // change can reload and save.
            Answer<ClassMapEditor>(editor =>
            {
                Answer<ConditionalStylesDialog>(f =>
                {
                    ((CheckBox)f.Controls.Find("styleByStateCheckBox", true)[0]).Checked = false;
                    Click(f, "okButton");
                    Click(editor, "cancelButton");
                });
                Click(editor, "StylesButton");
            });
            map.View.ShowEditClassMapDialog(map);
            WaitFor(() => Item("Review designs").BackgroundColor != Color.Green);
            // A calendar built fresh from the vault shows the setting off, so it was saved even
            // though the editor was cancelled.
            Assert.False(new VaultCalendar(Vault, new MFCalendar()).Views.Single().ClassMaps.Single().UseWorkflowStyleRules);
        }

        [Fact]
        public void PropertyHelperOpensFromTheClassMapEditor()
        {
            ClassMap map = AddMap(2);
            string[] properties = null;
            Answer<ClassMapEditor>(editor =>
            {
                Click(editor, "PropertyHelperButton");
                var helper = Application.OpenForms.OfType<PropertyDefHelper>().Single();
                // Collects the helper's second column and sorts it as text, so "1001" sorts after
                // "100" and before "1003".
                properties = ((ListView)helper.Controls.Find("propListView", true)[0]).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(i => i).ToArray();
                helper.Close();
                Click(editor, "cancelButton");
            });
            map.View.ShowEditClassMapDialog(map);
            Assert.Equal(new[] { "0", "100", "1001", "1003", "1014" }, properties);

            // With no class chosen, every property definition is listed.
            int listed = 0;
            Answer<ClassMapEditor>(editor =>
            {
                Click(editor, "PropertyHelperButton");
                var helper = Application.OpenForms.OfType<PropertyDefHelper>().Single();
                listed = ((ListView)helper.Controls.Find("propListView", true)[0]).Items.Count;
                helper.Close();
                Click(editor, "cancelButton");
            });
            map.View.ShowAddClassMapDialog();
            // The add dialog starts with no class chosen.
            Assert.Equal(Vault.PropertyDefOperations.GetPropertyDefs().Count, listed);
        }

        [Fact]
        public void ViewsAreExportedAndImported()
        {
            AddMap(1);
            // A unique temporary file name keeps runs from reading each other's exports.
            string file = Path.Combine(Path.GetTempPath(), "cyvirel-export-" + Guid.NewGuid().ToString("N") + ".xml");
            AnswerFileDialog(file);
            NodeMenu(Tree.Nodes[0], "Export...");
            Assert.Contains("<ClassID>1</ClassID>", File.ReadAllText(file));

            AnswerFileDialog(file);
            Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Import...").PerformClick();
            File.Delete(file);
            Assert.Equal(2, VC.Views.Count);
            // The imported view and its map get new Guids, so they do not clash with the exported
            // originals.
            Assert.NotEqual(VC.Views[0].Guid, VC.Views[1].Guid);
            Assert.NotEqual(VC.Views[0].ClassMaps[0].Guid, VC.Views[1].ClassMaps[0].Guid);
            // A calendar built fresh from the vault also shows both views, so the import was
            // stored.
            Assert.Equal(2, new VaultCalendar(Vault, new MFCalendar()).Views.Count);

            // A file that is not an exported view is refused.
            File.WriteAllText(file, "<Notes />");
            string message = null;
            AnswerFileDialog(file);
            AnswerMessage("OK", m => message = m);
            Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Import...").PerformClick();
            File.Delete(file);
            Assert.Equal("The file is not an exported calendar view.", message);
            Assert.Equal(2, VC.Views.Count);
        }

        [Fact]
        public void ViewMenuShowsDayWeekOrMonthAndSteps()
        {
            ToolStripMenuItem view = (ToolStripMenuItem)Window.MainMenuStrip.Items["viewMenu"];
            // Clicks the View menu entry with the given name.
            void Menu(string name) => view.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == name).PerformClick();
            Menu("monthMenuItem");
            // In month mode December shows all 31 of its days.
            Assert.Equal(31, Calendar.Days.Length);
            Assert.Equal(CalendarDaysMode.Multiple, Calendar.DaysMode);
            Menu("nextMenuItem");
            Assert.Equal(new DateTime(2027, 1, 1), Calendar.ViewStart);
            Menu("dayMenuItem");
            Menu("previousMenuItem");
            Assert.Equal(new DateTime(2027, 1, 6), Calendar.ViewStart);
            // Day mode shows a single day.
            Assert.Single(Calendar.Days);
        }

        [Fact]
        public void PickingADateInTheMonthViewShowsItsWeek()
        {
            AddMap(2, m => m.CanSpanMultipleDays = true);
            Item("Trade fair");
            MonthCalendar month = Window.Controls.Find("monthView", true).OfType<MonthCalendar>().Single();
            // OnDateSelected is protected, so it is called by reflection to simulate the user
            // picking January 13 in the month view.
            typeof(MonthCalendar).GetMethod("OnDateSelected", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(month, new object[] { new DateRangeEventArgs(new DateTime(2027, 1, 13), new DateTime(2027, 1, 13)) });
            // January 13, 2027 is a Wednesday, and its week starts on Monday, January 11.
            Assert.Equal(new DateTime(2027, 1, 11), Calendar.ViewStart);
            Assert.Equal("Winter conference", Item("Winter conference").Text);
            // Only one item is shown for the week once loading settles.
            WaitFor(() => Items.Count() == 1);
        }
    }
}
