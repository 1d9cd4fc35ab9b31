/*
 * Shows records from a table picked by DatabaseCode in a tree, either as a flat list (A-Z) or with
 * rows grouped under one parent node per family. The caller sets the public properties before
 * showing the form. Load then applies the visibility flags, picks the grouping, sets up columns
 * through SetColumns, clears LoadingForm and fills the tree. After that, the search button and the
 * radio buttons refill it through FillTree, which reruns table.FillSearchResults with the search
 * text. Window state, location and size are saved to application settings on close and restored on
 * load.
 */
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalviNor;
using JalviNor.Tables.User;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class DatabaseSelectV3 : XtraForm
    {
        #region Custom Properties

        /// <summary>
        /// If non-empty at Load, local user data is loaded for this name and the property is
        /// overwritten with the name TableUser holds afterwards.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Becomes the window caption at Load when non-empty; otherwise the designer caption stays.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Read by SetColumns; only codes 5 to 10 configure a table and columns, and any other
        /// value leaves ColumnCount at 0.
        /// </summary>
        public int DatabaseCode { get; set; }

        /// <summary>
        /// These Show flags are copied to panel and control visibility only in Load, so they must
        /// be set before the form is shown.
        /// </summary>
        public bool ShowStockCustom { get; set; }

        public bool ShowDisplayType { get; set; }

        public bool ShowGroupBy { get; set; }

        public bool ShowImportExport { get; set; }

        public bool ShowPlant { get; set; }

        public bool ShowQuickSelect { get; set; }

        public bool ShowSearch { get; set; }

        public bool ShowButtonAdd { get; set; }

        public bool ShowButtonCopy { get; set; }

        public bool ShowButtonRename { get; set; }

        public bool ShowButtonDelete { get; set; }

        public bool ShowButtonPrint { get; set; }

        public bool ShowButtonNote { get; set; }

        public bool ShowButtonEdit { get; set; }

        public bool ShowButtonShowPrices { get; set; }

        public bool QuickSelect { get; set; }

        /// <summary>
        /// Copied to the tree's multi-select option at Load; SelectRow acts only when exactly one
        /// node is selected.
        /// </summary>
        public bool MultiSelect { get; set; }

        public bool NotSpecified { get; set; }

        /// <summary>
        /// When true and the current code has a library table, the fill methods query
        /// TableNameLibrary instead of TableName.
        /// </summary>
        private bool ViewLibrary { get; set; }

        /// <summary>
        /// Set by SetColumns to 0, 2 or 3; it decides how many values each appended node gets, so
        /// it must match the columns actually added.
        /// </summary>
        private short ColumnCount { get; set; }

        private string TableName { get; set; }

        private string TableNameLibrary { get; set; }

        /// <summary>
        /// Field names passed straight to FillSearchResults; unused slots stay empty strings.
        /// </summary>
        private string FieldColumn1 { get; set; }

        private string FieldColumn2 { get; set; }

        private string FieldColumn3 { get; set; }

        private bool UseFamily { get; set; }

        /// <summary>
        /// True from the constructor until Load has set up columns; while set, CheckedChanged
        /// handlers and both fill methods return at once, so setting radios during setup does not
        /// query the table.
        /// </summary>
        private bool LoadingForm { get; set; }

        #endregion Custom Properties

        #region Class Variables

        /// <summary>
        /// Shared by every fill: FillSearchResults stores its rows in mySearchResults, which the
        /// fill methods then walk.
        /// </summary>
        private readonly Table table = new Table();
        private readonly TableCustomer tableCustomer = new TableCustomer();
        private readonly TableWorkCenter tableWorkCenter = new TableWorkCenter();
        private readonly TableUser tableUser = new TableUser();

        #endregion Class Variables

        #region License Variables

        private LicenseKey14 licenseKey14 = new LicenseKey14(string.Empty, true);

        #endregion License Variables

        #region TreeList Variables

        /// <summary>
        /// Reused on every SetColumns call: the tree's columns are cleared and these same objects
        /// are re-added and re-captioned.
        /// </summary>
        private readonly TreeListColumn treeColumn1 = new TreeListColumn();

        private readonly TreeListColumn treeColumn2 = new TreeListColumn();

        private readonly TreeListColumn treeColumn3 = new TreeListColumn();

        #endregion TreeList Variables

        #region Main Form Procedures and Functions

        public DatabaseSelectV3()
        {
            // InitializeComponent wires the CheckedChanged handlers, so LoadingForm must be set
            // before the radio assignments below to keep them from refilling the tree.
            InitializeComponent();

            LoadingForm = true;
            Title = "";
            ShowGroupBy = false;
            QuickSelect = false;
            MultiSelect = false;
            NotSpecified = false;
            radioMaterialStock.Checked = true;
            radioDisplayDatabase.Checked = true;
            radioGroupByFamily.Checked = true;
            checkQuickSelect.Checked = false;
            radioPlantsAll.Checked = false;
            ViewLibrary = false;
        }

        /// <summary>
        /// Setup order matters: visibility and grouping first, then SetColumns, and only then is
        /// LoadingForm cleared and the tree filled, because the fills read ColumnCount, the table
        /// names and the field names that SetColumns sets.
        /// </summary>
        private void DatabaseSelectV3_Load(object sender, EventArgs e)
        {
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);
            WindowsStateLoad();

            // A non-empty name always passes this test; for null or empty, the comparison is false
            // too, so the block is skipped.
            if (!string.IsNullOrEmpty(UserName) || UserName == "StockCustom")
            {
                bool bb = tableUser.GetLocalData(UserName);
                UserName = tableUser.UserName;
            }

            if (!string.IsNullOrEmpty(Title))
            {
                Text = Title;
            }

            panelStockCustom.Visible = ShowStockCustom;
            panelDisplayType.Visible = ShowDisplayType;
            panelGroupBy.Visible = ShowGroupBy;
            panelImportExport.Visible = ShowImportExport;
            panelPlant.Visible = ShowPlant;
            panelSearch.Visible = ShowSearch;
            panelButtonAdd.Visible = ShowButtonAdd;
            panelButtonCopy.Visible = ShowButtonCopy;
            panelButtonRename.Visible = ShowButtonRename;
            panelButtonDelete.Visible = ShowButtonDelete;
            panelButtonPrint.Visible = ShowButtonPrint;
            panelButtonNote.Visible = ShowButtonNote;
            panelButtonEdit.Visible = ShowButtonEdit;
            panelButtonShowPrices.Visible = ShowButtonShowPrices;
            checkQuickSelect.Visible = ShowQuickSelect;

            treeItems.OptionsSelection.MultiSelect = MultiSelect;

            // Without the Group By panel the user cannot switch modes, so the flat A-Z list is
            // forced; with it, grouping by family is the starting mode.
            if (ShowGroupBy)
            {
                radioGroupByFamily.Checked = true;
            }
            else
            {
                radioGroupByA2Z.Checked = true;
            }

            // Load calls the fill methods directly instead of FillTree, so the button enabling in
            // FillTree applies only to later refills.
            SetColumns();
            LoadingForm = false;

            if (radioGroupByA2Z.Checked)
            {
                FillTreeA2Z();
            }
            else
            {
                FillTreeFamily();
            }
        }

        private void DatabaseSelectV3_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowsStateSave();
        }

        #endregion Main Form Procedures and Functions

        #region TreeList Procedures and Functions

        /// <summary>
        /// Resets all table and column settings, then fills them for the current DatabaseCode.
        /// Example: code 6 gives two columns captioned "Name" and "Description" and searches
        /// Material_Name and Description in [Wood_Grain]. Codes 9 and 10 set no library table and
        /// leave UseFamily false.
        /// </summary>
        private void SetColumns()
        {
            ColumnCount = 0;
            TableName = "";
            TableNameLibrary = "";
            FieldColumn1 = "";
            FieldColumn2 = "";
            FieldColumn3 = "";
            UseFamily = false;
            string et = "";
            string x2 = "";
            string x3 = "";

            // Removes the designer's three columns as well; from here on only treeColumn1 to
            // treeColumn3 are used.
            treeItems.Columns.Clear();

            switch (DatabaseCode)
            {
                #region Materials

                case 5:
                    ColumnCount = 3;
                    TableName = "[Material_Options]";
                    TableNameLibrary = "[Material_Options_Library]";
                    FieldColumn1 = "Material_Number";
                    FieldColumn2 = "Material_Name";
                    FieldColumn3 = "Description";
                    UseFamily = true;
                    et = "Number";
                    x2 = "Name";
                    x3 = "Description";

                    break;

                #endregion Materials

                #region Wood Grains

                case 6:
                    ColumnCount = 2;
                    TableName = "[Wood_Grain]";
                    TableNameLibrary = "[Wood_Grain_Library]";
                    FieldColumn1 = "Material_Name";
                    FieldColumn2 = "Description";
                    UseFamily = true;
                    et = "Name";
                    x2 = "Description";
                    x3 = "";

                    break;

                #endregion Wood Grains

                #region Default Wood Grains

                case 7:
                    ColumnCount = 2;
                    TableName = "[Default_Wood_Grain]";
                    TableNameLibrary = "[Default_Wood_Grain_Library]";
                    FieldColumn1 = "Material_Name";
                    FieldColumn2 = "Description";
                    UseFamily = true;
                    et = "Name";
                    x2 = "Description";
                    x3 = "";

                    break;

                #endregion Default Wood Grains

                #region Edge Options

                case 8:
                    ColumnCount = 3;
                    TableName = "[Edge_Options]";
                    TableNameLibrary = "[Edge_Options_Library]";
                    FieldColumn1 = "Material_Number";
                    FieldColumn2 = "Material_Name";
                    FieldColumn3 = "Description";
                    UseFamily = true;
                    et = "Number";
                    x2 = "Name";
                    x3 = "Description";

                    break;

                #endregion Edge Options

                #region Cutting Tools

                case 9:
                    ColumnCount = 2;
                    TableName = "[Item_Master]";
                    FieldColumn1 = "Item_Channel";
                    FieldColumn2 = "Item_Description";
                    et = "Number";
                    x2 = "Name";
                    x3 = "";

                    break;

                #endregion Cutting Tools

                #region Files

                case 10:
                    ColumnCount = 2;
                    TableName = "[Text_Master]";
                    FieldColumn1 = "Channel";
                    FieldColumn2 = "Description";
                    et = "Number";
                    x2 = "Name";
                    x3 = "";

                    break;

                    #endregion Files
            }

            // An unknown code leaves no columns, and the fills then append no item rows.
            if (ColumnCount > 0)
            {
                AddColumns(ColumnCount, et, x2, x3);
            }
        }

        /// <summary>
        /// Cells are filled by position from the arrays given to AppendNode, so the order columns
        /// are added here must match the order Column1, Column2, Column3 are passed. The Name
        /// values are what SelectRow looks columns up by. SetColumns only passes 2 or 3.
        /// </summary>
        private void AddColumns(int setNumberColumns, string setTitleColumn1, string setTitleColumn2, string setTitleColumn3)
        {
            switch (setNumberColumns)
            {
                case 1:
                    treeItems.Columns.AddRange(new TreeListColumn[] { treeColumn1 });
                    break;

                case 2:
                    treeItems.Columns.AddRange(new TreeListColumn[] { treeColumn1, treeColumn2 });
                    break;

                case 3:
                    treeItems.Columns.AddRange(new TreeListColumn[] { treeColumn1, treeColumn2, treeColumn3 });
                    break;
            }

            treeColumn1.Caption = setTitleColumn1;
            treeColumn1.FieldName = "Name";
            treeColumn1.Name = "treeItemNumber";
            treeColumn1.Visible = true;
            treeColumn1.VisibleIndex = 0;

            if (setNumberColumns > 1)
            {
                treeColumn2.Caption = setTitleColumn2;
                treeColumn2.FieldName = "Number";
                treeColumn2.Name = "treeItemName";
                treeColumn2.Visible = true;
                treeColumn2.VisibleIndex = 1;
            }

            if (setNumberColumns > 2)
            {
                treeColumn3.Caption = setTitleColumn3;
                treeColumn3.FieldName = "Description";
                treeColumn3.Name = "treeDescription";
                treeColumn3.Visible = true;
                treeColumn3.VisibleIndex = 2;
            }
        }

        /// <summary>
        /// Refills in the current grouping mode, then enables the row buttons only if the tree has
        /// any top-level node. This runs after the fill, so it overrides whatever
        /// FocusedNodeChanged set while the fill moved focus. Prices is switched only here.
        /// </summary>
        private void FillTree()
        {
            if (radioGroupByA2Z.Checked)
            {
                FillTreeA2Z();
            }
            else
            {
                FillTreeFamily();
            }

            bool findData = (treeItems.Nodes.Count != 0);

            buttonSelect.Enabled = findData;
            buttonCopy.Enabled = findData;
            buttonRename.Enabled = findData;
            buttonDelete.Enabled = findData;
            buttonEdit.Enabled = findData;
            buttonPrices.Enabled = findData;
        }

        private void FillTreeA2Z()
        {
            if (LoadingForm)
            {
                return;
            }

            // Flat mode: hide the root expand lines, since every node is top-level.
            treeItems.OptionsView.ShowRoot = false;
            Cursor.Current = Cursors.WaitCursor;
            treeItems.Nodes.Clear();

            // The library table is used only when library view is on and the current code defines
            // one; otherwise it falls back to the main table. The search box text is passed as the
            // filter.
            table.FillSearchResults(ViewLibrary && !string.IsNullOrEmpty(TableNameLibrary) ? TableNameLibrary : TableName, UseFamily, FieldColumn1, FieldColumn2, FieldColumn3, textSearchBasic.Text);

            // The Begin/EndUnboundLoad pair batches the appends so the tree updates once at the
            // end.
            treeItems.BeginUnboundLoad();
            using (List<Table.SearchResults>.Enumerator items = table.mySearchResults.GetEnumerator())
            {
                while (items.MoveNext())
                {
                    Table.SearchResults item = items.Current;

                    if (ColumnCount == 1)
                    {
                        TreeListNode newNode1 = treeItems.AppendNode(new object[] { item.Column1 }, null);
                    }
                    else if (ColumnCount == 2)
                    {
                        TreeListNode newNode2 = treeItems.AppendNode(new object[] { item.Column1, item.Column2 }, null);
                    }
                    else if (ColumnCount == 3)
                    {
                        TreeListNode newNode3 = treeItems.AppendNode(new object[] { item.Column1, item.Column2, item.Column3 }, null);
                    }
                }
            }
            treeItems.EndUnboundLoad();

            // Focusing and selecting the first row raises FocusedNodeChanged, which sets the row
            // buttons for it.
            if (treeItems.Nodes.Count > 0)
            {
                treeItems.FocusedNode = treeItems.GetNodeByVisibleIndex(0);
                treeItems.SelectNode(treeItems.FocusedNode);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Grouping depends on the order of results: a new parent node is opened each time an
        /// item's family differs from the previous one. Example: families "", "", "Oak", "Oak" give
        /// a "[NONE]" parent with two children and an "Oak" parent with two. A family that shows up
        /// again later after a different one gets a second parent node.
        /// </summary>
        private void FillTreeFamily()
        {
            if (LoadingForm)
            {
                return;
            }

            treeItems.OptionsView.ShowRoot = true;
            bool firstCat = false;
            // Placeholder so that the first item's family differs from it and opens a parent node.
            string currentRoot = "Zxwvutsrqx";
            TreeListNode parentNode = new TreeListNode();

            Cursor.Current = Cursors.WaitCursor;
            treeItems.Nodes.Clear();

            bool find = table.FillSearchResults(ViewLibrary && !string.IsNullOrEmpty(TableNameLibrary) ? TableNameLibrary : TableName, UseFamily, FieldColumn1, FieldColumn2, FieldColumn3, textSearchBasic.Text);

            treeItems.BeginUnboundLoad();

            using (List<Table.SearchResults>.Enumerator items = table.mySearchResults.GetEnumerator())
            {
                while (items.MoveNext())
                {
                    Table.SearchResults item = items.Current;

                    if (item.Family != currentRoot)
                    {
                        // Only the first run of empty families gets the "[NONE]" label;
                        // currentRoot becomes "" so the following empty-family items stay under
                        // it. Once firstCat is set, a later empty family takes the else branch and
                        // gets a parent with a blank label.
                        if (string.IsNullOrEmpty(item.Family) && !firstCat)
                        {
                            firstCat = true;
                            currentRoot = "";
                            // Parent rows carry three values with blanks after the label, whatever
                            // the column count.
                            parentNode = treeItems.AppendNode(new object[] { "[NONE]", "", "" }, null);
                        }
                        else
                        {
                            currentRoot = item.Family;
                            parentNode = treeItems.AppendNode(new object[] { item.Family, "", "" }, null);
                        }
                    }

                    if (ColumnCount == 1)
                    {
                        TreeListNode newNode1 = treeItems.AppendNode(new object[] { item.Column1 }, parentNode);
                    }
                    else if (ColumnCount == 2)
                    {
                        TreeListNode newNode2 = treeItems.AppendNode(new object[] { item.Column1, item.Column2 }, parentNode);
                    }
                    else if (ColumnCount == 3)
                    {
                        TreeListNode newNode3 = treeItems.AppendNode(new object[] { item.Column1, item.Column2, item.Column3 }, parentNode);
                    }
                }
            }

            treeItems.EndUnboundLoad();

            // The tree starts collapsed and focuses the first family node; since that node has
            // children, FocusedNodeChanged disables the row buttons until a leaf is chosen.
            if (treeItems.Nodes.Count > 0)
            {
                treeItems.CollapseAll();
                treeItems.FocusedNode = treeItems.GetNodeByVisibleIndex(0);
                treeItems.SelectNode(treeItems.FocusedNode);
            }

            Cursor.Current = Cursors.Default;
        }

        #endregion TreeList Procedures and Functions

        #region Window Location Procedures and Functions

        private void WindowsStateLoad()
        {
            // A zero width or height in the saved size is treated as no saved state: Upgrade is
            // called and the designer's location and size are kept.
            if (Properties.Settings.Default.DatabaseSelectV3_Size.Width == 0 || Properties.Settings.Default.DatabaseSelectV3_Size.Height == 0)
            {
                Properties.Settings.Default.Upgrade();
            }
            else
            {
                WindowState = Properties.Settings.Default.DatabaseSelectV3_State;

                // A form saved as minimized would otherwise reopen minimized, so it opens normal
                // instead.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }

                Location = Properties.Settings.Default.DatabaseSelectV3_Location;
                Size = Properties.Settings.Default.DatabaseSelectV3_Size;
            }

            WindowsStateIsOnScreen();
        }

        /// <summary>
        /// The whole form rectangle must fit inside the working area of a single screen. A form
        /// spanning two monitors, or placed on a screen that is no longer attached, fails every
        /// check and is moved to 0,0 with the saved size.
        /// </summary>
        public void WindowsStateIsOnScreen()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle formRectangle = new Rectangle(Left, Top, Width, Height);

                if (screen.WorkingArea.Contains(formRectangle))
                {
                    return;
                }
            }

            Location = new Point(0, 0);
            Size = Properties.Settings.Default.DatabaseSelectV3_Size;

            return;
        }

        private void WindowsStateSave()
        {
            Properties.Settings.Default.DatabaseSelectV3_State = WindowState;

            // When maximized or minimized, Location and Size describe that state, so RestoreBounds
            // is stored instead; this keeps the normal-window geometry for the next launch.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.DatabaseSelectV3_Location = Location;
                Properties.Settings.Default.DatabaseSelectV3_Size = Size;
            }
            else
            {
                Properties.Settings.Default.DatabaseSelectV3_Location = RestoreBounds.Location;
                Properties.Settings.Default.DatabaseSelectV3_Size = RestoreBounds.Size;
            }

            Properties.Settings.Default.Save();
        }

        #endregion Window Location Procedures and Functions

        #region Button Clicks

        private void buttonSearchBasic_Click(object sender, EventArgs e)
        {
            FillTree();
        }

        #endregion Button Clicks

        #region TreeList Events

        /// <summary>
        /// Row actions are enabled only when no selected node has children, which keeps family
        /// parent nodes from being selected, copied, renamed, deleted or edited. An empty selection
        /// counts as selectable. Prices is not changed here.
        /// </summary>
        private void treeItems_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            bool selectable = true;

            foreach (TreeListNode nIndex in treeItems.Selection)
            {
                if (nIndex.HasChildren)
                {
                    selectable = false;
                }
            }

            buttonSelect.Enabled = selectable;
            buttonCopy.Enabled = selectable;
            buttonRename.Enabled = selectable;
            buttonDelete.Enabled = selectable;
            buttonEdit.Enabled = selectable;
        }

        private void treeItems_DoubleClick(object sender, EventArgs e)
        {
            SelectRow();
        }

        private void SelectRow()
        {
            // With multi-select on, nothing happens unless exactly one node is selected.
            if (treeItems.Selection.Count == 1)
            {
                TreeListMultiSelection emptyTree = treeItems.Selection;
                DialogResult rez = MessageBox.Show(emptyTree[0].GetValue(treeItems.Columns[0]).ToString());
                TreeListColumn f1 = treeItems.Columns["treeItemNumber"];
                TreeListColumn f2 = treeItems.Columns["treeItemName"];
                string pf = treeItems.ParentFieldName;
                bool isRoot = emptyTree[0].HasChildren;
                bool isChild = emptyTree[0].HasAsParent(emptyTree[0]);
                TreeListNode pn = emptyTree[0].ParentNode;
            }
        }

        #endregion TreeList Events

        #region Button Events

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            SelectRow();
        }

        #endregion Button Events

        #region Radio Button Events

        /// <summary>
        /// Fires for both the button being checked and the one being unchecked, so a switch refills
        /// the tree twice; each fill reads the radios' current state.
        /// </summary>
        private void radioGroupByFamily_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadingForm)
            {
                return;
            }

            FillTree();
        }

        private void radioGroupByA2Z_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadingForm)
            {
                return;
            }

            FillTree();
        }

        private void radioDisplayDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadingForm)
            {
                return;
            }

            // Set before FillTree because the fill reads it to choose between TableNameLibrary and
            // TableName.
            ViewLibrary = false;
            FillTree();
        }

        private void radioDisplayLibrary_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadingForm)
            {
                return;
            }

            // Has no effect on the table queried for codes 9 and 10, which define no library
            // table.
            ViewLibrary = true;
            FillTree();
        }

        #endregion Radio Button Events
    }
}
