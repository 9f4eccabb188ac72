/*
 * Shows a dialog where the user picks the conditions objects must meet to appear in a view, spread
 * over Status, Properties, Files and Permissions tabs. Each condition row on the Status and Files
 * tabs is a checkbox whose CheckedChanged event runs UpdateStatusTab or UpdateFilesTab, which
 * enable that row's operator and value controls only while the box is checked. On the Files tab,
 * the file name, size, created and changed rows also depend on "Contains files" being checked with
 * "Yes" selected. OK and Cancel set DialogResult and close the form.
 */
using System;
using System.Windows.Forms;

namespace CyviRel.AppUtils
{
	public class FilterDialog : Form
	{
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader1;
		private ListView listView1;
		private Button button2;
		private Button button1;
		private CheckBox ContainsFilesCheckBox;
		private ComboBox ContainsFilesCombo;
		private CheckBox FileNameCheckBox;
		private ComboBox FileNameOperandCombo;
		private TextBox FileNameTextBox;
		private CheckBox FileSizeCheckBox;
		private Label label1;
		private CheckBox FileCreatedCheckBox;
		private DateTimePicker FileCreatedStartDate;
		private DateTimePicker FileCreatedEndDate;
		private Label label2;
		private CheckBox FileChangedCheckBox;
		private DateTimePicker FileChangedStartDate;
		private DateTimePicker FileChangedEndDate;
		private Label label3;
		private NumericUpDown FileSizeMinBox;
		private NumericUpDown FileSizeMaxBox;
		private ColumnHeader OptionsHeader;
		private ColumnHeader ValueHeader;
		private ColumnHeader OperatorHeader;
		private ColumnHeader PropertyHeader;
		private ListView PropertyList;
		private Button AddConditionButton;
		private Button RemoveConditionButton;
		private ComboBox ObjectTypeCombo;
		private Label CheckedOutBetweenDashLabel;
		private Button ResetButton;
		private Button OkButton;
		private Button CancelButton1;
		private Label FilterLabel;
		private CheckBox ObjectTypeCheckBox;
		private CheckBox ObjectIDCheckBox;
		private CheckBox CheckedOutCheckBox;
		private CheckBox CheckedOutToCheckBox;
		private CheckBox CheckedOutBetweenCheckBox;
		private CheckBox DeletedCheckBox;
		private ComboBox ObjectTypeOperandCombo;
		private ComboBox ObjectIDOperandCombo;
		private ComboBox CheckedOutCombo;
		private ComboBox CheckedOutToOperandCombo;
		private ComboBox DeletedCombo;
		private ComboBox CheckedOutToCombo;
		private TextBox ObjectIDBox;
		private DateTimePicker CheckedOutBetweenStartDate;
		private DateTimePicker CheckedOutBetweenEndDate;
		private TabPage PermissionsTab;
		private TabPage FilesTab;
		private TabPage PropertiesTab;
		private TabPage StatusTab;
		private TabControl FilterTabs;
		/// <summary>
		/// Disposed in Dispose; InitializeComponent never assigns it, so it stays null and the null
		/// check there is what keeps disposal from throwing.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Constructor.
		/// </summary>
		public FilterDialog()
		{
			this.InitializeComponent();
		}

		#region Event Handlers

		private void OkButtonClick(object sender, EventArgs e)
		{
			// Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Also runs on Esc, because the form's CancelButton is CancelButton1.
		/// </summary>
		private void CancelButton1Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Shared by all six Status checkboxes; it recomputes every row on each event rather than
		/// only the sender's, so no row depends on which box changed.
		/// </summary>
		private void UpdateStatusTab(object sender, EventArgs e)
		{
			this.ObjectTypeOperandCombo.Enabled = this.ObjectTypeCheckBox.Checked;
			this.ObjectTypeCombo.Enabled = this.ObjectTypeCheckBox.Checked;

			this.ObjectIDOperandCombo.Enabled = this.ObjectIDCheckBox.Checked;
			this.ObjectIDBox.Enabled = this.ObjectIDCheckBox.Checked;

			this.CheckedOutCombo.Enabled = this.CheckedOutCheckBox.Checked;

			this.CheckedOutToOperandCombo.Enabled = this.CheckedOutToCheckBox.Checked;
			this.CheckedOutToCombo.Enabled = this.CheckedOutToCheckBox.Checked;

			this.CheckedOutBetweenStartDate.Enabled = this.CheckedOutBetweenCheckBox.Checked;
			this.CheckedOutBetweenEndDate.Enabled = this.CheckedOutBetweenCheckBox.Checked;

			this.DeletedCombo.Enabled = this.DeletedCheckBox.Checked;
		}

		private void UpdateFilesTab(object sender, EventArgs e)
		{
			this.ContainsFilesCombo.Enabled = this.ContainsFilesCheckBox.Checked;

			// The combo is a DropDownList holding "Yes" and "No", so Text is one of these or
			// empty; checked with nothing selected gives "" and all four file rows stay disabled.
			bool containsFilesIsYes = (this.ContainsFilesCombo.Text == "Yes" && this.ContainsFilesCheckBox.Checked);

			// Disabling a checkbox keeps its Checked state, so a row's choice comes back when
			// "Yes" is picked again; these lines must run before the Enabled reads below.
			this.FileNameCheckBox.Enabled = containsFilesIsYes;
			this.FileSizeCheckBox.Enabled = containsFilesIsYes;
			this.FileCreatedCheckBox.Enabled = containsFilesIsYes;
			this.FileChangedCheckBox.Enabled = containsFilesIsYes;

			// Enabled is tested as well because a disabled box can still be Checked; for example,
			// unchecking "Contains files" leaves FileNameCheckBox checked but disabled, and this
			// makes its operator and text box disabled too.
			bool nameChecked = (this.FileNameCheckBox.Checked && this.FileNameCheckBox.Enabled);
			this.FileNameOperandCombo.Enabled = nameChecked;
			this.FileNameTextBox.Enabled = nameChecked;

			bool sizeChecked = (this.FileSizeCheckBox.Checked && this.FileSizeCheckBox.Enabled);
			this.FileSizeMinBox.Enabled = sizeChecked;
			this.FileSizeMaxBox.Enabled = sizeChecked;

			bool createdChecked = (this.FileCreatedCheckBox.Checked && this.FileCreatedCheckBox.Enabled);
			this.FileCreatedStartDate.Enabled = createdChecked;
			this.FileCreatedEndDate.Enabled = createdChecked;

			bool changedChecked = (this.FileChangedCheckBox.Checked && this.FileChangedCheckBox.Enabled);
			this.FileChangedStartDate.Enabled = changedChecked;
			this.FileChangedEndDate.Enabled = changedChecked;
		}

		#endregion

		#region Disposal

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true only on an explicit Dispose call, so managed components are
			// released only then.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.FilterTabs = new System.Windows.Forms.TabControl();
			this.StatusTab = new System.Windows.Forms.TabPage();
			this.CheckedOutBetweenDashLabel = new System.Windows.Forms.Label();
			this.CheckedOutBetweenEndDate = new System.Windows.Forms.DateTimePicker();
			this.CheckedOutBetweenStartDate = new System.Windows.Forms.DateTimePicker();
			this.ObjectIDBox = new System.Windows.Forms.TextBox();
			this.CheckedOutToCombo = new System.Windows.Forms.ComboBox();
			this.DeletedCombo = new System.Windows.Forms.ComboBox();
			this.CheckedOutToOperandCombo = new System.Windows.Forms.ComboBox();
			this.CheckedOutCombo = new System.Windows.Forms.ComboBox();
			this.ObjectIDOperandCombo = new System.Windows.Forms.ComboBox();
			this.ObjectTypeCombo = new System.Windows.Forms.ComboBox();
			this.ObjectTypeOperandCombo = new System.Windows.Forms.ComboBox();
			this.DeletedCheckBox = new System.Windows.Forms.CheckBox();
			this.CheckedOutBetweenCheckBox = new System.Windows.Forms.CheckBox();
			this.CheckedOutToCheckBox = new System.Windows.Forms.CheckBox();
			this.CheckedOutCheckBox = new System.Windows.Forms.CheckBox();
			this.ObjectIDCheckBox = new System.Windows.Forms.CheckBox();
			this.ObjectTypeCheckBox = new System.Windows.Forms.CheckBox();
			this.PropertiesTab = new System.Windows.Forms.TabPage();
			this.RemoveConditionButton = new System.Windows.Forms.Button();
			this.AddConditionButton = new System.Windows.Forms.Button();
			this.PropertyList = new System.Windows.Forms.ListView();
			this.PropertyHeader = new System.Windows.Forms.ColumnHeader();
			this.OperatorHeader = new System.Windows.Forms.ColumnHeader();
			this.ValueHeader = new System.Windows.Forms.ColumnHeader();
			this.OptionsHeader = new System.Windows.Forms.ColumnHeader();
			this.FilesTab = new System.Windows.Forms.TabPage();
			this.FileSizeMaxBox = new System.Windows.Forms.NumericUpDown();
			this.FileSizeMinBox = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.FileChangedEndDate = new System.Windows.Forms.DateTimePicker();
			this.FileChangedStartDate = new System.Windows.Forms.DateTimePicker();
			this.FileChangedCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.FileCreatedEndDate = new System.Windows.Forms.DateTimePicker();
			this.FileCreatedStartDate = new System.Windows.Forms.DateTimePicker();
			this.FileCreatedCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.FileSizeCheckBox = new System.Windows.Forms.CheckBox();
			this.FileNameTextBox = new System.Windows.Forms.TextBox();
			this.FileNameOperandCombo = new System.Windows.Forms.ComboBox();
			this.FileNameCheckBox = new System.Windows.Forms.CheckBox();
			this.ContainsFilesCombo = new System.Windows.Forms.ComboBox();
			this.ContainsFilesCheckBox = new System.Windows.Forms.CheckBox();
			this.PermissionsTab = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.FilterLabel = new System.Windows.Forms.Label();
			this.CancelButton1 = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.ResetButton = new System.Windows.Forms.Button();
			this.FilterTabs.SuspendLayout();
			this.StatusTab.SuspendLayout();
			this.PropertiesTab.SuspendLayout();
			this.FilesTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FileSizeMaxBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FileSizeMinBox)).BeginInit();
			this.PermissionsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// FilterTabs
			// 
			this.FilterTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FilterTabs.Controls.Add(this.StatusTab);
			this.FilterTabs.Controls.Add(this.PropertiesTab);
			this.FilterTabs.Controls.Add(this.FilesTab);
			this.FilterTabs.Controls.Add(this.PermissionsTab);
			this.FilterTabs.Location = new System.Drawing.Point(11, 49);
			this.FilterTabs.Name = "FilterTabs";
			this.FilterTabs.SelectedIndex = 0;
			this.FilterTabs.Size = new System.Drawing.Size(596, 223);
			this.FilterTabs.TabIndex = 0;
			// 
			// StatusTab
			// 
			this.StatusTab.Controls.Add(this.CheckedOutBetweenDashLabel);
			this.StatusTab.Controls.Add(this.CheckedOutBetweenEndDate);
			this.StatusTab.Controls.Add(this.CheckedOutBetweenStartDate);
			this.StatusTab.Controls.Add(this.ObjectIDBox);
			this.StatusTab.Controls.Add(this.CheckedOutToCombo);
			this.StatusTab.Controls.Add(this.DeletedCombo);
			this.StatusTab.Controls.Add(this.CheckedOutToOperandCombo);
			this.StatusTab.Controls.Add(this.CheckedOutCombo);
			this.StatusTab.Controls.Add(this.ObjectIDOperandCombo);
			this.StatusTab.Controls.Add(this.ObjectTypeCombo);
			this.StatusTab.Controls.Add(this.ObjectTypeOperandCombo);
			this.StatusTab.Controls.Add(this.DeletedCheckBox);
			this.StatusTab.Controls.Add(this.CheckedOutBetweenCheckBox);
			this.StatusTab.Controls.Add(this.CheckedOutToCheckBox);
			this.StatusTab.Controls.Add(this.CheckedOutCheckBox);
			this.StatusTab.Controls.Add(this.ObjectIDCheckBox);
			this.StatusTab.Controls.Add(this.ObjectTypeCheckBox);
			this.StatusTab.Location = new System.Drawing.Point(4, 22);
			this.StatusTab.Name = "StatusTab";
			this.StatusTab.Padding = new System.Windows.Forms.Padding(3);
			this.StatusTab.Size = new System.Drawing.Size(588, 197);
			this.StatusTab.TabIndex = 0;
			this.StatusTab.Text = "Status";
			this.StatusTab.UseVisualStyleBackColor = true;
			// 
			// CheckedOutBetweenDashLabel
			// 
			this.CheckedOutBetweenDashLabel.Location = new System.Drawing.Point(380, 118);
			this.CheckedOutBetweenDashLabel.Name = "CheckedOutBetweenDashLabel";
			this.CheckedOutBetweenDashLabel.Size = new System.Drawing.Size(10, 23);
			this.CheckedOutBetweenDashLabel.TabIndex = 32;
			this.CheckedOutBetweenDashLabel.Text = "-";
			// 
			// CheckedOutBetweenEndDate
			// 
			this.CheckedOutBetweenEndDate.Checked = false;
			this.CheckedOutBetweenEndDate.Enabled = false;
			this.CheckedOutBetweenEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.CheckedOutBetweenEndDate.Location = new System.Drawing.Point(394, 115);
			this.CheckedOutBetweenEndDate.Name = "CheckedOutBetweenEndDate";
			this.CheckedOutBetweenEndDate.ShowCheckBox = true;
			this.CheckedOutBetweenEndDate.Size = new System.Drawing.Size(179, 20);
			this.CheckedOutBetweenEndDate.TabIndex = 31;
			// 
			// CheckedOutBetweenStartDate
			// 
			this.CheckedOutBetweenStartDate.Checked = false;
			this.CheckedOutBetweenStartDate.Enabled = false;
			this.CheckedOutBetweenStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.CheckedOutBetweenStartDate.Location = new System.Drawing.Point(198, 115);
			this.CheckedOutBetweenStartDate.Name = "CheckedOutBetweenStartDate";
			this.CheckedOutBetweenStartDate.ShowCheckBox = true;
			this.CheckedOutBetweenStartDate.Size = new System.Drawing.Size(179, 20);
			this.CheckedOutBetweenStartDate.TabIndex = 30;
			// 
			// ObjectIDBox
			// 
			this.ObjectIDBox.Enabled = false;
			this.ObjectIDBox.Location = new System.Drawing.Point(394, 37);
			this.ObjectIDBox.Name = "ObjectIDBox";
			this.ObjectIDBox.Size = new System.Drawing.Size(179, 20);
			this.ObjectIDBox.TabIndex = 29;
			// 
			// CheckedOutToCombo
			// 
			this.CheckedOutToCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CheckedOutToCombo.Enabled = false;
			this.CheckedOutToCombo.FormattingEnabled = true;
			this.CheckedOutToCombo.Location = new System.Drawing.Point(394, 89);
			this.CheckedOutToCombo.Name = "CheckedOutToCombo";
			this.CheckedOutToCombo.Size = new System.Drawing.Size(179, 21);
			this.CheckedOutToCombo.TabIndex = 28;
			// 
			// DeletedCombo
			// 
			this.DeletedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeletedCombo.Enabled = false;
			this.DeletedCombo.FormattingEnabled = true;
			this.DeletedCombo.Items.AddRange(new object[] {
            "Yes",
            "No"});
			this.DeletedCombo.Location = new System.Drawing.Point(198, 141);
			this.DeletedCombo.Name = "DeletedCombo";
			this.DeletedCombo.Size = new System.Drawing.Size(179, 21);
			this.DeletedCombo.TabIndex = 27;
			// 
			// CheckedOutToOperandCombo
			// 
			this.CheckedOutToOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CheckedOutToOperandCombo.Enabled = false;
			this.CheckedOutToOperandCombo.FormattingEnabled = true;
			this.CheckedOutToOperandCombo.Items.AddRange(new object[] {
            "=",
            "!="});
			this.CheckedOutToOperandCombo.Location = new System.Drawing.Point(198, 89);
			this.CheckedOutToOperandCombo.Name = "CheckedOutToOperandCombo";
			this.CheckedOutToOperandCombo.Size = new System.Drawing.Size(179, 21);
			this.CheckedOutToOperandCombo.TabIndex = 26;
			// 
			// CheckedOutCombo
			// 
			this.CheckedOutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CheckedOutCombo.Enabled = false;
			this.CheckedOutCombo.FormattingEnabled = true;
			this.CheckedOutCombo.Items.AddRange(new object[] {
            "Yes",
            "No"});
			this.CheckedOutCombo.Location = new System.Drawing.Point(198, 63);
			this.CheckedOutCombo.Name = "CheckedOutCombo";
			this.CheckedOutCombo.Size = new System.Drawing.Size(179, 21);
			this.CheckedOutCombo.TabIndex = 25;
			// 
			// ObjectIDOperandCombo
			// 
			this.ObjectIDOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ObjectIDOperandCombo.Enabled = false;
			this.ObjectIDOperandCombo.FormattingEnabled = true;
			this.ObjectIDOperandCombo.Items.AddRange(new object[] {
            "=",
            "!=",
            ">",
            ">=",
            "<",
            "<=",
            "contains",
            "does not contain",
            "starts with",
            "does not start with",
            "matches wildcard pattern",
            "does not match wildcard pattern"});
			this.ObjectIDOperandCombo.Location = new System.Drawing.Point(198, 37);
			this.ObjectIDOperandCombo.Name = "ObjectIDOperandCombo";
			this.ObjectIDOperandCombo.Size = new System.Drawing.Size(179, 21);
			this.ObjectIDOperandCombo.TabIndex = 24;
			// 
			// ObjectTypeCombo
			// 
			this.ObjectTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ObjectTypeCombo.Enabled = false;
			this.ObjectTypeCombo.FormattingEnabled = true;
			this.ObjectTypeCombo.Location = new System.Drawing.Point(394, 11);
			this.ObjectTypeCombo.Name = "ObjectTypeCombo";
			this.ObjectTypeCombo.Size = new System.Drawing.Size(179, 21);
			this.ObjectTypeCombo.TabIndex = 23;
			// 
			// ObjectTypeOperandCombo
			// 
			this.ObjectTypeOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ObjectTypeOperandCombo.Enabled = false;
			this.ObjectTypeOperandCombo.FormattingEnabled = true;
			this.ObjectTypeOperandCombo.Items.AddRange(new object[] {
            "=",
            "!="});
			this.ObjectTypeOperandCombo.Location = new System.Drawing.Point(198, 11);
			this.ObjectTypeOperandCombo.Name = "ObjectTypeOperandCombo";
			this.ObjectTypeOperandCombo.Size = new System.Drawing.Size(179, 21);
			this.ObjectTypeOperandCombo.TabIndex = 22;
			// 
			// DeletedCheckBox
			// 
			this.DeletedCheckBox.Location = new System.Drawing.Point(10, 139);
			this.DeletedCheckBox.Name = "DeletedCheckBox";
			this.DeletedCheckBox.Size = new System.Drawing.Size(142, 24);
			this.DeletedCheckBox.TabIndex = 21;
			this.DeletedCheckBox.Text = "Deleted:";
			this.DeletedCheckBox.UseVisualStyleBackColor = true;
			this.DeletedCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// CheckedOutBetweenCheckBox
			// 
			this.CheckedOutBetweenCheckBox.Location = new System.Drawing.Point(10, 113);
			this.CheckedOutBetweenCheckBox.Name = "CheckedOutBetweenCheckBox";
			this.CheckedOutBetweenCheckBox.Size = new System.Drawing.Size(142, 24);
			this.CheckedOutBetweenCheckBox.TabIndex = 20;
			this.CheckedOutBetweenCheckBox.Text = "Checked out between:";
			this.CheckedOutBetweenCheckBox.UseVisualStyleBackColor = true;
			this.CheckedOutBetweenCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// CheckedOutToCheckBox
			// 
			this.CheckedOutToCheckBox.Location = new System.Drawing.Point(10, 87);
			this.CheckedOutToCheckBox.Name = "CheckedOutToCheckBox";
			this.CheckedOutToCheckBox.Size = new System.Drawing.Size(142, 24);
			this.CheckedOutToCheckBox.TabIndex = 19;
			this.CheckedOutToCheckBox.Text = "Checked out to:";
			this.CheckedOutToCheckBox.UseVisualStyleBackColor = true;
			this.CheckedOutToCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// CheckedOutCheckBox
			// 
			this.CheckedOutCheckBox.Location = new System.Drawing.Point(10, 61);
			this.CheckedOutCheckBox.Name = "CheckedOutCheckBox";
			this.CheckedOutCheckBox.Size = new System.Drawing.Size(142, 24);
			this.CheckedOutCheckBox.TabIndex = 18;
			this.CheckedOutCheckBox.Text = "Checked out:";
			this.CheckedOutCheckBox.UseVisualStyleBackColor = true;
			this.CheckedOutCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// ObjectIDCheckBox
			// 
			this.ObjectIDCheckBox.Location = new System.Drawing.Point(10, 35);
			this.ObjectIDCheckBox.Name = "ObjectIDCheckBox";
			this.ObjectIDCheckBox.Size = new System.Drawing.Size(142, 24);
			this.ObjectIDCheckBox.TabIndex = 17;
			this.ObjectIDCheckBox.Text = "Object ID:";
			this.ObjectIDCheckBox.UseVisualStyleBackColor = true;
			this.ObjectIDCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// ObjectTypeCheckBox
			// 
			this.ObjectTypeCheckBox.Location = new System.Drawing.Point(10, 9);
			this.ObjectTypeCheckBox.Name = "ObjectTypeCheckBox";
			this.ObjectTypeCheckBox.Size = new System.Drawing.Size(142, 24);
			this.ObjectTypeCheckBox.TabIndex = 16;
			this.ObjectTypeCheckBox.Text = "Object type:";
			this.ObjectTypeCheckBox.UseVisualStyleBackColor = true;
			this.ObjectTypeCheckBox.CheckedChanged += new System.EventHandler(this.UpdateStatusTab);
			// 
			// PropertiesTab
			// 
			this.PropertiesTab.Controls.Add(this.RemoveConditionButton);
			this.PropertiesTab.Controls.Add(this.AddConditionButton);
			this.PropertiesTab.Controls.Add(this.PropertyList);
			this.PropertiesTab.Location = new System.Drawing.Point(4, 22);
			this.PropertiesTab.Name = "PropertiesTab";
			this.PropertiesTab.Padding = new System.Windows.Forms.Padding(5);
			this.PropertiesTab.Size = new System.Drawing.Size(588, 197);
			this.PropertiesTab.TabIndex = 1;
			this.PropertiesTab.Text = "Properties";
			this.PropertiesTab.UseVisualStyleBackColor = true;
			// 
			// RemoveConditionButton
			// 
			this.RemoveConditionButton.Enabled = false;
			this.RemoveConditionButton.Location = new System.Drawing.Point(145, 163);
			this.RemoveConditionButton.Name = "RemoveConditionButton";
			this.RemoveConditionButton.Size = new System.Drawing.Size(130, 23);
			this.RemoveConditionButton.TabIndex = 2;
			this.RemoveConditionButton.Text = "Remove Condition";
			this.RemoveConditionButton.UseVisualStyleBackColor = true;
			// 
			// AddConditionButton
			// 
			this.AddConditionButton.Location = new System.Drawing.Point(10, 163);
			this.AddConditionButton.Name = "AddConditionButton";
			this.AddConditionButton.Size = new System.Drawing.Size(130, 23);
			this.AddConditionButton.TabIndex = 1;
			this.AddConditionButton.Text = "Add Condition";
			this.AddConditionButton.UseVisualStyleBackColor = true;
			// 
			// PropertyList
			// 
			this.PropertyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PropertyHeader,
            this.OperatorHeader,
            this.ValueHeader,
            this.OptionsHeader});
			this.PropertyList.FullRowSelect = true;
			this.PropertyList.GridLines = true;
			this.PropertyList.Location = new System.Drawing.Point(9, 11);
			this.PropertyList.MultiSelect = false;
			this.PropertyList.Name = "PropertyList";
			this.PropertyList.Size = new System.Drawing.Size(568, 145);
			this.PropertyList.TabIndex = 0;
			this.PropertyList.UseCompatibleStateImageBehavior = false;
			this.PropertyList.View = System.Windows.Forms.View.Details;
			// 
			// PropertyHeader
			// 
			this.PropertyHeader.Text = "Property";
			this.PropertyHeader.Width = 150;
			// 
			// OperatorHeader
			// 
			this.OperatorHeader.Text = "Operator";
			this.OperatorHeader.Width = 120;
			// 
			// ValueHeader
			// 
			this.ValueHeader.Text = "Value";
			this.ValueHeader.Width = 180;
			// 
			// OptionsHeader
			// 
			this.OptionsHeader.Text = "Options";
			this.OptionsHeader.Width = 95;
			// 
			// FilesTab
			// 
			this.FilesTab.Controls.Add(this.FileSizeMaxBox);
			this.FilesTab.Controls.Add(this.FileSizeMinBox);
			this.FilesTab.Controls.Add(this.label3);
			this.FilesTab.Controls.Add(this.FileChangedEndDate);
			this.FilesTab.Controls.Add(this.FileChangedStartDate);
			this.FilesTab.Controls.Add(this.FileChangedCheckBox);
			this.FilesTab.Controls.Add(this.label2);
			this.FilesTab.Controls.Add(this.FileCreatedEndDate);
			this.FilesTab.Controls.Add(this.FileCreatedStartDate);
			this.FilesTab.Controls.Add(this.FileCreatedCheckBox);
			this.FilesTab.Controls.Add(this.label1);
			this.FilesTab.Controls.Add(this.FileSizeCheckBox);
			this.FilesTab.Controls.Add(this.FileNameTextBox);
			this.FilesTab.Controls.Add(this.FileNameOperandCombo);
			this.FilesTab.Controls.Add(this.FileNameCheckBox);
			this.FilesTab.Controls.Add(this.ContainsFilesCombo);
			this.FilesTab.Controls.Add(this.ContainsFilesCheckBox);
			this.FilesTab.Location = new System.Drawing.Point(4, 22);
			this.FilesTab.Name = "FilesTab";
			this.FilesTab.Padding = new System.Windows.Forms.Padding(3);
			this.FilesTab.Size = new System.Drawing.Size(588, 197);
			this.FilesTab.TabIndex = 2;
			this.FilesTab.Text = "Files";
			this.FilesTab.UseVisualStyleBackColor = true;
			// 
			// FileSizeMaxBox
			// 
			this.FileSizeMaxBox.Enabled = false;
			this.FileSizeMaxBox.Location = new System.Drawing.Point(417, 63);
			this.FileSizeMaxBox.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.FileSizeMaxBox.Name = "FileSizeMaxBox";
			this.FileSizeMaxBox.Size = new System.Drawing.Size(159, 20);
			this.FileSizeMaxBox.TabIndex = 46;
			// 
			// FileSizeMinBox
			// 
			this.FileSizeMinBox.Enabled = false;
			this.FileSizeMinBox.Location = new System.Drawing.Point(236, 63);
			this.FileSizeMinBox.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.FileSizeMinBox.Name = "FileSizeMinBox";
			this.FileSizeMinBox.Size = new System.Drawing.Size(162, 20);
			this.FileSizeMinBox.TabIndex = 45;
			// 
			// label3
			// 
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(403, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 23);
			this.label3.TabIndex = 44;
			this.label3.Text = "-";
			// 
			// FileChangedEndDate
			// 
			this.FileChangedEndDate.Checked = false;
			this.FileChangedEndDate.Enabled = false;
			this.FileChangedEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FileChangedEndDate.Location = new System.Drawing.Point(417, 112);
			this.FileChangedEndDate.Name = "FileChangedEndDate";
			this.FileChangedEndDate.ShowCheckBox = true;
			this.FileChangedEndDate.Size = new System.Drawing.Size(159, 20);
			this.FileChangedEndDate.TabIndex = 43;
			// 
			// FileChangedStartDate
			// 
			this.FileChangedStartDate.Checked = false;
			this.FileChangedStartDate.Enabled = false;
			this.FileChangedStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FileChangedStartDate.Location = new System.Drawing.Point(236, 112);
			this.FileChangedStartDate.Name = "FileChangedStartDate";
			this.FileChangedStartDate.ShowCheckBox = true;
			this.FileChangedStartDate.Size = new System.Drawing.Size(162, 20);
			this.FileChangedStartDate.TabIndex = 42;
			// 
			// FileChangedCheckBox
			// 
			this.FileChangedCheckBox.Enabled = false;
			this.FileChangedCheckBox.Location = new System.Drawing.Point(9, 113);
			this.FileChangedCheckBox.Name = "FileChangedCheckBox";
			this.FileChangedCheckBox.Size = new System.Drawing.Size(142, 24);
			this.FileChangedCheckBox.TabIndex = 41;
			this.FileChangedCheckBox.Text = "File changed:";
			this.FileChangedCheckBox.UseVisualStyleBackColor = true;
			this.FileChangedCheckBox.CheckedChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// label2
			// 
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(403, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 23);
			this.label2.TabIndex = 40;
			this.label2.Text = "-";
			// 
			// FileCreatedEndDate
			// 
			this.FileCreatedEndDate.Checked = false;
			this.FileCreatedEndDate.Enabled = false;
			this.FileCreatedEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FileCreatedEndDate.Location = new System.Drawing.Point(417, 89);
			this.FileCreatedEndDate.Name = "FileCreatedEndDate";
			this.FileCreatedEndDate.ShowCheckBox = true;
			this.FileCreatedEndDate.Size = new System.Drawing.Size(159, 20);
			this.FileCreatedEndDate.TabIndex = 39;
			// 
			// FileCreatedStartDate
			// 
			this.FileCreatedStartDate.Checked = false;
			this.FileCreatedStartDate.Enabled = false;
			this.FileCreatedStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FileCreatedStartDate.Location = new System.Drawing.Point(236, 89);
			this.FileCreatedStartDate.Name = "FileCreatedStartDate";
			this.FileCreatedStartDate.ShowCheckBox = true;
			this.FileCreatedStartDate.Size = new System.Drawing.Size(162, 20);
			this.FileCreatedStartDate.TabIndex = 38;
			// 
			// FileCreatedCheckBox
			// 
			this.FileCreatedCheckBox.Enabled = false;
			this.FileCreatedCheckBox.Location = new System.Drawing.Point(9, 87);
			this.FileCreatedCheckBox.Name = "FileCreatedCheckBox";
			this.FileCreatedCheckBox.Size = new System.Drawing.Size(142, 24);
			this.FileCreatedCheckBox.TabIndex = 37;
			this.FileCreatedCheckBox.Text = "File created:";
			this.FileCreatedCheckBox.UseVisualStyleBackColor = true;
			this.FileCreatedCheckBox.CheckedChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// label1
			// 
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(403, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 23);
			this.label1.TabIndex = 36;
			this.label1.Text = "-";
			// 
			// FileSizeCheckBox
			// 
			this.FileSizeCheckBox.Enabled = false;
			this.FileSizeCheckBox.Location = new System.Drawing.Point(9, 61);
			this.FileSizeCheckBox.Name = "FileSizeCheckBox";
			this.FileSizeCheckBox.Size = new System.Drawing.Size(142, 24);
			this.FileSizeCheckBox.TabIndex = 33;
			this.FileSizeCheckBox.Text = "File size (KB):";
			this.FileSizeCheckBox.UseVisualStyleBackColor = true;
			this.FileSizeCheckBox.CheckedChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// FileNameTextBox
			// 
			this.FileNameTextBox.Enabled = false;
			this.FileNameTextBox.Location = new System.Drawing.Point(417, 37);
			this.FileNameTextBox.Name = "FileNameTextBox";
			this.FileNameTextBox.Size = new System.Drawing.Size(159, 20);
			this.FileNameTextBox.TabIndex = 32;
			// 
			// FileNameOperandCombo
			// 
			this.FileNameOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FileNameOperandCombo.Enabled = false;
			this.FileNameOperandCombo.FormattingEnabled = true;
			this.FileNameOperandCombo.Items.AddRange(new object[] {
            "=",
            "!=",
            ">",
            ">=",
            "<",
            "<=",
            "contains",
            "does not contain",
            "starts with",
            "does not start with",
            "matches wildcard pattern",
            "does not match wildcard pattern"});
			this.FileNameOperandCombo.Location = new System.Drawing.Point(236, 37);
			this.FileNameOperandCombo.Name = "FileNameOperandCombo";
			this.FileNameOperandCombo.Size = new System.Drawing.Size(162, 21);
			this.FileNameOperandCombo.TabIndex = 31;
			// 
			// FileNameCheckBox
			// 
			this.FileNameCheckBox.Enabled = false;
			this.FileNameCheckBox.Location = new System.Drawing.Point(9, 35);
			this.FileNameCheckBox.Name = "FileNameCheckBox";
			this.FileNameCheckBox.Size = new System.Drawing.Size(142, 24);
			this.FileNameCheckBox.TabIndex = 30;
			this.FileNameCheckBox.Text = "File name:";
			this.FileNameCheckBox.UseVisualStyleBackColor = true;
			this.FileNameCheckBox.CheckedChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// ContainsFilesCombo
			// 
			this.ContainsFilesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ContainsFilesCombo.Enabled = false;
			this.ContainsFilesCombo.FormattingEnabled = true;
			this.ContainsFilesCombo.Items.AddRange(new object[] {
            "Yes",
            "No"});
			this.ContainsFilesCombo.Location = new System.Drawing.Point(236, 11);
			this.ContainsFilesCombo.Name = "ContainsFilesCombo";
			this.ContainsFilesCombo.Size = new System.Drawing.Size(162, 21);
			this.ContainsFilesCombo.TabIndex = 27;
			this.ContainsFilesCombo.SelectedIndexChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// ContainsFilesCheckBox
			// 
			this.ContainsFilesCheckBox.Location = new System.Drawing.Point(9, 9);
			this.ContainsFilesCheckBox.Name = "ContainsFilesCheckBox";
			this.ContainsFilesCheckBox.Size = new System.Drawing.Size(142, 24);
			this.ContainsFilesCheckBox.TabIndex = 26;
			this.ContainsFilesCheckBox.Text = "Contains files:";
			this.ContainsFilesCheckBox.UseVisualStyleBackColor = true;
			this.ContainsFilesCheckBox.CheckedChanged += new System.EventHandler(this.UpdateFilesTab);
			// 
			// PermissionsTab
			// 
			this.PermissionsTab.Controls.Add(this.button1);
			this.PermissionsTab.Controls.Add(this.button2);
			this.PermissionsTab.Controls.Add(this.listView1);
			this.PermissionsTab.Location = new System.Drawing.Point(4, 22);
			this.PermissionsTab.Name = "PermissionsTab";
			this.PermissionsTab.Padding = new System.Windows.Forms.Padding(3);
			this.PermissionsTab.Size = new System.Drawing.Size(588, 197);
			this.PermissionsTab.TabIndex = 3;
			this.PermissionsTab.Text = "Permissions";
			this.PermissionsTab.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(145, 163);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Remove Condition";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(10, 163);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(130, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Add Condition";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(9, 11);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(568, 145);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Property";
			this.columnHeader1.Width = 215;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Operator";
			this.columnHeader2.Width = 125;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Value";
			this.columnHeader3.Width = 205;
			// 
			// FilterLabel
			// 
			this.FilterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FilterLabel.Location = new System.Drawing.Point(13, 11);
			this.FilterLabel.Name = "FilterLabel";
			this.FilterLabel.Size = new System.Drawing.Size(589, 23);
			this.FilterLabel.TabIndex = 1;
			this.FilterLabel.Text = "Specify the conditions that objects must meet in order to be shown in this view.";
			// 
			// CancelButton1
			// 
			this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton1.Location = new System.Drawing.Point(533, 283);
			this.CancelButton1.Name = "CancelButton1";
			this.CancelButton1.Size = new System.Drawing.Size(75, 23);
			this.CancelButton1.TabIndex = 2;
			this.CancelButton1.Text = "Cancel";
			this.CancelButton1.UseVisualStyleBackColor = true;
			this.CancelButton1.Click += new System.EventHandler(this.CancelButton1Click);
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkButton.Location = new System.Drawing.Point(452, 283);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 3;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// ResetButton
			// 
			this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ResetButton.Location = new System.Drawing.Point(12, 283);
			this.ResetButton.Name = "ResetButton";
			this.ResetButton.Size = new System.Drawing.Size(149, 23);
			this.ResetButton.TabIndex = 4;
			this.ResetButton.Text = "Reset Filter";
			this.ResetButton.UseVisualStyleBackColor = true;
			// 
			// FilterDialog
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelButton1;
			this.ClientSize = new System.Drawing.Size(618, 317);
			this.Controls.Add(this.ResetButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CancelButton1);
			this.Controls.Add(this.FilterLabel);
			this.Controls.Add(this.FilterTabs);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "FilterDialog";
			this.ShowIcon = false;
			this.Text = "Define Filter";
			this.FilterTabs.ResumeLayout(false);
			this.StatusTab.ResumeLayout(false);
			this.StatusTab.PerformLayout();
			this.PropertiesTab.ResumeLayout(false);
			this.FilesTab.ResumeLayout(false);
			this.FilesTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.FileSizeMaxBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FileSizeMinBox)).EndInit();
			this.PermissionsTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
