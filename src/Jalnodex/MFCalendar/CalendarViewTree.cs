/*
 * Shows a calendar's views as a four-level checkbox tree: views at the root, then class maps,
 * breakdown properties and breakdown values, with each node's Tag holding its model object. Each
 * node is built by a create method that subscribes to the object's change events, refreshed by an
 * update method when those events fire, and found again by walking down from the root. The remove
 * methods unsubscribe before dropping the node. Checking a node writes Active back to its object,
 * and per-level context menus act on the node last clicked. Painting is done by the control
 * itself, and the checked and expanded state of nodes is saved to the calendar by Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Jalnodex.MFCalendar
{
    public class CalendarViewTree : TreeView 
    {
        /// <summary>
        /// Win32 scroll-bar calls used by ScrollPosition. The handle is passed as an int here and
        /// as an IntPtr to SetScrollPos.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetScrollPos(int hWnd, int nBar);
        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        #region User Node Selective State
        /// <summary>
        /// Per-node flags that SaveState stores. A node that is both checked and expanded is stored
        /// as Checked | Open, which is 3.
        /// </summary>
        [Flags]
        public enum UserNodeState { None = 0x000, Checked = 0x001, Open = 0x002 }
        /// <summary>
        /// Callback applied to each node by recurseNodes.
        /// </summary>
        public delegate void NodeAction(TreeNode node);
        #endregion User Node Selective State
        /// <summary>
        /// Win32 scroll-bar selectors for the horizontal and vertical bars, passed to GetScrollPos
        /// and SetScrollPos.
        /// </summary>
        protected const int SB_HORZ = 0x0;
		protected const int SB_VERT = 0x1;

		public CalendarViewTree()
		{
            // UserPaint makes the tree draw itself through OnPaint and OnDrawNode, with double
            // buffering to limit flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            
            // Must run before the ImageList assignment below, because it creates imageList1.
            InitializeComponent();
			// The paint code computes row positions as index times ItemHeight, so rows are 16
			// pixels apart.
			ItemHeight = 16;
            AfterCheck += new TreeViewEventHandler(NodeCheckChanged);
            NodeMouseClick += new TreeNodeMouseClickEventHandler(NodeClicked);
            NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(NodeDoubleClicked);
            // The node-level menus are built here once and then shared: every node of one level
            // points at the same menu instance.
            initTreeMenu();
            initViewNodeMenu();
            initMapNodeMenu();
            initPropertyMenu();
            initValueMenu();
            ImageList = imageList1;
            
		}

        public VaultCalendar VaultCalendar
        { 
            get { return _vc; }
            set 
            { 
                // Old nodes are dropped before the new calendar is set, so no node is left from
                // the previous calendar. Its views are unhooked with their nodes.
                if (_vc != null)
                {
                    _vc.Views.CollectionChanged -= ViewsChanged;
                    foreach (CalendarView v in _vc.Views) removeViewNode(v);
                }
                Nodes.Clear();
                _vc = value;
                if (_vc != null)
                {
                    // The tree was just cleared, so UpdateNodes skips saving and only restores the
                    // state stored with the new calendar. Subscribing after the build means the
                    // initial views are not added a second time by ViewsChanged.
                    UpdateNodes();
                    _vc.Views.CollectionChanged += ViewsChanged;
                }
            } 
        }
        
        /// <summary>
        /// Throws if no calendar is set, since VaultCalendar is dereferenced.
        /// </summary>
        public CyviRelAPI.Vault Vault { get { return VaultCalendar.Vault; } }

        #region node management

        /// <summary>
        /// Rebuilds every root node from the calendar's views, which requires _vc to be set. The
        /// current checked and expanded state is saved first, when there are nodes, and LoadState
        /// then reapplies it by Guid to the new nodes.
        /// </summary>
        public void UpdateNodes()
        {
            if (Nodes.Count > 0) SaveState();
            Nodes.Clear();

            foreach (CalendarView c in _vc.Views)
            {
                Nodes.Add(createViewNode(c));
            }
            Sort();
            LoadState();
        }

        /// <summary>
        /// Collects every node's state keyed by its Tag's Guid. Every Tag must be a
        /// GuidIdentifiable, and two nodes with the same Guid make Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, UserNodeState> getTreeState()
        {
            Dictionary<string, UserNodeState> treeState = new Dictionary<string, UserNodeState>();
            recurseNodes(null, delegate(TreeNode node)
            {
                string key = ((GuidIdentifiable)node.Tag).Guid;
                UserNodeState val = UserNodeState.None;
                if (node.Checked) val |= UserNodeState.Checked;
                if (node.IsExpanded) val |= UserNodeState.Open;
                treeState.Add(key, val);
            });
            return treeState;
        }

        /// <summary>
        /// Only nodes whose Guid has an entry are touched. A stored entry sets Checked either way
        /// but only ever expands a node, never collapses it.
        /// </summary>
        private void setTreeState(Dictionary<string, UserNodeState> treeState)
        {
            recurseNodes(null, delegate(TreeNode node)
            {
                string key = ((GuidIdentifiable)node.Tag).Guid;
                if (treeState.ContainsKey(key))
                {
                    UserNodeState nodeState = treeState[key];
                    node.Checked = (nodeState & UserNodeState.Checked) == UserNodeState.Checked;
                    if ((nodeState & UserNodeState.Open) == UserNodeState.Open) node.Expand();
                }
            });   
        }

        /// <summary>
        /// Stores the state as two parallel arrays. A Dictionary enumerates Keys and Values in the
        /// same order, so index i of both arrays describes the same node.
        /// </summary>
        public void SaveState()
        {
            Dictionary<string, UserNodeState> tempTreeState = getTreeState();
            string[] tempNodeKeys = new string[tempTreeState.Count];
            tempTreeState.Keys.CopyTo(tempNodeKeys, 0);
            UserNodeState[] tempStates = new UserNodeState[tempTreeState.Count];
            tempTreeState.Values.CopyTo(tempStates, 0);
            _vc.SetStateValue("CalendarViewTreeNodes", tempNodeKeys);
            _vc.SetStateValue("CalendarViewTreeStates", tempStates);
        }
        
        /// <summary>
        /// Pairs the two stored arrays back by index and applies them. If reading throws, or the
        /// arrays differ in length, the catch leaves the nodes as they were built. EndUpdate sits
        /// after the catch, so it runs on both paths.
        /// </summary>
        public void LoadState()
        {
            this.BeginUpdate();
            try
            {
                string[] treeNodeKeys = _vc.GetSavedState<string[]>("CalendarViewTreeNodes");
                UserNodeState[] states = _vc.GetSavedState<UserNodeState[]>("CalendarViewTreeStates");
                Dictionary<string, UserNodeState> treeState = new Dictionary<string, UserNodeState>();
                for (int i = 0; i < treeNodeKeys.Length; i++)
                {
                    treeState.Add(treeNodeKeys[i], states[i]);
                }
                setTreeState(treeState);
            }
            catch (Exception) { }
            this.EndUpdate();
        }

        /// <summary>
        /// Pre-order walk. A null node starts at the root collection without calling the callback
        /// for it, so every real node is visited exactly once, before its children.
        /// </summary>
        private void recurseNodes(TreeNode node, NodeAction callback)
        {
            TreeNodeCollection nodes;
            if (node != null) 
            {
                callback(node);
                nodes = node.Nodes;
            }
            else
            {
                nodes = this.Nodes;
            }
            if (nodes != null)
            {
                foreach (TreeNode n in nodes) 
                {
                    recurseNodes(n, callback);
                }
            }
        }
 
        #endregion
        #region context menus
        #region view items
         /// <summary>
         /// Each handler in these regions acts on _nodeMenuTarget, which NodeClicked sets. The cast
         /// matches the type of node the menu is attached to.
         /// </summary>
         private void NewViewMenuItemClick(Object sender, EventArgs e)
        {
            _vc.ShowNewViewDialog();
        }

        private void NewMapMenuItemClick(Object sender, EventArgs e)
        {
            CalendarView v = (CalendarView)_nodeMenuTarget.Tag;
            v.ShowAddClassMapDialog();
        }
        
        private void ImportViewMenuItemClick(Object sender, EventArgs e)
        {
            VaultCalendar.Import();
        }

        #endregion
        #region view menu
        private void EditViewMenuItemClick(Object sender, EventArgs e)
        {
            CalendarView v = (CalendarView)_nodeMenuTarget.Tag;
            // The edit dialog only opens for editable views. NodeClicked also disables the item,
            // but this check holds even if the item is reached anyway.
            if (v.CanEdit) _vc.ShowEditViewDialog(v);
        }

        private void ExportViewMenuItemClick(Object sender, EventArgs e)
        {
            CalendarView v = (CalendarView)_nodeMenuTarget.Tag;

            VaultCalendar.Export(v);
        }

        private void DeleteViewMenuItemClick(Object sender, EventArgs e)
        {
            CalendarView v = (CalendarView)_nodeMenuTarget.Tag;
            if (v.CanEdit) _vc.DeleteView(v);
        }

        #endregion view menu
        #region class map menu
        private void EditMapMenuItemClick(Object sender, EventArgs e)
        {
            ClassMap m = (ClassMap)_nodeMenuTarget.Tag;
            if (m.View.CanEdit) m.View.ShowEditClassMapDialog(m);
        }

        private void ViewItemsMapMenuItemClick(Object sender, EventArgs e)
        {
            ClassMap m = (ClassMap)_nodeMenuTarget.Tag;
            m.ShowItemsInTemporarySearchView();
        }

        private void DeleteMapMenuItemClick(Object sender, EventArgs e)
        {
            ClassMap m = (ClassMap)_nodeMenuTarget.Tag;
            if (m.View.CanEdit) m.View.DeleteMap(m);
        }

        #endregion class map menu
        #region property menu
        private void AddBreakdownMenuItemClick(Object sender, EventArgs e)
        {
            ClassMap m = (ClassMap)_nodeMenuTarget.Tag;

            // The new property is added only when the dialog returns OK. The add raises the
            // collection's Add event, and BreakdownPropertiesChanged then creates its node.
            using (BreakdownPropertyEditor dialog = new BreakdownPropertyEditor(m))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    m.BreakdownProperties.Add(dialog.BreakdownProperty);
                }
            }
        }

        private void EditPropertyMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;

            using (BreakdownPropertyEditor dialog = new BreakdownPropertyEditor(p.ClassMap, p))
            {
                dialog.ShowDialog();
            }
        }

        private void DeletePropertyMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            // Removal waits for OK in the confirmation box. BreakdownPropertiesChanged then
            // removes the node and unhooks its handlers.
            if (MessageBox.Show("Are you sure you want to remove '" + p.Name + "' and it's value settings?", "Remove", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                p.ClassMap.BreakdownProperties.Remove(p);
            }
        }

        private void ApplyStylesMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            p.ApplyStyles = !p.ApplyStyles;
        }

        private void SelectAllMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            p.SelectAll();
        }

        private void SelectNoneMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            p.ClearAll();
        }

        /// <summary>
        /// The collection's Move notification is ignored by BreakdownPropertiesChanged, so the map
        /// node is refreshed here to renumber the "N. name" labels. Sort then reorders siblings by
        /// that text.
        /// </summary>
        private void MoveFirstMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            ObservableCollection<BreakdownProperty> bp = p.ClassMap.BreakdownProperties;
            this.BeginUpdate();
            bp.Move(bp.IndexOf(p), 0);
            updateMapNode(_nodeMenuTarget.Parent);
            Sort();
            this.EndUpdate();
        }

        private void MoveUpMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            ObservableCollection<BreakdownProperty> bp = p.ClassMap.BreakdownProperties;
            int oldIndex = bp.IndexOf(p);
            int newIndex = oldIndex - 1;
            // The first property cannot move up. For example, with three properties, index 2 moves
            // to 1 and index 0 does nothing.
            if (oldIndex > 0)
            {
                this.BeginUpdate();
                bp.Move(oldIndex, newIndex);
                updateMapNode(_nodeMenuTarget.Parent);
                Sort();
                this.EndUpdate();
            }
        }

        private void MoveDownMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            ObservableCollection<BreakdownProperty> bp = p.ClassMap.BreakdownProperties;
            int oldIndex = bp.IndexOf(p);
            int newIndex = oldIndex + 1;
            // The last property cannot move down. With three properties, index 2 has newIndex 3,
            // which is not less than Count, so nothing happens.
            if (newIndex < bp.Count)
            {
                this.BeginUpdate();
                bp.Move(oldIndex, newIndex);
                updateMapNode(_nodeMenuTarget.Parent);
                Sort();
                this.EndUpdate();
            }
        }

        private void MoveLastMenuItemClick(Object sender, EventArgs e)
        {
            this.BeginUpdate();
            BreakdownProperty p = (BreakdownProperty)_nodeMenuTarget.Tag;
            ObservableCollection<BreakdownProperty> bp = p.ClassMap.BreakdownProperties;
            // Moves the property to index Count - 1. Relabelling and sorting follow, as in the
            // other move handlers.
            bp.Move(bp.IndexOf(p), bp.Count - 1);
            updateMapNode(_nodeMenuTarget.Parent);
            Sort();
            this.EndUpdate();
        }

        #endregion
        #region value menu
        private void EditValueMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownValue v = (BreakdownValue)_nodeMenuTarget.Tag;
            ClassMap m = v.BreakdownProperty.ClassMap;

            // Edits the value's style rule against the map's style. The dialog is disposed when it
            // closes.
            using (CalendarItemStyleRuleDialog styleDialog = new CalendarItemStyleRuleDialog(v.StyleRule, m.Style))
                styleDialog.ShowDialog();
        }

        private void SelectThisMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownValue v = (BreakdownValue)_nodeMenuTarget.Tag;
            v.BreakdownProperty.SelectOnly(v);
        }

        private void StaticOptionMenuItemClick(Object sender, EventArgs e)
        {
            BreakdownValue v = (BreakdownValue)_nodeMenuTarget.Tag;
            v.Persist = !v.Persist;
        }
        #endregion class value menu
        #endregion context menus
        #region event handlers

        /// <summary>
        /// Pushes a user's check change into the matching model object's Active. Setting Active may
        /// raise change events whose handlers update nodes and re-sort, so the scroll position is
        /// captured first and restored afterwards to keep the view in place.
        /// </summary>
        public void NodeCheckChanged(object sender, TreeViewEventArgs e)
        {
            this.BeginUpdate();
            Point sp = ScrollPosition;
            if (e.Node.Tag is ClassMap) 
            {
                ClassMap m = (ClassMap)(e.Node.Tag);
                m.Active = e.Node.Checked;
            } 
            else if (e.Node.Tag is CalendarView) 
            {
                CalendarView v = (CalendarView)(e.Node.Tag);
                v.Active = e.Node.Checked;
            } 
            else if (e.Node.Tag is BreakdownProperty) 
            {
                BreakdownProperty p = (BreakdownProperty)(e.Node.Tag);
                p.Active = e.Node.Checked;
            } 
            else if (e.Node.Tag is BreakdownValue) 
            {
                BreakdownValue v = (BreakdownValue)(e.Node.Tag);
                v.Active = e.Node.Checked;
            }
            ScrollPosition = sp;
            this.EndUpdate();
        }

        /// <summary>
        /// NodeMouseClick fires for any mouse button, so this records the target before a node's
        /// context menu runs its handler. The exact-type checks mean a subclass of a model type
        /// matches no branch.
        /// </summary>
        public void NodeClicked(Object sender, TreeNodeMouseClickEventArgs e)
        {
            _nodeMenuTarget = e.Node;
            CalendarView calendarView = null;
            ContextMenuStrip menu = null;
            if (e.Node.Tag.GetType() == typeof(CalendarView))
            {
                calendarView = (CalendarView)e.Node.Tag;
                menu = _nodeViewMenu;
            }
            else if (e.Node.Tag.GetType() == typeof(ClassMap))
            {
                calendarView = ((ClassMap)e.Node.Tag).View;
                menu = _nodeMapMenu;
            }
            else if (e.Node.Tag.GetType() == typeof(BreakdownProperty))
            {
                BreakdownProperty p = (BreakdownProperty)e.Node.Tag;
                calendarView = p.ClassMap.View;
                menu = _nodePropertyMenu;
                ((ToolStripMenuItem)menu.Items["ApplyStyle"]).Checked = p.ApplyStyles;
            }
            else if (e.Node.Tag.GetType() == typeof(BreakdownValue))
            {
                BreakdownValue v = (BreakdownValue)e.Node.Tag;
                calendarView = v.BreakdownProperty.ClassMap.View;
                menu = _nodeValueMenu;
                ((ToolStripMenuItem)menu.Items["StaticOption"]).Checked = v.Persist;
                ((ToolStripMenuItem)menu.Items["EditOptionStyle"]).Enabled = v.BreakdownProperty.ApplyStyles && calendarView.CanEdit;
            }
            if (calendarView != null && menu != null)
            {
                foreach (ToolStripItem item in menu.Items)
                {
                    // Every item whose text is not one of these exceptions follows CanEdit. For
                    // example, on the property menu "Select All", "Clear Selected" and "Apply
                    // Styles" stay enabled while "Edit...", "Order" and "Delete" do not. The
                    // exceptions go by item text, so renaming a menu item changes its enabling.
                    // Items contain "Style" keep the Enabled value set above.
                    if (item.Text != "Export..." && item.Text != "Explore Items..." && !item.Text.Contains("Style") && !item.Text.Contains("Select"))
                    {
                        item.Enabled = calendarView.CanEdit;
                    }
                }
            }
        }

        public void NodeDoubleClicked(Object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag.GetType() == typeof(CalendarView))
            {
            }
            else if (e.Node.Tag.GetType() == typeof(ClassMap))
            {
            }
        }

        /// <summary>
        /// Removals run before additions, so a Replace change swaps the old node for the new one.
        /// Reset clears all root nodes.
        /// </summary>
        public void ViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BeginUpdate();
            if (e.OldItems != null)
            {
                foreach (object item in e.OldItems)
                {
                    removeViewNode((CalendarView)item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    Nodes.Add(createViewNode((CalendarView)item));
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset) 
            {
                Nodes.Clear();
            }
            Sort();
            this.EndUpdate();
        }

        /// <summary>
        /// The sender must be a CalendarView that already has a root node.
        /// </summary>
        public void ViewChanged(object sender, PropertyChangedEventArgs e)
        {
            this.BeginUpdate();
            TreeNode node = getViewNode((CalendarView)sender);
            updateViewNode(node);
            Sort();
            this.EndUpdate();
        }

        /// <summary>
        /// Only Add and Remove actions change nodes. New maps are added under their view's node
        /// without the AvailableForUser filter that createViewNode applies.
        /// </summary>
        public void MapsChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BeginUpdate();
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (ClassMap item in e.OldItems)
                {
                    removeMapNode(item);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (ClassMap item in e.NewItems)
                {
                    TreeNode viewNode = getViewNode(item.View);
                    viewNode.Nodes.Add(createMapNode(item));
                }
            }
            Sort();
            this.EndUpdate();
        }

        public void MapChanged(Object sender, PropertyChangedEventArgs e)
        {
            this.BeginUpdate();
            TreeNode node = getMapNode((ClassMap)sender);
            updateMapNode(node);
            Sort();
            this.EndUpdate();
        }

        /// <summary>
        /// A map that finishes loading refreshes its label, with "!" appended on a load error, and
        /// its object-type icon.
        /// </summary>
        public void MapLoaded(Object sender, EventArgs e)
        {
            this.BeginUpdate();
            TreeNode node = getMapNode((ClassMap)sender);
            updateMapNode(node);
            Sort();
            this.EndUpdate();
        }

        /// <summary>
        /// Move actions are not handled here, which is why the move menu handlers refresh the map
        /// node themselves.
        /// </summary>
        public void BreakdownPropertiesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BeginUpdate();
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (BreakdownProperty item in e.OldItems)
                {
                    removeBreakdownPropertyNode(item);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (BreakdownProperty item in e.NewItems)
                {
                    TreeNode parent = getMapNode(item.ClassMap);
                    parent.Nodes.Add(createBreakdownPropertyNode(item));
                }
            }
            Sort();
            this.EndUpdate();
        }

        public void BreakdownPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.BeginUpdate();
            TreeNode node = getBreakdownPropertyNode((BreakdownProperty)sender);
            updateBreakdownPropertyNode(node);
            Sort();
            this.EndUpdate();
        }

        /// <summary>
        /// Value nodes are added under the property node found through the value's map and view, so
        /// that whole chain must already be in the tree.
        /// </summary>
        public void BreakdownValuesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BeginUpdate();
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (BreakdownValue item in e.OldItems)
                {
                    removeBreakdownValueNode(item);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (BreakdownValue item in e.NewItems)
                {
                    TreeNode parent = getBreakdownPropertyNode(item.BreakdownProperty);
                    parent.Nodes.Add(createBreakdownValueNode(item));
                }
            }
            Sort();
            this.EndUpdate();
        }

        public void BreakdownValueChanged(object sender, PropertyChangedEventArgs e)
        {
            this.BeginUpdate();
            TreeNode node = getBreakdownValueNode((BreakdownValue)sender);
            updateBreakdownValueNode(node);
            Sort();
            this.EndUpdate();
        }
        #endregion event handlers
        #region Nodes Methods
        #region calendar view node

        /// <summary>
        /// Subscribes to the view's map collection and properties so later changes reach
        /// MapsChanged and ViewChanged. Only maps with AvailableForUser get child nodes here.
        /// </summary>
        private TreeNode createViewNode(CalendarView v)
        {
            TreeNode node = new TreeNode();
            node.Tag = v;
            node.ContextMenuStrip = _nodeViewMenu;
            updateViewNode(node);
            v.ClassMaps.CollectionChanged += MapsChanged;
            v.PropertyChanged += ViewChanged;
            foreach (ClassMap m in v.ClassMaps)
            {
                if (m.AvailableForUser) node.Nodes.Add(createMapNode(m));
            }
            return node;
        }

        private void updateViewNode( TreeNode node)
        {
            CalendarView v = (CalendarView)node.Tag;
            // Setting Checked raises AfterCheck and so NodeCheckChanged. The inequality guard
            // avoids writing Active back when nothing changed. The update methods below use the
            // same guard.
            if (node.Checked != v.Active) node.Checked = v.Active;
            node.Text = v.Name;
            // Common views use the "view" icon and the others use "personal_view", under all three
            // image keys.
            string iconKey = v.Common ? "view" : "personal_view";
            node.ImageKey = iconKey;
            node.SelectedImageKey = iconKey;
            node.StateImageKey = iconKey;
        }

        /// <summary>
        /// Map nodes are removed first, while the view node is still in the tree, because
        /// removeMapNode finds them through getViewNode. Returning right after Nodes.Remove avoids
        /// continuing the foreach over the collection just changed. Returns false when the view has
        /// no node.
        /// </summary>
        private bool removeViewNode(CalendarView g)
        {
            foreach (TreeNode node in Nodes)
            {
                if ((CalendarView)node.Tag == g)
                {
                    foreach (ClassMap m in g.ClassMaps) removeMapNode(m);
                    Nodes.Remove(node);
                    g.ClassMaps.CollectionChanged -= MapsChanged;
                    g.PropertyChanged -= ViewChanged;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches only root nodes, comparing Tags with ==. Returns null when there is no match.
        /// </summary>
        private TreeNode getViewNode(CalendarView v)
        {
            foreach (TreeNode node in Nodes)
            {
                if ((CalendarView)node.Tag == v)
                {
                    return node;
                }
            }
            return null;
        }
        #endregion calendar view node
        #region class map node

        /// <summary>
        /// Map nodes get a regular-weight font, and updateMapNode does not change it. The handlers
        /// are hooked before the first update so later changes refresh the node.
        /// </summary>
        private TreeNode createMapNode(ClassMap m) 
        {
            TreeNode node = new TreeNode();
            node.Tag = m;
            node.ContextMenuStrip = _nodeMapMenu;
            node.NodeFont = new Font(this.Font, FontStyle.Regular);
            m.PropertyChanged += MapChanged;
            m.BreakdownProperties.CollectionChanged += BreakdownPropertiesChanged;
            m.Loaded += MapLoaded;
            updateMapNode(node);
            foreach (BreakdownProperty p in m.BreakdownProperties)
            {
                // Only properties with AvailableForUser get nodes, and each one builds its value
                // nodes in turn.
                if (p.AvailableForUser) node.Nodes.Add(createBreakdownPropertyNode(p));
            }
            return node;
        }

        private void updateMapNode(TreeNode node)
        {
            ClassMap m = (ClassMap)node.Tag;
            if (node.Checked != m.Active) node.Checked = m.Active;
            node.Text = m.Name;
            // A map that failed to load shows its name followed by "!".
            node.Text += m.LoadError ? "!" : "";
            if (m.ObjType != null)
            {
                // The icon is cached under the object type's singular name, so the first icon seen
                // for that name is reused for every later map of that type. Without an object type
                // the "error" icon is used.
                node.ImageKey = getObjectTypeImageKey(m.ObjType.NameSingular, m.ObjTypeIcon);
            }
            else
            {
                node.ImageKey = "error";
            }
            node.SelectedImageKey = node.ImageKey;
            node.StateImageKey = node.ImageKey;
            // Refreshing a map cascades to its property nodes and their value nodes, which
            // renumbers the property labels after a reorder.
            foreach (TreeNode n in node.Nodes)
            {
                updateBreakdownPropertyNode(n);
            }
        }

        private bool removeMapNode(ClassMap m)
        {
            // The map's view must have a node, since v is dereferenced. Property nodes are removed
            // before the map node leaves the tree, because getBreakdownPropertyNode finds them
            // through getMapNode.
            TreeNode v = getViewNode(m.View);
            foreach (TreeNode node in v.Nodes)
            {
                if ((ClassMap)node.Tag == m)
                {
                    foreach (BreakdownProperty p in m.BreakdownProperties) removeBreakdownPropertyNode(p);
                    v.Nodes.Remove(node);
                    m.PropertyChanged -= MapChanged;
                    m.BreakdownProperties.CollectionChanged -= BreakdownPropertiesChanged;
                    m.Loaded -= MapLoaded;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks only under the map's view node and returns null if the map has no node there.
        /// </summary>
        private TreeNode getMapNode(ClassMap m)
        {
            TreeNode v = getViewNode(m.View);

            foreach (TreeNode node in v.Nodes)
            {
                if ((ClassMap)node.Tag == m)
                {
                    return node;
                }
            }
            return null;
        }
        #endregion
        #region breakdown property node

        /// <summary>
        /// Every value gets a node; unlike maps and properties there is no availability filter.
        /// </summary>
        private TreeNode createBreakdownPropertyNode(BreakdownProperty breakdownProperty)
        {
            TreeNode node = new TreeNode();
            node.Tag = breakdownProperty;
            node.ContextMenuStrip = _nodePropertyMenu;
            breakdownProperty.PropertyChanged += BreakdownPropertyChanged;
            breakdownProperty.Values.CollectionChanged += BreakdownValuesChanged;
            updateBreakdownPropertyNode(node);
            foreach (BreakdownValue value in breakdownProperty.Values)
            {
                node.Nodes.Add(createBreakdownValueNode(value));
            }
            return node;
        }

        private void updateBreakdownPropertyNode(TreeNode node)
        {
            BreakdownProperty p = (BreakdownProperty)node.Tag;
            // Labels show the 1-based position in the map's property list. The property at index 0
            // named "Status" shows as "1. Status". Bold marks a property that applies styles.
            int index = p.ClassMap.BreakdownProperties.IndexOf(p) + 1;
            node.Text = index.ToString() + ". " + p.Name;
            if (node.Checked != p.Active) node.Checked = p.Active;
            setNodeFont(node, p.ApplyStyles);
                
            string iconKey = "filter";
            node.ImageKey = iconKey;
            node.SelectedImageKey = iconKey;
            node.StateImageKey = iconKey;
            foreach (TreeNode n in node.Nodes)
            {
                updateBreakdownValueNode(n);
            }
        }

        /// <summary>
        /// Value nodes are not removed one by one. Their handlers are unhooked here and the nodes
        /// leave the tree with their parent.
        /// </summary>
        private bool removeBreakdownPropertyNode(BreakdownProperty breakdownProperty)
        {
            TreeNode node = getBreakdownPropertyNode(breakdownProperty);
            if (node != null)
            {
                breakdownProperty.PropertyChanged -= BreakdownPropertyChanged;
                breakdownProperty.Values.CollectionChanged -= BreakdownValuesChanged;
                foreach (BreakdownValue value in breakdownProperty.Values) value.PropertyChanged -= BreakdownValueChanged;
                node.Parent.Nodes.Remove(node);
                return true;
            }
            return false;
        }

        private TreeNode getBreakdownPropertyNode(BreakdownProperty breakdownProperty)
        {
            TreeNode mapNode = getMapNode(breakdownProperty.ClassMap);

            foreach (TreeNode node in mapNode.Nodes)
            {
                if ((BreakdownProperty)node.Tag == breakdownProperty)
                {
                    return node;
                }
            }
            return null;
        }
        #endregion
        #region breakdown value node

        private TreeNode createBreakdownValueNode(BreakdownValue breakdownValue)
        {
            TreeNode node = new TreeNode();
            node.Tag = breakdownValue;
            node.ContextMenuStrip = _nodeValueMenu;
            breakdownValue.PropertyChanged += BreakdownValueChanged;
            updateBreakdownValueNode(node);
            return node;
        }

        private void updateBreakdownValueNode(TreeNode node)
        {
            // Returns early on a null node, so a failed lookup in the caller does nothing.
            if(node == null) return;
            BreakdownValue v = (BreakdownValue)node.Tag;
            node.Text = v.Name;
            if (node.Checked != v.Active) node.Checked = v.Active;
            // Bold marks a value whose Persist is set.
            setNodeFont(node, v.Persist);
            ClassMap m = v.BreakdownProperty.ClassMap;
            string nodeImageKey = "property";
            // The key is unique per map, property and value. MapID 3, PropertyID 7 and value ID 12
            // give "3-7-12".
            string valueImageKey = string.Format("{0}-{1}-{2}", m.MapID, v.BreakdownProperty.PropertyID, v.ID);
            // A style icon drawn from the rule takes precedence over the value's own icon. With
            // neither, the shared "property" image is used.
            if (v.BreakdownProperty.ApplyStyles)
            {
                nodeImageKey = valueImageKey;
                GenerateStyleRuleIcon(nodeImageKey, v.StyleRule, m.Style);
            }
            else if(v.Icon != null) 
            {
                nodeImageKey = valueImageKey;
                setImage(nodeImageKey, v.Icon);
            }
            node.ImageKey = nodeImageKey;
            node.SelectedImageKey = nodeImageKey;
            node.StateImageKey = nodeImageKey;
        }

        /// <summary>
        /// Gives the node a new bold or regular copy of the tree's font and disposes the one it
        /// replaces.
        /// </summary>
        private void setNodeFont(TreeNode node, bool bold)
        {
            Font oldFont = node.NodeFont;
            node.NodeFont = new Font(this.Font, bold ? FontStyle.Bold : 0);
            // The new font is assigned before the old one is disposed, so the node never holds a
            // disposed font.
            if (oldFont != null) oldFont.Dispose();
        }

        private bool removeBreakdownValueNode(BreakdownValue breakdownValue)
        {
            TreeNode node = getBreakdownValueNode(breakdownValue);
            if (node != null)
            {
                breakdownValue.PropertyChanged -= BreakdownValueChanged;
                node.Parent.Nodes.Remove(node);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks down from the view through the map and property nodes. Each level above must
        /// exist, or the lookup dereferences null.
        /// </summary>
        private TreeNode getBreakdownValueNode(BreakdownValue breakdownValue)
        {
            TreeNode propertyNode = getBreakdownPropertyNode(breakdownValue.BreakdownProperty);

            foreach (TreeNode node in propertyNode.Nodes)
            {
                if ((BreakdownValue)node.Tag == breakdownValue)
                {
                    return node;
                }
            }
            return null;
        }
        
        #endregion
        #endregion
        #region ContextMenus

        /// <summary>
        /// Menu for the tree itself. Node menus are assigned per node in the create methods and
        /// take over when a node is right-clicked.
        /// </summary>
        private void initTreeMenu()
        {
            _treeMenu = new ContextMenuStrip();
            _treeMenu.RenderMode = ToolStripRenderMode.System;
            this.ContextMenuStrip = _treeMenu;

            ToolStripMenuItem newMenuItem = new ToolStripMenuItem("New Calendar View...");
            newMenuItem.Click += NewViewMenuItemClick;
            _treeMenu.Items.Add(newMenuItem);

            ToolStripMenuItem importMenuItem = new ToolStripMenuItem("Import...");
            importMenuItem.Click += ImportViewMenuItemClick;
           _treeMenu.Items.Add(importMenuItem);
        }

        private void initViewNodeMenu()
        {
            _nodeViewMenu = new ContextMenuStrip();
            _nodeViewMenu.RenderMode = ToolStripRenderMode.System;

            ToolStripMenuItem editMenuItem = new ToolStripMenuItem("Edit...");
            editMenuItem.Click += EditViewMenuItemClick;
            _nodeViewMenu.Items.Add(editMenuItem);

            ToolStripMenuItem addMapMenuItem = new ToolStripMenuItem("Add Class Map...");
            addMapMenuItem.Click += NewMapMenuItemClick;
            _nodeViewMenu.Items.Add(addMapMenuItem);

            _nodeViewMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem exportMenuItem = new ToolStripMenuItem("Export...");
            exportMenuItem.Click += ExportViewMenuItemClick;
            _nodeViewMenu.Items.Add(exportMenuItem);

            _nodeViewMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem deleteMenuItem = new ToolStripMenuItem("Delete");
            deleteMenuItem.Click += DeleteViewMenuItemClick;
            _nodeViewMenu.Items.Add(deleteMenuItem);
        }

        private void initMapNodeMenu()
        {
            _nodeMapMenu = new ContextMenuStrip();
            _nodeMapMenu.RenderMode = ToolStripRenderMode.System;

            ToolStripMenuItem editMenuItem = new ToolStripMenuItem("Edit...");
            editMenuItem.Click += EditMapMenuItemClick;
            _nodeMapMenu.Items.Add(editMenuItem);

            ToolStripMenuItem addFilterMenuItem = new ToolStripMenuItem("Add Dynamic Filter...");
            addFilterMenuItem.Click += AddBreakdownMenuItemClick;
            _nodeMapMenu.Items.Add(addFilterMenuItem);

            _nodeMapMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem exploreItemsMenuItem = new ToolStripMenuItem("Explore Items...");
            exploreItemsMenuItem.Click += ViewItemsMapMenuItemClick;
            _nodeMapMenu.Items.Add(exploreItemsMenuItem);

            _nodeMapMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem deleteMenuItem = new ToolStripMenuItem("Delete");
            deleteMenuItem.Click += DeleteMapMenuItemClick;
            _nodeMapMenu.Items.Add(deleteMenuItem);
        }

        private void initPropertyMenu()
        {
            _nodePropertyMenu = new ContextMenuStrip();
            _nodePropertyMenu.RenderMode = ToolStripRenderMode.System;

            ToolStripMenuItem editMenuItem = new ToolStripMenuItem("Edit...");
            editMenuItem.Click += EditPropertyMenuItemClick;
            _nodePropertyMenu.Items.Add(editMenuItem);

            _nodePropertyMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem selectAllMenuItem = new ToolStripMenuItem("Select All");
            selectAllMenuItem.Click += SelectAllMenuItemClick;
            _nodePropertyMenu.Items.Add(selectAllMenuItem);

            ToolStripMenuItem selectNoneMenuItem = new ToolStripMenuItem("Clear Selected");
            selectNoneMenuItem.Click += SelectNoneMenuItemClick;
            _nodePropertyMenu.Items.Add(selectNoneMenuItem);

            _nodePropertyMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem orderMenuItem = new ToolStripMenuItem("Order");
            // The names set on menu items here are the keys NodeClicked uses to look items up in
            // menu.Items, so the names in the two places must match.
            orderMenuItem.Name = "order";
            
            ToolStripMenuItem moveFirstMenuItem = new ToolStripMenuItem("Move First");
            moveFirstMenuItem.Click += this.MoveFirstMenuItemClick;
            orderMenuItem.DropDownItems.Add(moveFirstMenuItem);
            
            ToolStripMenuItem moveUpMenuItem = new ToolStripMenuItem("Move Up");
            moveUpMenuItem.Click += this.MoveUpMenuItemClick;
            orderMenuItem.DropDownItems.Add(moveUpMenuItem);

            ToolStripMenuItem moveDownMenuItem = new ToolStripMenuItem("Move Down");
            moveDownMenuItem.Click += this.MoveDownMenuItemClick;
            orderMenuItem.DropDownItems.Add(moveDownMenuItem);

            ToolStripMenuItem moveLastMenuItem = new ToolStripMenuItem("Move Last");
            moveLastMenuItem.Click += this.MoveLastMenuItemClick;
            orderMenuItem.DropDownItems.Add(moveLastMenuItem);

            _nodePropertyMenu.Items.Add(orderMenuItem);

            _nodePropertyMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem applyColor = new ToolStripMenuItem("Apply Styles");
            // Looked up by this name in NodeClicked to show the property's ApplyStyles state.
            applyColor.Name = "ApplyStyle";
            applyColor.Click += ApplyStylesMenuItemClick;
            _nodePropertyMenu.Items.Add(applyColor);

            _nodePropertyMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem deleteMenuItem = new ToolStripMenuItem("Delete");
            deleteMenuItem.Click += DeletePropertyMenuItemClick;
            _nodePropertyMenu.Items.Add(deleteMenuItem);
        }

        private void initValueMenu()
        {
            _nodeValueMenu = new ContextMenuStrip();
            _nodeValueMenu.RenderMode = ToolStripRenderMode.System;

            ToolStripMenuItem editMenuItem = new ToolStripMenuItem("Edit Style...");
            // NodeClicked sets this item's Enabled by name. Its text contains "Style", so the
            // general CanEdit loop leaves it alone.
            editMenuItem.Name = "EditOptionStyle";
            editMenuItem.Click += EditValueMenuItemClick;
            _nodeValueMenu.Items.Add(editMenuItem);

            _nodeValueMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem staticMenuItem = new ToolStripMenuItem("Static Option");
            // Its check mark mirrors the value's Persist, and it follows CanEdit.
            staticMenuItem.Name = "StaticOption";
            staticMenuItem.Click += StaticOptionMenuItemClick;
            _nodeValueMenu.Items.Add(staticMenuItem);

            _nodeValueMenu.Items.Add(new ToolStripSeparator());

            // Its text contains "Select", so it stays enabled even for views that cannot be
            // edited.
            ToolStripMenuItem setOnlyMenuItem = new ToolStripMenuItem("Select Only This");
            setOnlyMenuItem.Click += SelectThisMenuItemClick;
            _nodeValueMenu.Items.Add(setOnlyMenuItem);
        }

        #endregion ContextMenus
        #region Image and drawing methods

        /// <summary>
        /// Adds the icon only the first time a key is seen and otherwise returns the cached key
        /// unchanged.
        /// </summary>
        private string getObjectTypeImageKey(string objType, Image icon)
        {
            string iconKey = objType;
            if (!ImageList.Images.ContainsKey(iconKey))
            {
                ImageList.Images.Add(iconKey, icon);
            }
            return iconKey;
        }

        /// <summary>
        /// Draws a small rounded swatch for a style rule. The top of the gradient always uses the
        /// default style's top fill. The bottom fill and the border come from the rule when it
        /// applies fill or border, and from the default style otherwise.
        /// </summary>
        private void GenerateStyleRuleIcon(string key, CalendarItemStyleRule styleRule, CalendarItemStyle defaultStyle)
        {
            int width = imageList1.ImageSize.Width;
            int height = imageList1.ImageSize.Height;
            int offset = 1;
            int radius = 4;
            Color fillColorBottom = styleRule.ApplyFill ? styleRule.Style.FillColorBottom : defaultStyle.FillColorBottom;
            Color bordercolor = styleRule.ApplyBorder ? styleRule.Style.BorderColor : defaultStyle.BorderColor;
            Bitmap buffer = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(buffer);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Insets the shape by the offset on each side. For a 16x16 list that gives a 14x14
            // rectangle at (1,1), rounded with radius 4.
            Rectangle rect = new Rectangle(offset, offset, width - (offset*2), height - (offset*2));
            System.Drawing.Drawing2D.GraphicsPath path = CalendarRenderer.RoundRectangle(rect, radius);
            // A 90-degree angle runs the gradient vertically, from the top color down to the
            // bottom color.
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, defaultStyle.FillColorTop, fillColorBottom, 90.0F))
            {
                g.FillPath(brush, path);
            }
            using (Pen p = new Pen(bordercolor, 1.5f))
            {
                g.DrawPath(p, path);
            }
            g.Flush();
            g.Dispose();
            path.Dispose();

            // The bitmap is not disposed here because it is handed to the image list.
            setImage(key, buffer);
        }

        /// <summary>
        /// Replaces the image in place when the key exists, so a regenerated style icon overwrites
        /// the previous one, and adds it otherwise.
        /// </summary>
        private void setImage(string key, Image img)
        {
            if (imageList1.Images.ContainsKey(key))
            {
                int index = imageList1.Images.IndexOfKey(key);
                imageList1.Images[index] = img;
            }
            else
            {
                imageList1.Images.Add(key, img);
            }
        }

        #endregion Image and drawing methods
        #region drawing overrides

        /// <summary>
        /// Draws the default tree and then redraws every visible node over it. GetScrollPos reports
        /// the vertical position in rows, so it is multiplied by ItemHeight to get pixels. A
        /// vertical position of 5 with 16-pixel rows gives an offset of 80.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Point savePosition = this.AutoScrollOffset;
            this.AutoScrollOffset = new Point(ScrollPosition.X, ScrollPosition.Y * ItemHeight);
            this.AutoScrollOffset = new Point(ScrollPosition.X, ScrollPosition.Y * ItemHeight);
            DrawNodesRecurse(Nodes, new PaintEventArgs(e.Graphics, e.ClipRectangle), 0);
            // A changed offset means the tree scrolled since the last paint, so it is repainted in
            // full to line the rows up with the new offset.
            if (this.AutoScrollOffset != savePosition)
            {
                this.Refresh();
            }			
        }

        /// <summary>
        /// Lays out each row left to right: the expand glyph at the node's x, the check box 18
        /// pixels in, the node icon at 34, and the text at 54. The glyph is only drawn for nodes
        /// that have children.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = false;
            base.OnDrawNode(e);
            Rectangle rect = e.Bounds;
            if (e.Node.Nodes.Count > 0)
            {
                string iconKey = e.Node.IsExpanded ? "expand" : "collapse";
                e.Graphics.DrawImage(imageList1.Images[iconKey], rect.Location);
            }
            rect.X += 18;
            string key = "empty";
            // A checked node is drawn as "disabled" when any ancestor is unchecked. A checked
            // value under an unchecked property therefore shows as disabled, and an unchecked node
            // always shows "empty".
            if (e.Node.Checked) 
            {
                key = "checked";
                for (TreeNode p = e.Node.Parent; p != null; p = p.Parent) 
                {
                    if (!p.Checked) 
                    {
                        key = "disabled";
                        break;
                    }
                }
            }

            e.Graphics.DrawImage(imageList1.Images[key], rect.Location);
            rect.X += 16;
            if(e.Node.ImageKey != "") e.Graphics.DrawImage(imageList1.Images[e.Node.ImageKey], rect.Location);
            rect.X += 20; 
            // The selection highlight is painted as one horizontal line per pixel row, from the
            // top of the text to its measured height plus one.
            if (e.Node.IsSelected) 
            {
                SizeF size = e.Graphics.MeasureString(e.Node.Text, e.Node.NodeFont == null ? this.Font : e.Node.NodeFont);
                using (Pen pen = new Pen(SelectColor))
                    for (int i = 0; i <= size.Height+1; i++) e.Graphics.DrawLine(pen, new Point(rect.Left, rect.Top + i), new Point((int)(size.Width + rect.Left + 1.0f), rect.Top + i));
            }
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(e.Node.Text, e.Node.NodeFont == null ? this.Font : e.Node.NodeFont, brush, rect.X, rect.Y);
        }

		/// <summary>
		/// Reads and sets the native scroll-bar positions directly. Setting them also asks Windows
		/// to redraw the bars.
		/// </summary>
		protected Point ScrollPosition 
		{ 
			get { return new Point(GetScrollPos((int)Handle, SB_HORZ), GetScrollPos((int)Handle, SB_VERT)); } 
			set 
			{
				SetScrollPos(Handle, SB_HORZ, value.X, true); 
				SetScrollPos(Handle, SB_VERT, value.Y, true); 
			}
		}

		/// <summary>
		/// Draws the rows depth-first and returns the next free row index, skipping children of
		/// collapsed nodes. A root with two expanded children fills rows 0, 1 and 2, and the next
		/// root lands on row 3. Each level is indented 15 pixels.
		/// </summary>
		protected int DrawNodesRecurse(TreeNodeCollection nodes, PaintEventArgs e, int visibleNodeIndex)
		{ 
			foreach(TreeNode node in nodes)
			{
				Rectangle r = new Rectangle(node.Level * 15 - AutoScrollOffset.X, visibleNodeIndex*ItemHeight - AutoScrollOffset.Y, this.Width, ItemHeight);  
				OnDrawNode(new DrawTreeNodeEventArgs(e.Graphics, node, r, TreeNodeStates.Default));  
				visibleNodeIndex++;
				if (node.IsExpanded) visibleNodeIndex = DrawNodesRecurse(node.Nodes, new PaintEventArgs(e.Graphics, r), visibleNodeIndex); 
			}
			return visibleNodeIndex;
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			// Collapsing or expanding shifts every row below, so the whole control is invalidated
			// for the custom paint.
			this.Invalidate();
			base.OnAfterCollapse(e);				
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			this.Invalidate(); 
			base.OnAfterExpand(e);				
		}

        #endregion drawing overrides
        #region initialisation

        /// <summary>
        /// Loads the built-in icons and names them. The drawing and update code look images up by
        /// these keys, and object-type and style icons are added to the same list at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarViewTree));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "vault");
            this.imageList1.Images.SetKeyName(1, "error");
            this.imageList1.Images.SetKeyName(2, "view");
            this.imageList1.Images.SetKeyName(3, "personal_view");
            this.imageList1.Images.SetKeyName(4, "empty");
            this.imageList1.Images.SetKeyName(5, "disabled");
            this.imageList1.Images.SetKeyName(6, "checked");
            this.imageList1.Images.SetKeyName(7, "collapse");
            this.imageList1.Images.SetKeyName(8, "expand");
            this.imageList1.Images.SetKeyName(9, "properties");
            this.imageList1.Images.SetKeyName(10, "filter");
            this.imageList1.Images.SetKeyName(11, "property");
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        #endregion initialisation

        #region members
        private VaultCalendar _vc = null;
        private ContextMenuStrip _treeMenu;
        private ContextMenuStrip _nodeViewMenu;
        private ContextMenuStrip _nodeMapMenu;
        private ContextMenuStrip _nodePropertyMenu;
        private ContextMenuStrip _nodeValueMenu;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Highlight color behind the selected node's text. The DefaultValue below matches this
        /// initial value.
        /// </summary>
        private Color _selColor = Color.FromArgb(157, 206, 179);
        [DefaultValue(typeof(Color), "157, 206, 179")]
        public Color SelectColor { get { return _selColor; } set { _selColor = value; } }
        /// <summary>
        /// Node last clicked, and the target of every context menu handler. It is set in
        /// NodeClicked.
        /// </summary>
        private TreeNode _nodeMenuTarget = null;
        private bool _loading = false;

        #endregion members
	}
}
