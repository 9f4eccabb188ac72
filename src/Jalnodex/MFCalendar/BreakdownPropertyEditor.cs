/*
 * A modal WinForms dialog lets the user create or edit a BreakdownProperty for a ClassMap. The
 * user picks a lookup-style property, chooses which of its value list items are kept as static
 * options, and sets the mode and style flags. Setting ClassMap fills the property combo. Setting
 * BreakdownProperty replaces the combo with just that property and copies its mode and flags into
 * the controls. Changing the combo selection enables the rest of the form and reloads the
 * checkable options list from the vault. OK writes the form state into the existing
 * BreakdownProperty or a new one, then closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CyviRelAPI;

namespace Jalnodex.MFCalendar
{
	public class BreakdownPropertyEditor : Form
	{
		/// <summary>
		/// Derived from ClassMap, so it is null until a ClassMap is assigned; every vault lookup in
		/// the form goes through it.
		/// </summary>
		public Vault Vault
		{
			get
			{
				return ClassMap == null ? null : ClassMap.Vault;
			}
		}

		private ClassMap _map = null;
		/// <summary>
		/// The setter reloads the combo at once, so it reflects whatever BreakdownProperty is set
		/// at that moment.
		/// </summary>
		public ClassMap ClassMap
		{
			get
			{
				return _map;
			}
			set 
			{
				_map = value;
				loadPropertyCombo();
			}
		}

		private BreakdownProperty _bdProp = null;
		/// <summary>
		/// The setter reloads the combo and the controls; saveBreakdownProperty also assigns it,
		/// which refreshes the form from the saved object.
		/// </summary>
		public BreakdownProperty BreakdownProperty
		{
			get
			{
				return _bdProp;
			}
			set
			{
				_bdProp = value;
				loadBreakdownProperty();
			}
		}

		public BreakdownPropertyEditor()
		{
			InitializeComponent();
		}

		public BreakdownPropertyEditor(ClassMap classMap)
			: this()
		{
			ClassMap = classMap;
		}

		/// <summary>
		/// ClassMap is set before BreakdownProperty, so the combo is filled twice: first with every
		/// candidate property, then with only the locked entry.
		/// </summary>
		public BreakdownPropertyEditor(ClassMap classMap, BreakdownProperty breakdownProperty)
			: this(classMap)
		{
			BreakdownProperty = breakdownProperty;
		}

		/// <summary>
		/// The combo is reloaded first because its content depends on whether a BreakdownProperty
		/// is set. When it is null, the radios and checkboxes keep their designer defaults.
		/// </summary>
		private void loadBreakdownProperty()
		{
			loadPropertyCombo();
			if (BreakdownProperty != null)
			{
				// Any mode other than StaticOptions selects the dynamic radio.
				if (BreakdownProperty.Mode == BreakdownProperty.OptionMode.StaticOptions)
					staticRadio.Checked = true;
				else
					dynamicRadio.Checked = true;
				applyStyleCheckBox.Checked = BreakdownProperty.ApplyStyles;
				autoStyleCheckBox.Checked = BreakdownProperty.AutoStyle;
				autoPersistCheckBox.Checked = BreakdownProperty.AutoPersist;
			}
		}

		/// <summary>
		/// Items are PropertyDef objects, shown by Name with ID as value. Enabled is reset to true
		/// on each call, and only an existing BreakdownProperty disables it again.
		/// </summary>
		private void loadPropertyCombo()
		{
			propertyCombo.Items.Clear();
			propertyCombo.ValueMember = "ID";
			propertyCombo.DisplayMember = "Name";
			propertyCombo.Enabled = true;
			if (ClassMap != null)
			{
				// An existing property cannot be changed here. The combo holds only that property,
				// or nothing when the user cannot see it, and is disabled.
				if (BreakdownProperty != null)
				{
					if (BreakdownProperty.AvailableForUser)
					{
						propertyCombo.Items.Add(BreakdownProperty.PropertyDef);
						propertyCombo.SelectedItem = BreakdownProperty.PropertyDef;
					}
					propertyCombo.Enabled = false;
					return;
				}
				// For a new breakdown the candidates come in this order: the owner property if the
				// class's object type has an owner type, then the class's associated single or
				// multi-select lookup properties, then the built-in state and workflow properties.
				// The last two are added for every class.
				ObjType ot = Vault.ObjectTypeOperations.GetObjectType(ClassMap.ObjTypeID);
				if (ot.HasOwnerType)
				{
					// The owner type's OwnerPropertyDef ID is resolved through
					// ClassMap.VaultProperties like the other candidates.
					ObjType ownerType = Vault.ObjectTypeOperations.GetObjectType(ot.OwnerType);
					PropertyDef pd = ClassMap.VaultProperties[ownerType.OwnerPropertyDef];
					propertyCombo.Items.Add(pd);
				}

				foreach (AssociatedPropertyDef apd in ClassMap.ObjClass.AssociatedPropertyDefs)
				{
					PropertyDef pd = ClassMap.VaultProperties[apd.PropertyDef];
					if (pd.DataType == MFDataType.MFDatatypeLookup || pd.DataType == MFDataType.MFDatatypeMultiSelectLookup)
						propertyCombo.Items.Add(pd);								
				}
				
				// Add state and workflow properties                
				PropertyDef statePD = ClassMap.VaultProperties[(int)MFBuiltInPropertyDef.MFBuiltInPropertyDefState];
				propertyCombo.Items.Add(statePD);

				PropertyDef workflowPD = ClassMap.VaultProperties[(int)MFBuiltInPropertyDef.MFBuiltInPropertyDefWorkflow];
				propertyCombo.Items.Add(workflowPD);
			}
		}

		/// <summary>
		/// Runs on every combo selection change. It rebuilds the checkable list from the selected
		/// property's value list and checks the rows whose BreakdownValue has Persist set. With no
		/// selection the list stays empty.
		/// </summary>
		private void loadOptions()
		{
			// prep options list
			optionsList.Items.Clear();
			// A fresh image list is made on each load so icon keys from a previously chosen
			// property do not remain. The previous list is disposed with its images.
			ImageList oldImages = optionsList.SmallImageList;
			optionsList.SmallImageList = new ImageList();
			if (oldImages != null)
				oldImages.Dispose();

			if (propertyCombo.SelectedItem != null)
			{
				// get value items
				PropertyDef pd = (PropertyDef)propertyCombo.SelectedItem;
				ValueListItems items = Vault.ValueListItemOperations.GetValueListItemsEx2(
					pd.ValueList, true, MFExternalDBRefreshType.MFExternalDBRefreshTypeQuick, true, pd.ID);

				// load the options controls
				foreach (ValueListItem item in items)
				{
					// These two item IDs of value list 6 are never offered as options.
					if (item.ValueListID == 6 && (item.ID == -100 || item.ID == -103))
						continue;

					ListViewItem lvItem = new ListViewItem(item.Name);
					lvItem.Tag = item;
					
					if (item.Icon != null)
					{
						// The item ID as text is both the image key and the row's ImageKey, tying
						// each row to its icon in the fresh image list.
						string key = item.ID.ToString();
						Image iconImage = Image.FromStream(new MemoryStream(item.GetIconAsPNG(16, 16)));

						optionsList.SmallImageList.Images.Add(key, iconImage);
						lvItem.ImageKey = key;
					}
					optionsList.Items.Add(lvItem);

					// check if the item is persisted in the filter
					if (BreakdownProperty != null)
					{
						// The first BreakdownValue with a matching ID decides the check state;
						// items with no match stay unchecked.
						foreach (BreakdownValue bdv in BreakdownProperty.Values)
						{
							if (bdv.ID == item.ID)
							{
								lvItem.Checked = bdv.Persist;
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The chosen BreakdownProperty, existing or new, is edited between BeginInit and EndInit,
		/// and its mode, options and style flags are taken from the controls.
		/// </summary>
		private void saveBreakdownProperty()
		{
			BreakdownProperty bdp;
			if (BreakdownProperty == null)
			{
				bdp = new BreakdownProperty(ClassMap);
			}
			else
			{
				bdp = BreakdownProperty;
			}

			bdp.BeginInit();
			bdp.PropertyDef = (PropertyDef)propertyCombo.SelectedItem;
			bdp.Mode = staticRadio.Checked ? BreakdownProperty.OptionMode.StaticOptions : BreakdownProperty.OptionMode.DynamicOptions;

			bdp.ResetOptions();
			// Two passes: checked rows are marked Persist, then any persisted value whose ID has
			// no checked row is cleared. Example: values 5 and 7 were persisted and rows 5 and 9
			// are now checked; 5 and 9 are marked in the first pass and 7 is cleared in the
			// second.
			foreach (ListViewItem lvi in optionsList.CheckedItems)
			{
				ValueListItem vli = (ValueListItem)lvi.Tag;
				BreakdownValue bdv = bdp.GetValue(vli.ID);
				bdv.Name = vli.Name;
				bdv.Persist = true;
			}
			foreach (BreakdownValue bdv in bdp.Values)
			{
				if (bdv.Persist)
				{
					bool persistsVal = false;
					foreach (ListViewItem lvi in optionsList.CheckedItems)
					{
						if (((ValueListItem)lvi.Tag).ID == bdv.ID)
						{
							persistsVal = true;
							break;
						}
					}
					bdv.Persist = persistsVal;
				}
			}
			bdp.CleanUpOptions();

			bdp.ApplyStyles = applyStyleCheckBox.Checked;
			bdp.AutoStyle = autoStyleCheckBox.Checked;
			bdp.AutoPersist = autoPersistCheckBox.Checked;

			// Reassigning reloads the combo and controls from the saved object before EndInit.
			BreakdownProperty = bdp;
			bdp.EndInit();
		}

		/// <summary>
		/// With no property selected the click does nothing and the dialog stays open.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (propertyCombo.SelectedItem != null)
			{
				saveBreakdownProperty();
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void propertyCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The OK button, the mode group, the options list and the style group are usable only
			// while a property is selected.
			okButton.Enabled = modeGroupBox.Enabled = optionsList.Enabled = styleGroupBox.Enabled =
				propertyCombo.SelectedItem != null;
			loadOptions();
		}

		private void applyStyleCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The two dependent style options can be changed only while value specific styles are
			// applied.
			autoStyleCheckBox.Enabled = applyStyleCheckBox.Checked;
			autoPersistCheckBox.Enabled = applyStyleCheckBox.Checked;
		}

		#region UI
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The dynamic radio, apply-styles and auto-persist start checked. The OK button, mode
		/// group, style group and options list start disabled until a property is selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyLabel = new System.Windows.Forms.Label();
			this.propertyCombo = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.applyStyleCheckBox = new System.Windows.Forms.CheckBox();
			this.autoStyleCheckBox = new System.Windows.Forms.CheckBox();
			this.modeGroupBox = new System.Windows.Forms.GroupBox();
			this.staticRadio = new System.Windows.Forms.RadioButton();
			this.dynamicRadio = new System.Windows.Forms.RadioButton();
			this.styleGroupBox = new System.Windows.Forms.GroupBox();
			this.autoPersistCheckBox = new System.Windows.Forms.CheckBox();
			this.optionsList = new System.Windows.Forms.ListView();
			this.ValueColumn = new System.Windows.Forms.ColumnHeader();
			this.staticOptionsLabel = new System.Windows.Forms.Label();
			this.modeGroupBox.SuspendLayout();
			this.styleGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// propertyLabel
			// 
			this.propertyLabel.AutoSize = true;
			this.propertyLabel.Location = new System.Drawing.Point(12, 22);
			this.propertyLabel.Name = "propertyLabel";
			this.propertyLabel.Size = new System.Drawing.Size(74, 13);
			this.propertyLabel.TabIndex = 0;
			this.propertyLabel.Text = "Filter Property:";
			// 
			// propertyCombo
			// 
			this.propertyCombo.FormattingEnabled = true;
			this.propertyCombo.Location = new System.Drawing.Point(109, 19);
			this.propertyCombo.Name = "propertyCombo";
			this.propertyCombo.Size = new System.Drawing.Size(239, 21);
			this.propertyCombo.TabIndex = 1;
			this.propertyCombo.SelectedIndexChanged += new System.EventHandler(this.propertyCombo_SelectedIndexChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(192, 383);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(273, 383);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// applyStyleCheckBox
			// 
			this.applyStyleCheckBox.AutoSize = true;
			this.applyStyleCheckBox.Checked = true;
			this.applyStyleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.applyStyleCheckBox.Location = new System.Drawing.Point(31, 19);
			this.applyStyleCheckBox.Name = "applyStyleCheckBox";
			this.applyStyleCheckBox.Size = new System.Drawing.Size(149, 17);
			this.applyStyleCheckBox.TabIndex = 4;
			this.applyStyleCheckBox.Text = "Apply value specific styles";
			this.applyStyleCheckBox.UseVisualStyleBackColor = true;
			this.applyStyleCheckBox.CheckedChanged += new System.EventHandler(this.applyStyleCheckBox_CheckedChanged);
			// 
			// autoStyleCheckBox
			// 
			this.autoStyleCheckBox.AutoSize = true;
			this.autoStyleCheckBox.Location = new System.Drawing.Point(186, 19);
			this.autoStyleCheckBox.Name = "autoStyleCheckBox";
			this.autoStyleCheckBox.Size = new System.Drawing.Size(150, 17);
			this.autoStyleCheckBox.TabIndex = 5;
			this.autoStyleCheckBox.Text = "Auto-Style unstyled values";
			this.autoStyleCheckBox.UseVisualStyleBackColor = true;
			this.autoStyleCheckBox.Visible = false;
			// 
			// modeGroupBox
			// 
			this.modeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.modeGroupBox.Controls.Add(this.staticRadio);
			this.modeGroupBox.Controls.Add(this.dynamicRadio);
			this.modeGroupBox.Enabled = false;
			this.modeGroupBox.Location = new System.Drawing.Point(15, 56);
			this.modeGroupBox.Name = "modeGroupBox";
			this.modeGroupBox.Size = new System.Drawing.Size(333, 51);
			this.modeGroupBox.TabIndex = 6;
			this.modeGroupBox.TabStop = false;
			this.modeGroupBox.Text = "Value Options Mode";
			// 
			// staticRadio
			// 
			this.staticRadio.AutoSize = true;
			this.staticRadio.Location = new System.Drawing.Point(177, 20);
			this.staticRadio.Name = "staticRadio";
			this.staticRadio.Size = new System.Drawing.Size(76, 17);
			this.staticRadio.TabIndex = 1;
			this.staticRadio.TabStop = true;
			this.staticRadio.Text = "Static Only";
			this.staticRadio.UseVisualStyleBackColor = true;
			// 
			// dynamicRadio
			// 
			this.dynamicRadio.AutoSize = true;
			this.dynamicRadio.Checked = true;
			this.dynamicRadio.Location = new System.Drawing.Point(31, 20);
			this.dynamicRadio.Name = "dynamicRadio";
			this.dynamicRadio.Size = new System.Drawing.Size(66, 17);
			this.dynamicRadio.TabIndex = 0;
			this.dynamicRadio.TabStop = true;
			this.dynamicRadio.Text = "Dynamic";
			this.dynamicRadio.UseVisualStyleBackColor = true;
			// 
			// styleGroupBox
			// 
			this.styleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.styleGroupBox.Controls.Add(this.autoPersistCheckBox);
			this.styleGroupBox.Controls.Add(this.applyStyleCheckBox);
			this.styleGroupBox.Controls.Add(this.autoStyleCheckBox);
			this.styleGroupBox.Enabled = false;
			this.styleGroupBox.Location = new System.Drawing.Point(12, 292);
			this.styleGroupBox.Name = "styleGroupBox";
			this.styleGroupBox.Size = new System.Drawing.Size(333, 71);
			this.styleGroupBox.TabIndex = 7;
			this.styleGroupBox.TabStop = false;
			this.styleGroupBox.Text = "Style";
			// 
			// autoPersistCheckBox
			// 
			this.autoPersistCheckBox.AutoSize = true;
			this.autoPersistCheckBox.Checked = true;
			this.autoPersistCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoPersistCheckBox.Location = new System.Drawing.Point(49, 42);
			this.autoPersistCheckBox.Name = "autoPersistCheckBox";
			this.autoPersistCheckBox.Size = new System.Drawing.Size(145, 17);
			this.autoPersistCheckBox.TabIndex = 6;
			this.autoPersistCheckBox.Text = "Make styled values static";
			this.autoPersistCheckBox.UseVisualStyleBackColor = true;
			// 
			// optionsList
			// 
			this.optionsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.optionsList.CheckBoxes = true;
			this.optionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ValueColumn});
			this.optionsList.Enabled = false;
			this.optionsList.FullRowSelect = true;
			this.optionsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.optionsList.Location = new System.Drawing.Point(11, 141);
			this.optionsList.Name = "optionsList";
			this.optionsList.ShowGroups = false;
			this.optionsList.Size = new System.Drawing.Size(333, 141);
			this.optionsList.TabIndex = 8;
			this.optionsList.UseCompatibleStateImageBehavior = false;
			this.optionsList.View = System.Windows.Forms.View.Details;
			// 
			// ValueColumn
			// 
			this.ValueColumn.Text = "Value";
			this.ValueColumn.Width = 310;
			// 
			// staticOptionsLabel
			// 
			this.staticOptionsLabel.AutoSize = true;
			this.staticOptionsLabel.Location = new System.Drawing.Point(12, 125);
			this.staticOptionsLabel.Name = "staticOptionsLabel";
			this.staticOptionsLabel.Size = new System.Drawing.Size(76, 13);
			this.staticOptionsLabel.TabIndex = 9;
			this.staticOptionsLabel.Text = "Static Options:";
			// 
			// BreakdownPropertyEditor
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(360, 418);
			this.Controls.Add(this.staticOptionsLabel);
			this.Controls.Add(this.optionsList);
			this.Controls.Add(this.styleGroupBox);
			this.Controls.Add(this.modeGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.propertyCombo);
			this.Controls.Add(this.propertyLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BreakdownPropertyEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dynamic Filter Settings";
			this.modeGroupBox.ResumeLayout(false);
			this.modeGroupBox.PerformLayout();
			this.styleGroupBox.ResumeLayout(false);
			this.styleGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label propertyLabel;
		private System.Windows.Forms.ComboBox propertyCombo;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox applyStyleCheckBox;
		private System.Windows.Forms.CheckBox autoStyleCheckBox;
		private System.Windows.Forms.GroupBox modeGroupBox;
		private System.Windows.Forms.RadioButton staticRadio;
		private System.Windows.Forms.RadioButton dynamicRadio;
		private System.Windows.Forms.GroupBox styleGroupBox;
		private System.Windows.Forms.ListView optionsList;
		private System.Windows.Forms.Label staticOptionsLabel;
		private System.Windows.Forms.CheckBox autoPersistCheckBox;
		private System.Windows.Forms.ColumnHeader ValueColumn;
		#endregion UI
	}
}
