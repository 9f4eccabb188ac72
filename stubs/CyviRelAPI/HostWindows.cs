// Stand-in for the vault client's object window (the vault client cannot be had here): one plain
// form of an object's properties, the class's associated properties and the given values, each as
// text in the data file's form (dates yyyy-MM-dd, times HH:mm:ss, lookup ids joined by ';').
using System;
using System.Linq;
using System.Windows.Forms;

namespace CyviRelAPI;

internal static class ObjectWindow
{
    private static readonly int[] Stamps = { 20, 21, 23, 25 };

    /// <summary>The values entered, or null on Cancel.</summary>
    internal static PropertyValues Show(Vault vault, string caption, PropertyValues values)
    {
        PropertyDef[] defs;
        lock (VaultStore.Sync)
        {
            int classIndex = values.IndexOf(100);
            var ids = classIndex == -1 ? Enumerable.Empty<int>()
                : vault.Class(values[classIndex].TypedValue.GetValueAsLookup().Item).AssociatedPropertyDefs.Items.Select(a => a.PropertyDef);
            defs = ids.Concat(values.Items.Select(v => v.PropertyDef)).Distinct().Except(Stamps).Select(vault.PropertyDef).ToArray();
        }
        var form = new Form { Name = "ObjectWindow", Text = caption, Width = 420, Height = 90 + 28 * defs.Length, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen };
        for (int i = 0; i < defs.Length; i++)
        {
            int index = values.IndexOf(defs[i].ID);
            form.Controls.Add(new Label { Text = defs[i].Name, Left = 10, Top = 12 + 28 * i, Width = 150 });
            form.Controls.Add(new TextBox { Name = "p" + defs[i].ID, Left = 170, Top = 10 + 28 * i, Width = 220, Text = index == -1 ? "" : values[index].GetValueAsUnlocalizedText() });
        }
        var ok = new Button { Name = "OkButton", Text = "OK", Left = 230, Top = 20 + 28 * defs.Length, DialogResult = DialogResult.OK };
        var cancel = new Button { Name = "CancelButton", Text = "Cancel", Left = 315, Top = ok.Top, DialogResult = DialogResult.Cancel };
        form.Controls.AddRange(new Control[] { ok, cancel });
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        PropertyValues result = null;
        form.FormClosing += (s, e) =>
        {
            if (form.DialogResult != DialogResult.OK) return;
            try
            {
                result = new PropertyValues();
                foreach (PropertyDef def in defs)
                    result.Add(-1, new PropertyValue { PropertyDef = def.ID, TypedValue = TypedValue.Parse(def.DataType, form.Controls["p" + def.ID].Text.Trim()) });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, caption);
                e.Cancel = true;
            }
        };
        using (form)
            return form.ShowDialog() == DialogResult.OK ? result : null;
    }
}
