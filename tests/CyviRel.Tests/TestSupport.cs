using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyviRelAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyviRel.Tests
{
    /// <summary>
    /// Gives each test a fresh copy of the test vault through CYVIREL_VAULTS, and answers modal
    /// dialogs the way DESIGN.md says: a timer finds the form and acts on it.
    /// </summary>
    public abstract class VaultTest : IDisposable
    {
        protected readonly string DataPath;
        private readonly string _home = Path.Combine(Path.GetTempPath(), "cyvirel-home-" + Guid.NewGuid().ToString("N"));
        protected readonly Vault Vault;

        protected VaultTest()
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DataPath = Path.Combine(Path.GetTempPath(), "cyvirel-test-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(VaultTest).Assembly.Location), "TestVault.xml"), DataPath);
            Environment.SetEnvironmentVariable("CYVIREL_VAULTS", DataPath);
            // Saved settings of the library go to a folder of the test's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
            Vault = new CyviRelClientApplication().GetVaultConnections()[1].BindToVault(IntPtr.Zero, true, true);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            File.Delete(DataPath);
            if (Directory.Exists(_home)) Directory.Delete(_home, true);
        }

        /// <summary>Pumps messages until the condition holds; fails after ten seconds.</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Acts on the next open form of the type once it is shown.</summary>
        protected static void Answer<T>(Action<T> act) where T : Form => Answer(f => f is T, f => act((T)f));

        protected static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog with a file name and its Open or Save button.</summary>
        protected static void AnswerFileDialog(string fileName) =>
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = f.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                Control Field(string name) => (Control)typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                Field("fileNameComboBox").Text = fileName;
                ((Button)Field("openSaveButton")).PerformClick();
            });

        /// <summary>Clicks the named button of a form.</summary>
        protected static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>Answers the next message box with its button of that text, and keeps its message.</summary>
        protected static void AnswerMessage(string button, Action<string> message = null) =>
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                message?.Invoke((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
    }
}

namespace CyviRel.Tests
{
    using System.Collections.Generic;
    using System.Reflection;
    using Jalnodex.MFCalendar;

    /// <summary>
    /// Runs the calendar program's main window on the test vault, showing the week of 7 December 2026.
    /// </summary>
    public abstract class CalendarTest : VaultTest
    {
        internal readonly MainForm Window;

        protected CalendarTest()
        {
            Window = new MainForm(Vault);
            // No timed refresh in the middle of a test.
            Window.VaultCalendar.Settings.Refresh = false;
            Window.Show();
            Tree = Window.Controls.Find("viewTree", true).OfType<CalendarViewTree>().Single();
            Window.ShowDate(new DateTime(2026, 12, 7), CalendarAdvanceMode.Week);
            Application.DoEvents();
        }

        protected VaultCalendar VC => Window.VaultCalendar;
        internal MFCalendar Calendar => (MFCalendar)VC.Calendar;
        internal CalendarViewTree Tree { get; }

        internal IEnumerable<MFCalendarItem> Items => Calendar.Items.Cast<MFCalendarItem>();

        internal MFCalendarItem Item(string title)
        {
            WaitFor(() => Items.Any(i => i.ObjectVersion.Title == title));
            return Items.Single(i => i.ObjectVersion.Title == title);
        }

        /// <summary>A view with one class map, made as the program makes them, without its dialogs.</summary>
        protected ClassMap AddMap(int classID, Action<ClassMap> setup = null)
        {
            CalendarView view = VC.Views.FirstOrDefault() ?? new CalendarView(VC, "Work");
            if (!VC.Views.Contains(view)) VC.Views.Add(view);
            var map = new ClassMap(view) { ClassID = classID };
            setup?.Invoke(map);
            view.ClassMaps.Add(map);
            map.SetScope(view.StartDate, view.EndDate, view.BaseFilter);
            return map;
        }

        /// <summary>Right-clicks a tree node and clicks the item of its menu with that text.</summary>
        internal void NodeMenu(TreeNode node, string item)
        {
            Tree.NodeClicked(Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>Raises a mouse event on the calendar control as a user's mouse would.</summary>
        internal void Mouse(string name, Point p, int clicks = 1) =>
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Calendar, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0) });

        internal static Point Centre(MFCalendarItem item)
        {
            Rectangle r = item.GetAllBounds()[0];
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>Clicks an item so that it is selected, after the calendar has drawn it.</summary>
        internal MFCalendarItem Select(string title)
        {
            MFCalendarItem item = Item(title);
            Calendar.Refresh();
            Mouse("OnMouseDown", Centre(item));
            Mouse("OnMouseUp", Centre(item));
            return item;
        }

        /// <summary>Fills the host's object window with the given texts and clicks OK.</summary>
        protected static void AnswerObjectWindow(params (int property, string text)[] values) =>
            Answer(f => f.Name == "ObjectWindow", f =>
            {
                foreach (var (property, text) in values) f.Controls["p" + property].Text = text;
                Click(f, "OkButton");
            });

        /// <summary>The latest stored text of an object's property in the data file.</summary>
        protected string Stored(int type, int id, int property)
        {
            var doc = System.Xml.Linq.XDocument.Load(DataPath);
            var obj = doc.Root.Descendants("Object").Single(o => (int)o.Attribute("type") == type && (int)o.Attribute("id") == id);
            return obj.Elements("Version").Last().Elements("Value").Where(v => (int)v.Attribute("def") == property).Select(v => v.Value).SingleOrDefault();
        }

        public override void Dispose()
        {
            // Searches still running report to nothing once the tree lets go of the views.
            Tree.VaultCalendar = null;
            Window.Dispose();
            base.Dispose();
        }
    }
}
