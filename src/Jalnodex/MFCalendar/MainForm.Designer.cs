namespace Jalnodex.MFCalendar
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.dayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoCheckOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchBox = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.progressLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.viewTree = new Jalnodex.MFCalendar.CalendarViewTree();
            this.monthView = new Jalnodex.MFCalendar.MFMonthView();
            this.calendar = new Jalnodex.MFCalendar.MFCalendar();
            this.itemMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.itemMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshMenuItem,
            this.viewMenu,
            this.optionsMenuItem,
            this.aboutMenuItem,
            this.searchBox});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 27);
            this.menuStrip.TabIndex = 0;
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dayMenuItem,
            this.weekMenuItem,
            this.monthMenuItem,
            this.previousMenuItem,
            this.nextMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Text = "View";
            // 
            // refreshMenuItem
            // 
            this.refreshMenuItem.Name = "refreshMenuItem";
            this.refreshMenuItem.Text = "Refresh";
            this.refreshMenuItem.Click += new System.EventHandler(this.refreshMenuItem_Click);
            // 
            // dayMenuItem
            // 
            this.dayMenuItem.Name = "dayMenuItem";
            this.dayMenuItem.Text = "Day";
            this.dayMenuItem.Click += new System.EventHandler(this.dayMenuItem_Click);
            // 
            // weekMenuItem
            // 
            this.weekMenuItem.Name = "weekMenuItem";
            this.weekMenuItem.Text = "Week";
            this.weekMenuItem.Click += new System.EventHandler(this.weekMenuItem_Click);
            // 
            // monthMenuItem
            // 
            this.monthMenuItem.Name = "monthMenuItem";
            this.monthMenuItem.Text = "Month";
            this.monthMenuItem.Click += new System.EventHandler(this.monthMenuItem_Click);
            // 
            // previousMenuItem
            // 
            this.previousMenuItem.Name = "previousMenuItem";
            this.previousMenuItem.Text = "Previous";
            this.previousMenuItem.Click += new System.EventHandler(this.previousMenuItem_Click);
            // 
            // nextMenuItem
            // 
            this.nextMenuItem.Name = "nextMenuItem";
            this.nextMenuItem.Text = "Next";
            this.nextMenuItem.Click += new System.EventHandler(this.nextMenuItem_Click);
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Text = "Options...";
            this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Text = "Edit...";
            this.editMenuItem.Click += new System.EventHandler(this.editMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // checkOutMenuItem
            // 
            this.checkOutMenuItem.Name = "checkOutMenuItem";
            this.checkOutMenuItem.Text = "Check Out";
            this.checkOutMenuItem.Click += new System.EventHandler(this.checkOutMenuItem_Click);
            // 
            // checkInMenuItem
            // 
            this.checkInMenuItem.Name = "checkInMenuItem";
            this.checkInMenuItem.Text = "Check In";
            this.checkInMenuItem.Click += new System.EventHandler(this.checkInMenuItem_Click);
            // 
            // undoCheckOutMenuItem
            // 
            this.undoCheckOutMenuItem.Name = "undoCheckOutMenuItem";
            this.undoCheckOutMenuItem.Text = "Undo Check Out";
            this.undoCheckOutMenuItem.Click += new System.EventHandler(this.undoCheckOutMenuItem_Click);
            // 
            // searchBox
            // 
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(200, 23);
            this.searchBox.ToolTipText = "Search";
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 678);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip.TabIndex = 1;
            // 
            // progressLabel
            // 
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Text = "Ready";
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.viewTree);
            this.leftPanel.Controls.Add(this.monthView);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 27);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(240, 651);
            this.leftPanel.TabIndex = 2;
            // 
            // viewTree
            // 
            this.viewTree.CheckBoxes = true;
            this.viewTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewTree.Name = "viewTree";
            this.viewTree.TabIndex = 1;
            // 
            // monthView
            // 
            this.monthView.Dock = System.Windows.Forms.DockStyle.Top;
            this.monthView.MaxSelectionCount = 1;
            this.monthView.Name = "monthView";
            this.monthView.TabIndex = 0;
            this.monthView.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthView_DateSelected);
            // 
            // calendar
            // 
            this.calendar.ContextMenuStrip = this.itemMenu;
            this.calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendar.Name = "calendar";
            this.calendar.TabIndex = 3;
            // 
            // itemMenu
            // 
            this.itemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.deleteMenuItem,
            this.checkOutMenuItem,
            this.checkInMenuItem,
            this.undoCheckOutMenuItem});
            this.itemMenu.Name = "itemMenu";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.calendar);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Calendar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            this.itemMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem dayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem weekMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoCheckOutMenuItem;
        private System.Windows.Forms.ToolStripTextBox searchBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel progressLabel;
        private System.Windows.Forms.Panel leftPanel;
        private Jalnodex.MFCalendar.CalendarViewTree viewTree;
        private Jalnodex.MFCalendar.MFMonthView monthView;
        private Jalnodex.MFCalendar.MFCalendar calendar;
        private System.Windows.Forms.ContextMenuStrip itemMenu;
    }
}
