namespace Jalnodex.MFCalendar
{
    partial class PropertyDefHelper
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.classCombo = new System.Windows.Forms.ComboBox();
            this.classLabel = new System.Windows.Forms.Label();
            this.propListView = new System.Windows.Forms.ListView();
            this.nameHeader = new System.Windows.Forms.ColumnHeader();
            this.idHeader = new System.Windows.Forms.ColumnHeader();
            this.dataTypeHeader = new System.Windows.Forms.ColumnHeader();
            this.objectTypeHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // classCombo
            // 
            this.classCombo.FormattingEnabled = true;
            this.classCombo.Location = new System.Drawing.Point(53, 12);
            this.classCombo.Name = "classCombo";
            this.classCombo.Size = new System.Drawing.Size(273, 21);
            this.classCombo.Sorted = true;
            this.classCombo.TabIndex = 0;
            this.classCombo.SelectedIndexChanged += new System.EventHandler(this.classCombo_SelectedIndexChanged);
            // 
            // classLabel
            // 
            this.classLabel.AutoSize = true;
            this.classLabel.Location = new System.Drawing.Point(12, 15);
            this.classLabel.Name = "classLabel";
            this.classLabel.Size = new System.Drawing.Size(35, 13);
            this.classLabel.TabIndex = 1;
            this.classLabel.Text = "Class:";
            // 
            // propListView
            // 
            this.propListView.AllowColumnReorder = true;
            this.propListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeader,
            this.idHeader,
            this.dataTypeHeader,
            this.objectTypeHeader});
            this.propListView.FullRowSelect = true;
            this.propListView.Location = new System.Drawing.Point(12, 39);
            this.propListView.Name = "propListView";
            this.propListView.Size = new System.Drawing.Size(424, 211);
            this.propListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.propListView.TabIndex = 2;
            this.propListView.UseCompatibleStateImageBehavior = false;
            this.propListView.View = System.Windows.Forms.View.Details;
            // 
            // nameHeader
            // 
            this.nameHeader.Text = "Name";
            this.nameHeader.Width = 164;
            // 
            // idHeader
            // 
            this.idHeader.Text = "ID";
            this.idHeader.Width = 38;
            // 
            // dataTypeHeader
            // 
            this.dataTypeHeader.Text = "Data Type";
            this.dataTypeHeader.Width = 100;
            // 
            // objectTypeHeader
            // 
            this.objectTypeHeader.Text = "Object Type";
            this.objectTypeHeader.Width = 98;
            // 
            // PropertyDefHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 262);
            this.Controls.Add(this.propListView);
            this.Controls.Add(this.classLabel);
            this.Controls.Add(this.classCombo);
            this.Name = "PropertyDefHelper";
            this.Text = "PropertyDefHelper";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox classCombo;
        private System.Windows.Forms.Label classLabel;
        private System.Windows.Forms.ListView propListView;
        private System.Windows.Forms.ColumnHeader nameHeader;
        private System.Windows.Forms.ColumnHeader idHeader;
        private System.Windows.Forms.ColumnHeader dataTypeHeader;
        private System.Windows.Forms.ColumnHeader objectTypeHeader;
    }
}
