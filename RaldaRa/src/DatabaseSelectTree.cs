/*
 * Wraps a tree control as a picker for the records of one database table, chosen by a numeric
 * DatabaseCode. InitializeDatabase copies the table, key, column and grouping settings from
 * DatabaseSelectSetup onto properties. PaintTree then lays out up to three column headers and
 * fills the tree, either as a flat list or as family nodes with items under them, handing the
 * loading to a table class picked by DatabaseCode. A family's items are loaded only when that
 * family is first expanded. Each selection change or double click first copies the chosen node's
 * data into the SelectedItem properties and only then raises the control's own event, and no
 * painting happens before the Load event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using JalviNor;
using JalviNor.Tables;

namespace RaldaRa
{
    public partial class DatabaseSelectTree : UserControl
    {
        /// <summary>
        /// Backing value for MultiSelect; SetSelected reads it through the property to choose
        /// between single and multi selection handling.
        /// </summary>
        bool multiSelect;
        /// <summary>
        /// Stays false until the Load handler runs, so PaintTree calls made by a host before the
        /// control is loaded do nothing; Load then paints once with whatever settings were set by
        /// then.
        /// </summary>
        bool enablePaintTree;

        public DatabaseSelectTree()
        {
            InitializeComponent();

            UserName = string.Empty;
            DatabaseCode = 0;
            // -1 means no grouping has been chosen yet: PaintTree still lays out the columns but
            // fills nothing, and FillTreeAlpha and FillTreeFamily both return at once.
            GroupType = -1;
            // Created here so SetSelected can always call Clear on it; assigning null through the
            // public setter would make that call fail.
            SelectedItemList = new List<string>();

            AdvTreeSettings.UseSortAlphaComparer = true;
            enablePaintTree = false;
        }


        public event EventHandler SelectionChanged;
        public event EventHandler DoubleClickTree;
        public event EventHandler Delete;

        public string UserName { get; set; }
        public int DatabaseCode { get; set; }
        public string TableName { get; set; }
        public string TableNameLibrary { get; set; }
        public string TableKey1 { get; set; }
        public string TableKey2 { get; set; }
        public string TableColumn1 { get; set; }
        public string TableColumn2 { get; set; }
        public string TableColumn3 { get; set; }
        public int ColumnCount { get; set; }
        public string Column1Name { get; set; }
        public string Column2Name { get; set; }
        public string Column3Name { get; set; }


        /// <summary>
        /// Setting this also resets the tree's MultiSelectRule to AnyNode, so a host that wants
        /// another rule must set MultiSelectRule after MultiSelect (and after InitializeDatabase,
        /// which sets MultiSelect too).
        /// </summary>
        public bool MultiSelect
        {
            get { return multiSelect; }
            set
            {
                multiSelect = value;
                advTree1.MultiSelect = value;
                advTree1.MultiSelectRule = eMultiSelectRule.AnyNode;
            }
        }
        /// <summary>
        /// Besides 0 and 1, -1 is the constructor default and stops filling; any other value is
        /// handled like 1 by PaintTree, AddNewNode and SetSelected, since they only test for 0.
        /// </summary>
        public int GroupType { get; set; }  //0-Family then Sub.    1-Sub, Only

        /// <summary>
        /// 0 makes the generic loader read TableName and any other value makes it read
        /// TableNameLibrary; the specific table classes receive the value as given.
        /// </summary>
        public int SourceType { get; set; }

        //used in tables with multiple columns some with the same Value.
        public string TableValue1
        {
            get;
            set;
        }
        public string SearchText { get; set; }
        public bool ShowNotSpecified { get; set; }

        /// <summary>
        /// Holds the node Name in single-select mode but the node Text in multi-select mode, and
        /// there only when exactly one node is selected; otherwise it stays empty.
        /// </summary>
        public string SelectedItem { get; set; }
        public string SelectedItem_Column2 { get; private set; }
        public string SelectedItem_Column3 { get; private set; }
        public string SelectedItem_Family { get; private set; }

        /// <summary>
        /// Set on every selection refresh in both modes, so in multi-select mode it is the tree's
        /// single SelectedNode rather than the whole selected set.
        /// </summary>
        public Node SelectedItem_Node { get; private set; }
        /// <summary>
        /// Rebuilt by SetSelected on each selection change; it holds node names in single-select
        /// mode and node texts in multi-select mode.
        /// </summary>
        public List<string> SelectedItemList { get; set; }


        public List<string> TableList { get; set; }
        public int MethodType { get; set; }
        public int PartType { get; set; }
        public int FeatureType { get; set; }

        public Node SelectedNode
        {
            get
            {
                return advTree1.SelectedNode;
            }
        }

        public NodeCollection SelectedNodes
        {
            get
            {
                return advTree1.SelectedNodes;
            }
        }

        public NodeCollection Nodes
        {
            get
            {
                return advTree1.Nodes;
            }
        }

        public eMultiSelectRule MultiSelectRule
        {
            get
            {
                return advTree1.MultiSelectRule;
            }
            set
            {
                advTree1.MultiSelectRule = value;
            }
        }
        /// <summary>
        /// Loads the setup for one database code, copies it onto this control and clears the
        /// single-item selection values. SelectedItemList and the existing nodes are left as they
        /// are and nothing is repainted, so the host calls PaintTree afterwards, which only acts
        /// once the control has loaded.
        /// </summary>
        public void InitializeDatabase(int setDatabaseCode, string setUserName)
        {
            DatabaseSelectSetup dbss = new DatabaseSelectSetup();
            dbss.SetupDatabase(setDatabaseCode, setUserName);
            DatabaseCode = setDatabaseCode;
            UserName = setUserName;
            TableName = dbss.TableName;
            TableNameLibrary = dbss.TableNameLibrary;
            TableKey1 = dbss.TableKey1;
            TableKey2 = dbss.TableKey2;
            TableColumn1 = dbss.TableColumn1;
            TableColumn2 = dbss.TableColumn2;
            TableColumn3 = dbss.TableColumn3;
            ColumnCount = dbss.ColumnCount;
            Column1Name = dbss.Column1Name;
            Column2Name = dbss.Column2Name;
            Column3Name = dbss.Column3Name;
            // Goes through the property, so this also resets the tree's MultiSelectRule to
            // AnyNode.
            MultiSelect = dbss.MultiSelect;
            GroupType = dbss.GroupType;
            SourceType = dbss.SourceType;
            SelectedItem = string.Empty;
            SelectedItem_Column2 = string.Empty;
            SelectedItem_Column3 = string.Empty;
            SelectedItem_Family = string.Empty;
            SelectedItem_Node = null;

            // When the setup hides the group dropdown, the grouping taken from setup is overridden
            // with the flat alphabetical layout.
            if (!dbss.ShowGroupDropdown)
            {
                GroupType = 1;
            }


        }

        /// <summary>
        /// Rebuilds the tree from the current settings, so InitializeDatabase or the table
        /// properties must be set first; before Load has enabled painting it returns without
        /// touching the tree.
        /// </summary>
        public void PaintTree()
        {
            if (!enablePaintTree)
                return;
            // Headers are updated even when GroupType is -1 and nothing gets filled.
            DisplayColumns();
            if (GroupType == -1)
            {
                return;
            }
            if (GroupType == 0)
            {
                FillTreeFamily();
            }
            else
            {
                FillTreeAlpha();
            }
            return;

        }
        /// <summary>
        /// Adds one item to the tree, keeps each level sorted and selects the item. In family mode
        /// an empty or null family name is filed under NotSpecified, and a family that cannot be
        /// found is created at the top level.
        /// </summary>
        public void AddNewNode(string setFamily, string setItem, string setColumn2 = "", string setColumn3 = "")
        {
            Node node = new Node();
            bool addItem = true;
            if (GroupType == 0)
            {
                if (string.IsNullOrEmpty(setFamily))
                {
                    setFamily = "NotSpecified";
                }
                node = FindFamily(setFamily);

                if (node == null)
                {
                    node = new Node();
                    {
                        node.Name = setFamily;
                        node.Text = setFamily;
                        advTree1.Nodes.Add(node);
                        advTree1.Nodes.Sort();
                    }
                }

                // The item node is created only when the family already has children; for a new or
                // empty family only the family node is added and expanded before the item is
                // searched for.
                addItem = false;
                if (node.Nodes.Count > 0)
                    addItem = true;

                node.Expand();
            }

            #region Add Code
            if (addItem)
            {
                Node nodex = new Node();
                {
                    nodex.Name = setItem;
                    nodex.Text = setItem;
                    nodex.ExpandVisibility = eNodeExpandVisibility.Hidden;

                    // The node text is the first cell, so ColumnCount 3 gives three cells, for
                    // example setItem, setColumn2 and setColumn3; SetSelected reads them back as
                    // Cells[1] and Cells[2].
                    if (ColumnCount >= 2)
                        nodex.Cells.Add(new Cell(setColumn2));

                    if (ColumnCount >= 3)
                        nodex.Cells.Add(new Cell(setColumn3));

                    if (GroupType != 0) //No Family
                    {
                        advTree1.Nodes.Add(nodex);
                        advTree1.Nodes.Sort();
                    }
                    else
                    {
                        node.Nodes.Add(nodex);
                        node.Nodes.Sort();
                    }
                }
            }

            #endregion

            // In family mode the item is looked up by text inside its family, otherwise by node
            // name across the whole tree; if nothing matches, the previous selection stays.
            if (GroupType == 0)
            {
                Node findNode = advTree1.FindNodeByText(setItem, node, true);
                if (findNode != null)
                {
                    advTree1.SelectedNode = findNode;
                }
            }
            else
            {
                Node[] nodes = advTree1.Nodes.Find(setItem, true);
                if (nodes.Length > 0)
                {
                    advTree1.SelectedNode = nodes[0];
                }
            }


        }

        /// <summary>
        /// Removes the currently selected node rather than a node looked up by name: setItem is
        /// only checked for being empty and setFamily is not read. A node must be selected, and in
        /// family mode it must have a parent.
        /// </summary>
        public void RemoveNode(string setFamily, string setItem)
        {
            #region Code
            if (string.IsNullOrEmpty(setItem))
            {
                return;
            }
            Node node = advTree1.SelectedNode;
            if (GroupType == 0)
            {
                Node parentNode = node.Parent;
                // Removing the last item of a family takes the family node with it, so no empty
                // family is left behind.
                if (parentNode.Nodes.Count == 1)
                {
                    parentNode.Remove();
                    return;
                }
            }
            node.Remove();

            #endregion
        }

        /// <summary>
        /// Matches on cell text across the tree and returns the first node whose cell text equals
        /// setFamily, or null when none does.
        /// </summary>
        private Node FindFamily(string setFamily)
        {
            return advTree1.FindNodeByCellText(setFamily, true);
        }

        /// <summary>
        /// Applies the stored style, then enables painting and does the first fill, so any settings
        /// a host made before the control was shown take effect here.
        /// </summary>
        private void DatabasSelectTree_Load(object sender, EventArgs e)
        {
            #region Code
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
            enablePaintTree = true;
            PaintTree();
            #endregion
        }

        /// <summary>
        /// Sizes the headers by share of width: one column takes 100, two take 50 and 50, three
        /// take 50, 25 and 25, with the last visible column stretched to fill. A ColumnCount of 0
        /// hides the header row instead.
        /// </summary>
        private void DisplayColumns()
        {
            if (ColumnCount == 0)
            {
                advTree1.ColumnsVisible = false;
                return;
            }

            tableHeader1.Name = Column1Name;
            tableHeader1.Text = Column1Name;
            if (ColumnCount > 1)
            {
                tableHeader2.Name = Column2Name;
                tableHeader2.Text = Column2Name;
            }
            if (ColumnCount > 2)
            {
                tableHeader3.Name = Column3Name;
                tableHeader3.Text = Column3Name;
            }

            // A ColumnCount above 3 names all three headers but matches none of these branches, so
            // widths and visibility keep their earlier values.
            if (ColumnCount == 1)
            {
                tableHeader1.Width.Relative = 100;
                tableHeader1.StretchToFill = true;
                tableHeader2.Visible = false;
                tableHeader3.Visible = false;
            }
            else if (ColumnCount == 2)
            {
                tableHeader1.Width.Relative = 50;
                tableHeader2.Width.Relative = 50;
                tableHeader2.StretchToFill = true;
                tableHeader2.Visible = true;
                tableHeader3.Visible = false;
            }
            else if (ColumnCount == 3)
            {
                tableHeader1.Width.Relative = 50;
                tableHeader2.Width.Relative = 25;
                tableHeader3.Width.Relative = 25;
                tableHeader3.StretchToFill = true;
                tableHeader2.Visible = true;
                tableHeader3.Visible = true;
            }

            advTree1.ColumnsVisible = true;

        }

        /// <summary>
        /// Fills a flat list for the current table. Codes 46 and 55 use their own table classes,
        /// the second with the method, part and feature filters copied in; every other code goes
        /// through the generic Table loader with the key and column names from setup. This method
        /// does not clear the tree before loading.
        /// </summary>
        private void FillTreeAlpha()
        {
            #region Code
            if (DatabaseCode <= 0 || GroupType == -1)
            {
                return;
            }

            if (DatabaseCode == 46)  //WorkCenter Process
            {
                TableWorkCenterProcess t46 = new TableWorkCenterProcess();
                t46.FillTreeAlpha(advTree1, TableValue1, SearchText);
            }
            else if (DatabaseCode == 55)  //Template Map
            {
                TableTemplateMap tm55 = new TableTemplateMap();
                tm55.MethodType = MethodType;
                tm55.PartType = PartType;
                tm55.FeatureType = FeatureType;
                tm55.FillTreeAlpha(advTree1, TableValue1, SearchText);
            }
            else
            {
                Table tt = new Table();
                if (SourceType == 0)
                {
                    tt.FillTreeAlpha(advTree1, TableName, TableKey1, TableKey2, TableColumn1, TableColumn2, TableColumn3,
                        TableValue1, SearchText, ShowNotSpecified);
                }
                else
                {
                    tt.FillTreeAlpha(advTree1, TableNameLibrary, TableKey1, TableKey2, TableColumn1, TableColumn2, TableColumn3,
                           TableValue1, SearchText, ShowNotSpecified);
                }
            }

            // Selects the first node so that a choice exists as soon as the list is shown.
            if (advTree1.Nodes.Count > 0)
            {
                advTree1.SelectedIndex = 0;
            }

            return;

            #endregion
        }

        /// <summary>
        /// Clears the tree and loads only the family nodes for the table chosen by DatabaseCode;
        /// the items under each family are added later by advTree1_BeforeExpand when that family is
        /// opened.
        /// </summary>
        private void FillTreeFamily()
        {
            #region Code
            if (DatabaseCode <= 0 || GroupType == -1)
            {
                return;
            }
            // Leaves room for the expand buttons that family nodes show.
            advTree1.ExpandWidth = 24;
            advTree1.Nodes.Clear();
            switch (DatabaseCode)
            {
                case 22:
                    {
                        TableCostModel ds22 = new TableCostModel();
                        ds22.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 15:
                    {
                        TableFixture ds15 = new TableFixture();
                        ds15.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 16:
                    {
                        // Code 16 uses the same fixture table class as code 15, switched over by
                        // SetIsGage.
                        TableFixture ds15 = new TableFixture();
                        ds15.SetIsGage(true);
                        ds15.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 17:
                    {
                        TableGageFrequency ds17 = new TableGageFrequency();
                        ds17.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 8:
                    {
                        TableMaterial ds8 = new TableMaterial();
                        // The material and work center loaders take SearchText before SourceType,
                        // unlike the other table classes.
                        ds8.FillTreeFamily(advTree1, SearchText, SourceType);
                        break;
                    }

                case 18:
                    {
                        TableMaterialHandling ds18 = new TableMaterialHandling();
                        ds18.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 11:
                    {
                        TablePurchased ds11 = new TablePurchased();
                        ds11.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 14:
                    {
                        TableSpeedFeed ds14 = new TableSpeedFeed();
                        ds14.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }

                case 6:
                    {
                        TableStandard ds6 = new TableStandard();
                        ds6.FillTreeFamily(advTree1, SourceType, SearchText);
                        break;
                    }
                case 5:
                    {
                        TableWorkCenter ds5 = new TableWorkCenter();
                        ds5.FillTreeFamily(advTree1, SearchText, SourceType);
                        break;
                    }
                case 46:  //process
                    {
                        TableWorkCenterProcess ds46 = new TableWorkCenterProcess();
                        ds46.FillTreeFamily(advTree1, SourceType, TableValue1, SearchText);
                        break;
                    }
                case 47:  //standards
                    {
                        TableWorkCenterStandard ds47 = new TableWorkCenterStandard();
                        ds47.FillTreeFamily(advTree1, SourceType, TableValue1, SearchText);
                        break;
                    }
                case 55:  //templates
                    {
                        TableTemplateMap ds55 = new TableTemplateMap();
                        ds55.MethodType = MethodType;
                        ds55.PartType = PartType;
                        ds55.FeatureType = FeatureType;
                        ds55.FillTreeFamily(advTree1, SourceType, TableValue1, SearchText);
                        break;
                    }

                // These codes leave the tree cleared and empty, then reach the first-node
                // selection below, which finds no nodes to select.
                case 25:
                case 26:
                case 45:
                    break;

                // These codes and any unlisted code return with the tree cleared and nothing
                // selected.
                case 7:
                case 9:
                case 10:
                case 12:
                case 13:
                case 19:
                case 20:
                case 21:
                case 23:
                case 24:
                    return;

                default:
                    return;
            }
            if (advTree1.Nodes.Count > 0)
            {
                advTree1.SelectedIndex = 0;
            }



            return;

            #endregion
        }



        /// <summary>
        /// Selection values are refreshed before SelectionChanged is raised, so subscribers can
        /// read SelectedItem and the other properties straight away.
        /// </summary>
        private void advTree1_SelectionChanged(object sender, EventArgs e)
        {
            SetSelected();
            SelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Same order as a selection change: the values are refreshed first, so a DoubleClickTree
        /// handler sees the node under the double click.
        /// </summary>
        private void advTree1_DoubleClick(object sender, EventArgs e)
        {
            SetSelected();
            DoubleClickTree?.Invoke(sender, e);
        }
        /// <summary>
        /// Loads a family's items the first time it is expanded; a node that already has children
        /// is left alone, so each family is read from its table once per fill.
        /// </summary>
        private void advTree1_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            #region Code
            Node node = e.Node;
            if (node.Nodes.Count > 0)
            {
                return;
            }
            // Selecting the family first makes it the SelectedNode while its items are loaded.
            advTree1.SelectedNode = node;
            switch (DatabaseCode)
            {
                case 22:
                    {
                        TableCostModel ds22 = new TableCostModel();
                        ds22.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }

                case 15:
                    {
                        TableFixture ds15 = new TableFixture();
                        ds15.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }
                case 16:
                    {
                        TableFixture ds15 = new TableFixture();
                        ds15.SetIsGage(true);
                        ds15.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }
                case 17:
                    {
                        TableGageFrequency ds17 = new TableGageFrequency();
                        ds17.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }

                case 8:
                    {
                        TableMaterial ds8 = new TableMaterial();
                        ds8.FillTreeFamilySub(advTree1, SearchText, node, SourceType);
                        break;
                    }

                case 18:
                    {
                        TableMaterialHandling ds18 = new TableMaterialHandling();
                        ds18.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }
                case 11:
                    {
                        TablePurchased ds11 = new TablePurchased();
                        ds11.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }

                case 14:
                    {
                        TableSpeedFeed ds14 = new TableSpeedFeed();
                        ds14.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }

                case 6:
                    {
                        TableStandard ds6 = new TableStandard();
                        ds6.FillTreeFamilySub(advTree1, SourceType, SearchText, node);
                        break;
                    }

                case 5:
                    {
                        TableWorkCenter ds5 = new TableWorkCenter();
                        ds5.FillTreeFamilySub(advTree1, SearchText, node, SourceType);
                        break;
                    }
                case 46:  //Process
                    {
                        TableWorkCenterProcess ds46 = new TableWorkCenterProcess();
                        ds46.FillTreeFamilySub(advTree1, SourceType, TableValue1, SearchText, node);
                        break;
                    }
                case 47:  //Standards
                    {
                        TableWorkCenterStandard ds47 = new TableWorkCenterStandard();
                        ds47.FillTreeFamilySub(advTree1, SourceType, TableValue1, SearchText, node);
                        break;
                    }
                case 55:  //Template
                    {
                        TableTemplateMap ds55 = new TableTemplateMap();
                        ds55.MethodType = MethodType;
                        ds55.PartType = PartType;
                        ds55.FeatureType = FeatureType;
                        ds55.FillTreeFamilySub(advTree1, SourceType, TableValue1, SearchText, node);
                        break;
                    }

                // These codes and unlisted ones load nothing, so the node opens with no children
                // and will be tried again on its next expansion.
                case 7:
                case 9:
                case 10:
                case 12:
                case 13:
                case 19:
                case 20:
                case 23:
                case 24:
                case 25:
                case 26:
                    return;

                default:
                    break;
            }

            return;
            #endregion
        }


        /// <summary>
        /// Clears every selection property and then rebuilds them from the tree, so no value from
        /// an earlier selection survives.
        /// </summary>
        private void SetSelected()
        {
            #region Code
            SelectedItem = string.Empty;
            SelectedItem_Column2 = string.Empty;
            SelectedItem_Column3 = string.Empty;
            SelectedItem_Family = string.Empty;
            SelectedItem_Node = SelectedNode;
            SelectedItemList.Clear();
            

            // Single-select path: SelectedItem and the list take the node Name and columns 2 and 3
            // come from its extra cells; with nothing selected every value stays empty.
            if (!MultiSelect)
            {
                if (SelectedNode != null)
                {
                    Node node = SelectedNode;
                    SelectedItem = node.Name;

                    if (node.Cells.Count >= 2)
                    {
                        SelectedItem_Column2 = node.Cells[1].Text;
                    }

                    if (node.Cells.Count >= 3)
                    {
                        SelectedItem_Column3 = node.Cells[2].Text;
                    }

                    // A top-level family node selected in family mode has no parent, so
                    // SelectedItem_Family stays empty and SelectedItem is the family name itself.
                    if (GroupType == 0)
                    {
                        if (node.Parent != null)
                          SelectedItem_Family = node.Parent.Text;
                    }

                    SelectedItemList.Add(node.Name);
                }

                return;
            }
            else
            {
                // Multi-select path: the list collects node Text, not Name, and the column and
                // family values stay empty; SelectedItem is filled only when exactly one node is
                // selected, so two selected nodes give a list of two and an empty SelectedItem.
                if (SelectedNodes.Count == 0)
                {
                    return;
                }

                NodeCollection sgRows = SelectedNodes;

                // Shows the wait cursor while the selected nodes are collected.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                foreach (Node row in sgRows)
                {
                    SelectedItemList.Add(row.Text);
                }

                if (SelectedItemList.Count == 1)
                {
                    SelectedItem = SelectedItemList[0];
                }
                return;
            }
            #endregion
        }

        /// <summary>
        /// Raises Delete when the released key's value is 46; the control itself removes nothing,
        /// so a subscriber decides what happens, for example by calling RemoveNode.
        /// </summary>
        private void advTree1_KeyUp(object sender, KeyEventArgs e)
        {
            int value = e.KeyValue;
            if (value == 46)
            {
                Delete?.Invoke(sender, e);
            }
        }
    }
}
