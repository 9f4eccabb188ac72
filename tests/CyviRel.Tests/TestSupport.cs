using System;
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
        protected readonly Vault Vault;

        protected VaultTest()
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DataPath = Path.Combine(Path.GetTempPath(), "cyvirel-test-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(VaultTest).Assembly.Location), "TestVault.xml"), DataPath);
            Environment.SetEnvironmentVariable("CYVIREL_VAULTS", DataPath);
            Vault = new CyviRelClientApplication().GetVaultConnections()[1].BindToVault(IntPtr.Zero, true, true);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            File.Delete(DataPath);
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

        /// <summary>Clicks the named button of a form.</summary>
        protected static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>Answers the next message box with its button of that text, and keeps its message.</summary>
        protected static void AnswerMessage(string button, Action<string> message = null) =>
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                message?.Invoke(string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text)) + GetMessage(f));
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });

        private static string GetMessage(Form f) =>
            (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) ?? "";
    }
}
