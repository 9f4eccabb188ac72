/*
 * Shows a form that loads a ClassMap's settings into controls, keeps dependent controls enabled to
 * match the current choices, and copies the controls back to the map when saved. Setting the
 * ClassMap property fills every combo, check box, colour button and the icon list from the map.
 * Choosing a class updates the name and the icon list to match it. saveMap makes sure a class is
 * chosen and tries the custom filter before anything else, so a rejected filter stops the save. OK
 * closes only after a successful save, Apply saves and stays open, and Cancel closes without
 * writing anything itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
    /// <summary>
    /// Edits a class map's own settings. They are written back inside BeginInit and EndInit on OK
    /// and Apply; Cancel leaves the map as it was.
    /// </summary>
    public partial class ClassMapEditor : Form
    {
        /// <summary>
        /// The map being edited; loadMap reads every control's value from it, and only saveMap
        /// writes back to it.
        /// </summary>
        private ClassMap _map;
        // The name that follows the chosen class while the user has not typed another.
        private string _className;

        public ClassMapEditor(ClassMap map)
        {
            InitializeComponent();

            // Assigning through the property, after InitializeComponent has created the controls,
            // loads the map into them.
            ClassMap = map;
        }

        public ClassMap ClassMap
        {
            get { return _map; }
            // Setting a map reloads every control from it, discarding any unsaved edits in the
            // form.
            set { _map = value; loadMap(); }
        }

        private IEnumerable<PropertyDef> propertiesOfType(params MFDataType[] types)
        {
            // Keeps the vault's property definitions whose data type is one of those given, sorted
            // by name; passing MFDatatypeDate, for example, yields only date properties.
            return _map.VaultProperties.Values.Where(p => types.Contains(p.DataType)).OrderBy(p => p.Name);
        }

        private static void fillCombo(ComboBox combo, IEnumerable<object> items, object selected)
        {
            combo.Items.Clear();
            combo.DisplayMember = "Name";
            foreach (object item in items)
            {
                combo.Items.Add(item);
                // Matching uses Equals, so a null selected leaves the combo with nothing selected.
                if (item.Equals(selected))
                    combo.SelectedItem = item;
            }
        }

        private static void selectProperty(ComboBox combo, int propertyID)
        {
            // When no item has the ID, for example -1, FirstOrDefault gives null and the combo is
            // left with no selection.
            combo.SelectedItem = combo.Items.Cast<PropertyDef>().FirstOrDefault(p => p.ID == propertyID);
        }

        private static int selectedProperty(ComboBox combo)
        {
            // Gives -1 for no selection, the same value saveMap stores for a schedule property
            // that is not used.
            return combo.SelectedItem == null ? -1 : ((PropertyDef)combo.SelectedItem).ID;
        }

        private void loadMap()
        {
            NameInput.Text = _map.Name;
            // Seeds the name the class choice may replace: the class's name, or the map's own name
            // when it has no class yet.
            _className = _map.ObjClass == null ? _map.Name : _map.ObjClass.Name;
            fillCombo(ClassCombo, _map.VaultCalendar.VaultObjClasses.Values.OrderBy(c => c.Name), _map.ObjClass);
            MultiDayCheckBox.Checked = _map.CanSpanMultipleDays;
            TimedCheckBox.Checked = _map.CanBeTimed;
            DefaultDurationCheckBox.Checked = _map.UsesDefaultDuration;
            DurationInput.Value = _map.DefaultDurationMinutes;
            DefaultPropertiesCheckBox.Checked = _map.UsesDefaultScheduleProperties;

            PropertyDef[] dates = propertiesOfType(MFDataType.MFDatatypeDate).ToArray();
            PropertyDef[] times = propertiesOfType(MFDataType.MFDatatypeTime).ToArray();
            // The combos are filled with nothing selected and then selected by ID, because the map
            // stores property IDs rather than the definitions themselves.
            fillCombo(StartDateCombo, dates, null);
            fillCombo(EndDateCombo, dates, null);
            fillCombo(StartTimeCombo, times, null);
            fillCombo(EndTimeCombo, times, null);
            selectProperty(StartDateCombo, _map.StartDatePropertyDefID);
            selectProperty(EndDateCombo, _map.EndDatePropertyDefID);
            selectProperty(StartTimeCombo, _map.StartTimePropertyDefID);
            selectProperty(EndTimeCombo, _map.EndTimePropertyDefID);

            PropertyDef[] all = _map.VaultProperties.Values.OrderBy(p => p.Name).ToArray();
            HeaderModeCombo.DataSource = Enum.GetValues(typeof(ClassMapTextMode));
            // SelectedItem is matched against the enum values used as the DataSource.
            HeaderModeCombo.SelectedItem = _map.HeaderMode;
            fillCombo(HeaderPropertyCombo, all, null);
            selectProperty(HeaderPropertyCombo, _map.HeaderPropertyDefID);
            HeaderFormatInput.Text = _map.HeaderFormatString;
            BodyModeCombo.DataSource = Enum.GetValues(typeof(ClassMapTextMode));
            BodyModeCombo.SelectedItem = _map.BodyMode;
            fillCombo(BodyPropertyCombo, all, null);
            selectProperty(BodyPropertyCombo, _map.BodyPropertyDefID);
            BodyFormatInput.Text = _map.BodyFormatString;

            TextColorButton.BackColor = _map.TextColor;
            BorderColorButton.BackColor = _map.BorderColor;
            TopColorButton.BackColor = _map.BackgroundColorTop;
            BottomColorButton.BackColor = _map.BackgroundColorBottom;

            CreatableCheckBox.Checked = _map.Creatable;
            CustomFilterInput.Text = _map.CustomFilter;
            // Runs after ClassCombo is filled because it reads the selected class.
            loadIcons();
            // Called directly so the enabled state matches the loaded values before the user
            // changes anything.
            updateEnabled(null, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the class icon and the class's lookup properties, whose value icons can show.
        /// </summary>
        private void loadIcons()
        {
            // Rebuilt from _map.Icons each time, so checks made for a previously chosen class are
            // lost if the user switches away and back before saving.
            IconsList.Items.Clear();
            IconsList.DisplayMember = "Name";
            // The class icon is an anonymous item with ID 0; saveMap writes 0 for any checked item
            // that is not a PropertyDef.
            IconsList.Items.Add(new { Name = "Class icon", ID = 0 }, _map.Icons.Contains(0));
            IObjectClass cls = ClassCombo.SelectedItem as IObjectClass;
            if (cls == null) return;
            foreach (AssociatedPropertyDef apd in cls.AssociatedPropertyDefs)
            {
                PropertyDef pd = _map.VaultProperties[apd.PropertyDef];
                // Only lookup and multi-select lookup properties of the chosen class are offered,
                // each checked when its ID is already in Icons.
                if (pd.DataType == MFDataType.MFDatatypeLookup || pd.DataType == MFDataType.MFDatatypeMultiSelectLookup)
                    IconsList.Items.Add(pd, _map.Icons.Contains(pd.ID));
            }
        }

        private void updateEnabled(object sender, EventArgs e)
        {
            DurationInput.Enabled = DefaultDurationCheckBox.Checked;
            // With default schedule properties all four schedule combos are off; otherwise the end
            // date also needs multi-day, and both times need timed.
            StartDateCombo.Enabled = !DefaultPropertiesCheckBox.Checked;
            EndDateCombo.Enabled = !DefaultPropertiesCheckBox.Checked && MultiDayCheckBox.Checked;
            StartTimeCombo.Enabled = EndTimeCombo.Enabled = !DefaultPropertiesCheckBox.Checked && TimedCheckBox.Checked;
            // Equals compares the enum value with the boxed selection and is false when nothing is
            // selected, which disables both the property combo and the format input.
            HeaderPropertyCombo.Enabled = ClassMapTextMode.Property.Equals(HeaderModeCombo.SelectedItem);
            HeaderFormatInput.Enabled = ClassMapTextMode.Dynamic.Equals(HeaderModeCombo.SelectedItem);
            BodyPropertyCombo.Enabled = ClassMapTextMode.Property.Equals(BodyModeCombo.SelectedItem);
            BodyFormatInput.Enabled = ClassMapTextMode.Dynamic.Equals(BodyModeCombo.SelectedItem);
        }

        private void ClassCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = ((IObjectClass)ClassCombo.SelectedItem).Name;
            // The name follows the class only while it is unedited: a map named Meeting for class
            // Meeting becomes Task when Task is chosen, but a typed name such as Standup is kept.
            if (NameInput.Text == _className)
                NameInput.Text = name;
            _className = name;
            loadIcons();
        }

        /// <summary>
        /// Writes the settings to the map; an invalid custom filter is refused with its message and
        /// nothing is written.
        /// </summary>
        private bool saveMap()
        {
            // Checked before BeginInit, so a refusal leaves the map untouched.
            if (ClassCombo.SelectedItem == null)
            {
                MessageBox.Show("Choose a class.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            _map.BeginInit();
            try
            {
                // The filter is set first so that, if it throws, no other setting has been written
                // yet.
                _map.CustomFilter = CustomFilterInput.Text;
            }
            catch (Exception ex)
            {
                // Closes the init block opened above before returning, so the map is not left
                // inside it.
                _map.EndInit();
                MessageBox.Show(ex.Message, "Invalid Custom Filter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            _map.ClassID = ((IObjectClass)ClassCombo.SelectedItem).ID;
            _map.Name = NameInput.Text;
            _map.CanSpanMultipleDays = MultiDayCheckBox.Checked;
            _map.CanBeTimed = TimedCheckBox.Checked;
            _map.UsesDefaultDuration = DefaultDurationCheckBox.Checked;
            _map.DefaultDurationMinutes = (int)DurationInput.Value;
            _map.UsesDefaultScheduleProperties = DefaultPropertiesCheckBox.Checked;
            // With default schedule properties, the stored property IDs are left as they were.
            if (!_map.UsesDefaultScheduleProperties)
            {
                _map.StartDatePropertyDefID = selectedProperty(StartDateCombo);
                // A disabled option stores -1, so unchecking Timed clears both time IDs.
                _map.EndDatePropertyDefID = _map.CanSpanMultipleDays ? selectedProperty(EndDateCombo) : -1;
                _map.StartTimePropertyDefID = _map.CanBeTimed ? selectedProperty(StartTimeCombo) : -1;
                _map.EndTimePropertyDefID = _map.CanBeTimed ? selectedProperty(EndTimeCombo) : -1;
            }
            _map.HeaderMode = (ClassMapTextMode)HeaderModeCombo.SelectedItem;
            // The header and body property IDs and format strings are all saved whatever mode is
            // chosen.
            _map.HeaderPropertyDefID = selectedProperty(HeaderPropertyCombo);
            _map.HeaderFormatString = HeaderFormatInput.Text;
            _map.BodyMode = (ClassMapTextMode)BodyModeCombo.SelectedItem;
            _map.BodyPropertyDefID = selectedProperty(BodyPropertyCombo);
            _map.BodyFormatString = BodyFormatInput.Text;
            _map.TextColor = TextColorButton.BackColor;
            _map.BorderColor = BorderColorButton.BackColor;
            _map.BackgroundColorTop = TopColorButton.BackColor;
            _map.BackgroundColorBottom = BottomColorButton.BackColor;
            // Icons is rebuilt from the checked items in list order.
            _map.Icons.Clear();
            foreach (object icon in IconsList.CheckedItems)
                _map.Icons.Add(icon is PropertyDef ? ((PropertyDef)icon).ID : 0);
            _map.Creatable = CreatableCheckBox.Checked;
            _map.EndInit();
            // A map already on its view searches again, since its class, properties or filter may
            // have changed; a new one is scoped by the view once added.
            if (_map.View.ClassMaps.Contains(_map))
                _map.ReloadItems(true);
            return true;
        }

        private void colorButtonClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The dialog opens at the button's colour; the button's BackColor holds the chosen
            // colour until saveMap copies it, and cancelling leaves it unchanged.
            colorDialog.Color = button.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
                button.BackColor = colorDialog.Color;
        }

        private void stylesButtonClick(object sender, EventArgs e)
        {
            // The styles dialog receives the map itself, not the values still pending in this
            // form.
            using (ConditionalStylesDialog dialog = new ConditionalStylesDialog(_map))
            {
                dialog.ShowDialog(this);
            }
        }

        private void propertyHelperButtonClick(object sender, EventArgs e)
        {
            IObjectClass cls = ClassCombo.SelectedItem as IObjectClass;
            // Passes -1 when no class is chosen; the helper is shown modeless with this form as
            // owner.
            PropertyDefHelper helper = new PropertyDefHelper(_map.Vault, cls == null ? -1 : cls.ID);
            helper.Show(this);
        }

        private void okButtonClick(object sender, EventArgs e)
        {
            // A refused save keeps the form open with the user's input intact.
            if (saveMap())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void applyButtonClick(object sender, EventArgs e)
        {
            // The result is ignored because saveMap has already shown its message.
            saveMap();
        }

        private void cancelButtonClick(object sender, EventArgs e)
        {
            // Changes already written by Apply remain in the map.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
