/*
 * Hosts a tree that lists the items of one selectable database table and a ribbon of commands that
 * act on the selected item. Choosing a database, either from the combo or through DatabaseCode
 * followed by InitializeControl, runs SetupDatabase, which copies table, column and button
 * settings from a DatabaseSelectSetup into this panel and the tree, repaints the tree and then
 * recomputes which buttons are enabled. Each command first raises a public event. If no handler is
 * attached, or a handler sets ButtonNull to true, the panel also runs its own copy, rename,
 * delete, edit, report or notes action. Edits either open a modal dialog or start an external
 * editor process that hands its result back through MyRegistry values. Row locks from
 * tableUserDataLock surround deletes and edits of existing items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.Editors;
using JalviNor;
using JalviNor.Tables.Part;
using JalviNor.Tables.User;

namespace RaldaRa
{
    public partial class DatabaseSelectPanel : UserControl
    {
        /// <summary>
        /// Shared by Delete and LaunchDatabaseEditor. Each Lock on a database code and item is
        /// paired with an Unlock on the same code and item on every path that continues after a
        /// successful Lock.
        /// </summary>
        private readonly TableUserDataLock tableUserDataLock = new TableUserDataLock();
        /// <summary>
        /// Kept only so LaunchPartDetailEditor can hand it to PartDetailStandard. The WorkCenter
        /// setter writes it together with the tree's TableValue1.
        /// </summary>
        private string workCenterNumber = string.Empty;

        /// <summary>
        /// Sets the part context defaults that LaunchPartDetailEditor copies into its dialogs.
        /// State 1 equals States.Normal. The designer-built tree starts with DatabaseCode 0 until a
        /// caller or the combo sets one.
        /// </summary>
        public DatabaseSelectPanel()
        {
            RegistryGroupSectionKey = "Database";
            InitializeComponent();
            AlternateKey = "0";
            State = 1;
            Route = "Primary";
            NewDetailsAdded = 0;
        }

        /// <summary>
        /// Every command event below is raised before the panel's own action. A handler that wants
        /// the built-in action to run as well sets ButtonNull to true during the call.
        /// </summary>
        public event EventHandler ButtonSelect;
        public event EventHandler ButtonNew;
        public event EventHandler ButtonEdit;
        public event EventHandler ButtonCopy;
        public event EventHandler ButtonRename;
        public event EventHandler ButtonDelete;
        public event EventHandler ButtonPrint;
        public event EventHandler ButtonViewNote;
        public event EventHandler ButtonSearch;
        public event EventHandler DatabaseChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler DataSourceChanged;

        /// <summary>
        /// Read right after a command event has been raised: true means the panel also performs its
        /// own action for that button. Every handler that reads it resets it to false, so each
        /// opt-in covers a single click.
        /// </summary>
        public bool ButtonNull { get; set; }
        public string DatabaseName { get; set; }
        public int DisplayType { get; set; }
        public bool IsDatabaseEdit { get; set; }
        public bool IsPartOperation { get; set; }
        public bool IsPartDetail { get; set; }
        public bool KeepOpen { get; set; }
        public bool IsNew { get; set; }
        public string SelectedItem { get; set; }
        public string SelectedItem_Column2 { get; set; }
        public string SelectedItem_Column3 { get; set; }
        public string SelectedItem_Family { get; set; }
        public string PartNumber { get; set; }
        /// <summary>
        /// Defaults to "0" from the constructor. It is the part alternate key passed to the part
        /// detail dialogs and to TablePart.UpdateHasChanged.
        /// </summary>
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        /// <summary>
        /// Normal is the same value the constructor gives State, so the part detail dialogs receive
        /// 1 unless a caller changes it.
        /// </summary>
        public static class States { public const int Normal = 1; }
        public string Route { get; set; }
        public int Operation { get; set; }
        public int DetailNumber { get; set; }
        public string Plant { get; set; }
        public int MaterialIndex { get; set; }
        public string MaterialNumber { get; set; }
        public string SpeedFeed { get; set; }
        /// <summary>
        /// Incremented once per saved part detail in LaunchPartDetailEditor. Only the constructor
        /// and that method write it, so callers can read how many details were added while the
        /// panel was open.
        /// </summary>
        public int NewDetailsAdded { get; private set; }
        public int ProcessCode { get; set; }
        public int DetailCode { get; set; }
        /// <summary>
        /// Registry section used for the "Current" database code and for the group-by and
        /// show-image preferences. SetupDatabase may replace it with the value returned by
        /// DatabaseSelectSetup.
        /// </summary>
        public string RegistryGroupSectionKey { get; set; }
        public string RegistryGroupEntryKey { get; set; }

        /// <summary>
        /// Write-only. It only changes the caption shown beside the database combo.
        /// </summary>
        public string DatabaseLabel
        {
            set { labelDatabase.Text = value; }
        }

        /// <summary>
        /// This and the following table properties do not store anything here. They forward to the
        /// tree, which uses them when PaintTree queries and draws items.
        /// </summary>
        public string UserName
        {
            get { return databaseSelectTree1.UserName; }
            set { databaseSelectTree1.UserName = value; }
        }

        public int DatabaseCode
        {
            get { return databaseSelectTree1.DatabaseCode; }
            set { databaseSelectTree1.DatabaseCode = value; }
        }

        public string TableName
        {
            get { return databaseSelectTree1.TableName; }
            set { databaseSelectTree1.TableName = value; }
        }

        public string TableNameLibrary
        {
            get { return databaseSelectTree1.TableNameLibrary; }
            set { databaseSelectTree1.TableNameLibrary = value; }
        }

        /// <summary>
        /// Neither this nor EnableInLibraryFlag is read by the panel itself. SetupDatabase fills
        /// EnableInLibraryFlag so that callers can read it.
        /// </summary>
        public string StoredProcedure_Copy { get; set; }
        public bool EnableInLibraryFlag { get; set; }

        /// <summary>
        /// Write-only pass-throughs. SetupDatabase sets all of them before it calls PaintTree, so
        /// the tree never paints with keys or columns left over from the previous database.
        /// </summary>
        public string TableKey1
        {
            set { databaseSelectTree1.TableKey1 = value; }
        }

        public string TableKey2
        {
            set { databaseSelectTree1.TableKey2 = value; }
        }

        public string TableColumn1
        {
            set { databaseSelectTree1.TableColumn1 = value; }
        }

        public string TableColumn2
        {
            set { databaseSelectTree1.TableColumn2 = value; }
        }

        public string TableColumn3
        {
            set { databaseSelectTree1.TableColumn3 = value; }
        }

        public int ColumnCount
        {
            set { databaseSelectTree1.ColumnCount = value; }
        }

        public string Column1Name
        {
            set { databaseSelectTree1.Column1Name = value; }
        }

        public string Column2Name
        {
            set { databaseSelectTree1.Column2Name = value; }
        }

        public string Column3Name
        {
            set { databaseSelectTree1.Column3Name = value; }
        }

        public bool MultiSelect
        {
            get { return databaseSelectTree1.MultiSelect; }
            set { databaseSelectTree1.MultiSelect = value; }
        }

        public bool ShowNotSpecified
        {
            get { return databaseSelectTree1.ShowNotSpecified; }
            set { databaseSelectTree1.ShowNotSpecified = value; }
        }

        /// <summary>
        /// Keeps the tree's grouping and the two radio items in step. A value of 1 checks
        /// Alphabetic and any other value checks Family, so the designer's -1 shows Family.
        /// </summary>
        public int GroupType
        {
            get { return databaseSelectTree1.GroupType; }
            set
            {
                databaseSelectTree1.GroupType = value;
                if (value == 1)
                {
                    checkGroupAlphabetic1.Checked = true;
                    return;
                }
                checkGroupFamily1.Checked = true;
            }
        }

        public int SourceType
        {
            get { return databaseSelectTree1.SourceType; }
            set { databaseSelectTree1.SourceType = value; }
        }

        /// <summary>
        /// Checking the option and un-collapsing the image pane happen together. Setting Checked
        /// also raises checkShowImage_CheckedChanged, which saves the choice to the registry.
        /// </summary>
        public bool ShowImages
        {
            get { return checkShowImage.Checked; }
            set
            {
                checkShowImage.Checked = value;
                splitContainer1.Panel2Collapsed = !value;
            }
        }

        /// <summary>
        /// Turning the bar on fills the combo and restores the last database saved under "Current"
        /// in the registry. A stored code above 0 selects every entry whose value equals it; 0 or
        /// less selects the first entry. Changing the selection runs
        /// comboDatabaseName_SelectedIndexChanged, which sets up the database.
        /// </summary>
        public bool ShowDatabaseBar
        {
            get { return bar1.Visible; }
            set
            {
                if (value)
                {
                    FillDatabaseCombo();
                    if (comboDatabaseName.Items.Count > 0)
                    {
                        // The trailing false is passed unchanged to MyRegistry; the same flag is
                        // used when comboDatabaseName_SelectedIndexChanged writes this value back.
                        int lastDatabaseCode = MyRegistry.GetRegistryNumber(RegistryGroupSectionKey, "Current", 0, false);
                        if (lastDatabaseCode > 0)
                        {
                            for (int index = 0; index < comboDatabaseName.Items.Count; index++)
                            {
                                // Each combo value is the int given to AddDatabaseItem, so
                                // Convert.ToInt16 only narrows the type. All codes added here are
                                // small enough to fit in a short.
                                if (Convert.ToInt16(((ComboItem)comboDatabaseName.Items[index]).Value) == lastDatabaseCode)
                                {
                                    comboDatabaseName.SelectedIndex = index;
                                }
                            }
                        }
                        else
                        {
                            comboDatabaseName.SelectedIndex = 0;
                        }
                    }
                }
                // Set after the combo is filled, so the bar never appears with an empty list while
                // the setter runs.
                bar1.Visible = value;
            }
        }

        public bool ShowSearchBar
        {
            set { bar3.Visible = value; }
        }

        /// <summary>
        /// The separator follows the Select button, so it is hidden with it and no stray gap is
        /// left at the start of the ribbon.
        /// </summary>
        public bool ShowSelect
        {
            get { return buttonSelect1.Visible; }
            set
            {
                buttonSelect1.Visible = value;
                buttonSeparator1.Visible = value;
            }
        }

        public bool ShowEdit
        {
            get { return buttonEdit1.Visible; }
            set { buttonEdit1.Visible = value; }
        }

        public bool ShowNew
        {
            get { return buttonNew1.Visible; }
            set { buttonNew1.Visible = value; }
        }

        public bool ShowCopy
        {
            get { return buttonCopy1.Visible; }
            set { buttonCopy1.Visible = value; }
        }

        public bool ShowRename
        {
            get { return buttonRename1.Visible; }
            set { buttonRename1.Visible = value; }
        }

        public bool ShowDelete
        {
            get { return buttonDelete1.Visible; }
            set { buttonDelete1.Visible = value; }
        }

        public bool ShowPrint
        {
            get { return buttonPrint1.Visible; }
            set { buttonPrint1.Visible = value; }
        }

        public bool ShowViewNotes
        {
            get { return buttonViewNote1.Visible; }
            set { buttonViewNote1.Visible = value; }
        }

        /// <summary>
        /// Hides the whole options ribbon bar as well as the checkbox, because the checkbox is the
        /// bar's only item.
        /// </summary>
        public bool ShowOptionImage
        {
            get { return checkShowImage.Visible; }
            set
            {
                ribbonBarOptions.Visible = value;
                checkShowImage.Visible = value;
            }
        }

        public bool ShowGroupBy
        {
            get { return ribbonBarView.Visible; }
            set { ribbonBarView.Visible = value; }
        }

        public bool ShowDisplayGroup
        {
            get { return ribbonBarSource.Visible; }
            set { ribbonBarSource.Visible = value; }
        }

        /// <summary>
        /// Despite its name this property mirrors the New button's Enabled state, so setting true
        /// enables the button.
        /// </summary>
        public bool DisableNew
        {
            get { return buttonNew1.Enabled; }
            set { buttonNew1.Enabled = value; }
        }

        /// <summary>
        /// These rights flags are stored for callers only. Nothing in this class reads them.
        /// </summary>
        public bool RightsCreate { get; set; }
        public bool RightsRead { get; set; }
        public bool RightsModify { get; set; }
        public bool RightsDelete { get; set; }
        public bool RightsPrint { get; set; }
        public bool RightsLibrary { get; set; }

        /// <summary>
        /// Stored for LaunchPartDetailEditor and also passed to the tree as TableValue1.
        /// </summary>
        public string WorkCenter
        {
            set
            {
                workCenterNumber = value;
                databaseSelectTree1.TableValue1 = value;
            }
        }

        public int MethodType
        {
            set { databaseSelectTree1.MethodType = value; }
        }

        public int PartType
        {
            set { databaseSelectTree1.PartType = value; }
        }

        public int FeatureType
        {
            set { databaseSelectTree1.FeatureType = value; }
        }

        /// <summary>
        /// Call after setting DatabaseCode, UserName and the part flags. SetupDatabase reads those
        /// values to build the tree and the button layout.
        /// </summary>
        public void InitializeControl()
        {
            if (ShowDatabaseBar)
            {
                FillDatabaseCombo();
            }
            SetupDatabase();
        }

        /// <summary>
        /// Lets a caller repaint the tree after changing a forwarded property. Button state is not
        /// recomputed here.
        /// </summary>
        public void PaintTree()
        {
            databaseSelectTree1.PaintTree();
        }

        /// <summary>
        /// Selects the first combo entry whose code equals setDatabaseCode and stops there. If no
        /// entry matches, the current selection and database stay as they are.
        /// </summary>
        public void SetDatabase(int setDatabaseCode)
        {
            for (int index = 0; index < comboDatabaseName.Items.Count; index++)
            {
                if (Convert.ToInt16(((ComboItem)comboDatabaseName.Items[index]).Value) == setDatabaseCode)
                {
                    comboDatabaseName.SelectedIndex = index;
                    return;
                }
            }
        }

        /// <summary>
        /// Always returns true. A host can call it without the panel ever refusing to close.
        /// </summary>
        public bool Close()
        {
            return true;
        }

        /// <summary>
        /// Applies the registry style to the style manager. When the database bar is visible, it
        /// refills the combo and selects the first entry, which runs
        /// comboDatabaseName_SelectedIndexChanged.
        /// </summary>
        private void DatabaseSelectPanel_Load(object sender, EventArgs e)
        {
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
            if (ShowDatabaseBar)
            {
                FillDatabaseCombo();
                if (comboDatabaseName.Items.Count > 0)
                {
                    comboDatabaseName.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The code is stored as the item's Value and later read back with Convert.ToInt16 in
        /// SetDatabase, ShowDatabaseBar and the selection handler.
        /// </summary>
        private void AddDatabaseItem(string text, int databaseCode)
        {
            comboDatabaseName.Items.Add(new ComboItem { Text = text, Value = databaseCode });
        }

        /// <summary>
        /// Builds the list of databases the license allows. Part detail mode offers only Model and,
        /// if licensed, Work Standard. Otherwise entries are appended in a fixed order, and some
        /// appear only when MyRegistry.SystemTest is set. Example: a license with only work center
        /// and material enabled yields [Work Center 5, Material 8].
        /// </summary>
        private void FillDatabaseCombo()
        {
            // Cleared first because this method runs from ShowDatabaseBar, InitializeControl and
            // Load. Without this, each call would append duplicate entries.
            comboDatabaseName.Items.Clear();
            LicenseKey14 licenseKey = new LicenseKey14(new TableVersion().GetLicenseKey(), false);

            if (IsPartDetail)
            {
                AddDatabaseItem("Model", 46);
                if (licenseKey.DatabaseWorkCenter)
                {
                    AddDatabaseItem("Work Standard", 47);
                }
                return;
            }

            if (licenseKey.DatabaseWorkCenter)
            {
                AddDatabaseItem("Work Center", 5);
            }
            if (licenseKey.DatabaseStandard)
            {
                AddDatabaseItem("Standard", 6);
            }
            if (licenseKey.DatabaseCustomer)
            {
                AddDatabaseItem("Customer", 9);
            }
            if (licenseKey.DatabaseVendor)
            {
                AddDatabaseItem("Vendor", 10);
            }
            if (MyRegistry.SystemTest)
            {
                if (licenseKey.DatabaseFixture)
                {
                    AddDatabaseItem("Fixture", 15);
                }
                if (licenseKey.DatabaseGage)
                {
                    AddDatabaseItem("Gage", 16);
                }
                if (licenseKey.DatabaseGageFrequency)
                {
                    AddDatabaseItem("Gage Frequency", 17);
                }
                if (licenseKey.DatabaseMaterialHandling)
                {
                    AddDatabaseItem("Material Handling", 18);
                }
            }
            if (licenseKey.DatabaseMaterial)
            {
                AddDatabaseItem("Material", 8);
            }
            if (licenseKey.DatabaseSpeedFeed)
            {
                AddDatabaseItem("Speeds/Feeds", 14);
            }
            if (MyRegistry.SystemTest)
            {
                if (licenseKey.DatabasePurchasedItem)
                {
                    AddDatabaseItem("Purchased Item", 11);
                }
                if (licenseKey.DatabaseService)
                {
                    AddDatabaseItem("Outside Service", 12);
                }
            }
            if (licenseKey.DatabasePlant)
            {
                AddDatabaseItem("Plant", 20);
            }
            if (licenseKey.DatabaseCostModeler)
            {
                AddDatabaseItem("Cost Modeler", 22);
                AddDatabaseItem("Cost Modeler Table", 26);
            }
        }

        /// <summary>
        /// A null selected item, for example after the combo was cleared, is ignored. Otherwise the
        /// panel switches database, saves the choice under "Current" and then notifies subscribers.
        /// </summary>
        private void comboDatabaseName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem item = comboDatabaseName.SelectedItem as ComboItem;
            if (item == null)
            {
                return;
            }
            DatabaseName = item.Text;
            DatabaseCode = Convert.ToInt16(item.Value);
            // Saved so that the next ShowDatabaseBar call restores this database.
            MyRegistry.WriteRegistryInteger(RegistryGroupSectionKey, "Current", DatabaseCode, false);
            // Runs before DatabaseChanged is raised, so subscribers already see the new table
            // names, columns and tree contents.
            SetupDatabase();
            if (DatabaseChanged != null)
            {
                DatabaseChanged(sender, e);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// The event is raised before the search text is applied. The filter is then pushed to the
        /// tree and the tree repainted, and CheckButtons runs again because the filtered tree may
        /// now be empty.
        /// </summary>
        private void textSearch_ButtonSearch(object sender, EventArgs e)
        {
            if (ButtonSearch != null)
            {
                ButtonSearch(sender, e);
            }
            databaseSelectTree1.SearchText = textSearch.Text;
            databaseSelectTree1.PaintTree();
            CheckButtons();
            ButtonNull = false;
        }

        /// <summary>
        /// Built-in edit action: it copies the tree's selection into the public SelectedItem fields
        /// and opens the editor for the existing item.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (ButtonEdit != null)
            {
                ButtonEdit(sender, e);
            }
            if (ButtonNull || ButtonEdit == null)
            {
                SelectedItem = databaseSelectTree1.SelectedItem;
                SelectedItem_Column2 = databaseSelectTree1.SelectedItem_Column2;
                SelectedItem_Column3 = databaseSelectTree1.SelectedItem_Column3;
                SelectedItem_Family = databaseSelectTree1.SelectedItem_Family;
                LaunchDatabaseEditor(false);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Built-in new action: it blanks the selection fields so the editor starts empty.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (ButtonNew != null)
            {
                ButtonNew(sender, e);
            }
            if (ButtonNull || ButtonNew == null)
            {
                SelectedItem = string.Empty;
                SelectedItem_Column2 = string.Empty;
                SelectedItem_Column3 = string.Empty;
                SelectedItem_Family = string.Empty;
                LaunchDatabaseEditor(true);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Passing an empty item makes Delete use the tree selection and ask for confirmation.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (ButtonDelete != null)
            {
                ButtonDelete(sender, e);
            }
            if (ButtonNull || ButtonDelete == null)
            {
                Delete("");
            }
            ButtonNull = false;
        }

        /// <summary>
        /// In database view, one item is copied under a name entered in a dialog. In library view
        /// (DisplayType 1), every selected library item is copied into the database under its own
        /// name.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (ButtonCopy != null)
            {
                ButtonCopy(sender, e);
            }
            if (ButtonNull || ButtonCopy == null)
            {
                if (DisplayType == 0)
                {
                    CopyRename(false);
                }
                else
                {
                    CopyFromLibrary();
                }
            }
            ButtonNull = false;
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            if (ButtonRename != null)
            {
                ButtonRename(sender, e);
            }
            if (ButtonNull || ButtonRename == null)
            {
                CopyRename(true);
            }
            ButtonNull = false;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (ButtonPrint != null)
            {
                ButtonPrint(sender, e);
            }
            if (ButtonNull || ButtonPrint == null)
            {
                string item = databaseSelectTree1.SelectedItem;
                // The report chooser receives the current database code and the selected item. The
                // third argument is always empty here.
                ReportSelect reportSelect = new ReportSelect(DatabaseCode, item, "");
                reportSelect.ShowDialog();
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Shows the Notes column of the selected item in a read-only NoteEditor.
        /// </summary>
        private void buttonViewNote_Click(object sender, EventArgs e)
        {
            if (ButtonViewNote != null)
            {
                ButtonViewNote(sender, e);
            }
            if (ButtonNull || ButtonViewNote == null)
            {
                string tableName = databaseSelectTree1.TableName;
                string tableNameLibrary = databaseSelectTree1.TableNameLibrary;
                string tableKey = databaseSelectTree1.TableKey1;
                string item = databaseSelectTree1.SelectedItem;
                string itemQuoted = StringFunctions.ConvertToDoubleQuotes(item);
                Table table = new Table();
                string sourceTable;
                // In library view the notes come from the library table. Otherwise
                // InDatabaseOrLibrary picks the table that holds the item, and an empty result
                // ends the action silently.
                if (DisplayType == 1)
                {
                    sourceTable = tableNameLibrary;
                }
                else
                {
                    sourceTable = table.InDatabaseOrLibrary(tableName, tableNameLibrary, tableKey, item, true);
                    if (string.IsNullOrEmpty(sourceTable))
                    {
                        return;
                    }
                }
                // The key value is quoted through ConvertToDoubleQuotes. The table and key names
                // come from the tree's settings.
                string sql = string.Format("SELECT Notes FROM {0} WHERE {1} = {2}", sourceTable, tableKey, itemQuoted);
                string note;
                table.GetSqlString(sql, out note, true);
                // The using block disposes the modal editor once it closes.
                using (NoteEditor noteEditor = new NoteEditor())
                {
                    noteEditor.Note = note;
                    noteEditor.ReadOnly = true;
                    noteEditor.ShowDialog();
                }
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Clears the selection and disables Select until the new tree is painted.
        /// DatabaseSelectSetup computes the configuration for DatabaseCode and UserName, and every
        /// value is copied back before PaintTree. The tree therefore paints with the new table,
        /// keys, columns and grouping, and CheckButtons then recomputes button state from the
        /// painted nodes.
        /// </summary>
        private void SetupDatabase()
        {
            SelectedItem = string.Empty;
            buttonSelect1.Enabled = false;
            DatabaseSelectSetup setup = new DatabaseSelectSetup();
            setup.RegistryGroupSectionKey = RegistryGroupSectionKey;
            setup.IsPartOperation = IsPartOperation;
            setup.IsPartDetail = IsPartDetail;
            setup.SetupDatabase(DatabaseCode, UserName);
            UserName = setup.UserName;
            DatabaseCode = setup.DatabaseCode;
            TableName = setup.TableName;
            TableNameLibrary = setup.TableNameLibrary;
            EnableInLibraryFlag = setup.EnableInLibraryFlag;
            this.TableKey1 = setup.TableKey1;
            this.TableKey2 = setup.TableKey2;
            this.TableColumn1 = setup.TableColumn1;
            this.TableColumn2 = setup.TableColumn2;
            this.TableColumn3 = setup.TableColumn3;
            this.ColumnCount = setup.ColumnCount;
            this.Column1Name = setup.Column1Name;
            this.Column2Name = setup.Column2Name;
            this.Column3Name = setup.Column3Name;
            this.ShowSearchBar = setup.ShowSearchBar;
            ShowSelect = setup.ShowSelect;
            ShowEdit = setup.ShowEdit;
            ShowNew = setup.ShowNew;
            ShowCopy = setup.ShowCopy;
            ShowRename = setup.ShowRename;
            ShowDelete = setup.ShowDelete;
            ShowPrint = setup.ShowPrint;
            ShowViewNotes = setup.ShowViewNotes;
            ShowNotSpecified = setup.ShowNotSpecified;
            ShowOptionImage = setup.ShowOptionImage;
            ShowGroupBy = setup.ShowGroupDropdown;
            ShowDisplayGroup = setup.ShowSourceDropdown;
            GroupType = setup.GroupType;
            ShowImages = setup.ShowImages;
            // May change the registry keys that the group-by and show-image handlers write later.
            // It is set after GroupType and ShowImages have been applied.
            RegistryGroupSectionKey = setup.RegistryGroupSectionKey;
            RegistryGroupEntryKey = setup.RegistryGroupEntryKey;
            // Reset so that a multi-selection from the previous database cannot be copied by
            // CopyFromLibrary after the switch.
            databaseSelectTree1.SelectedItemList = new List<string>();
            databaseSelectTree1.PaintTree();
            CheckButtons();
        }

        /// <summary>
        /// Sets the tree's grouping directly rather than through the GroupType property; the radio
        /// item has already changed its own check. The choice is saved as 0 with SetViewFamily.
        /// </summary>
        private void checkGroupFamily_Click(object sender, EventArgs e)
        {
            databaseSelectTree1.GroupType = 0;
            databaseSelectTree1.PaintTree();
            CheckButtons();
            MyRegistry.SetViewFamily(RegistryGroupSectionKey, RegistryGroupEntryKey, 0);
        }

        /// <summary>
        /// Same as the Family handler, but with grouping value 1, which is also what gets saved.
        /// </summary>
        private void checkGroupAlphabetic_Click(object sender, EventArgs e)
        {
            databaseSelectTree1.GroupType = 1;
            databaseSelectTree1.PaintTree();
            CheckButtons();
            MyRegistry.SetViewFamily(RegistryGroupSectionKey, RegistryGroupEntryKey, 1);
        }

        /// <summary>
        /// Part detail mode opens the detail dialog and returns without raising ButtonSelect. In
        /// library view, when the company policy "CopyLibraryItemToDatabaseOnSelect" is yes, the
        /// item is first copied into the database under the same name.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            SelectedItem = databaseSelectTree1.SelectedItem;
            if (IsPartDetail)
            {
                LaunchPartDetailEditor(true);
                return;
            }
            if (DisplayType == 1)
            {
                if (new TableCompanyPolicy().GetValueYesNo("Database", "CopyLibraryItemToDatabaseOnSelect"))
                {
                    this.Copy(SelectedItem, SelectedItem);
                }
            }
            if (ButtonSelect != null)
            {
                ButtonSelect(sender, e);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Switches to database view: single selection and source 0. Buttons are re-enabled, and
        /// CheckButtons then disables any the repainted tree does not allow.
        /// </summary>
        private void checkDisplayDatabase_Click(object sender, EventArgs e)
        {
            DisplayType = 0;
            buttonEdit1.Enabled = true;
            buttonRename1.Enabled = true;
            buttonDelete1.Enabled = true;
            buttonPrint1.Enabled = true;
            databaseSelectTree1.MultiSelect = false;
            databaseSelectTree1.SourceType = 0;
            databaseSelectTree1.PaintTree();
            CheckButtons();
            if (DataSourceChanged != null)
            {
                DataSourceChanged(sender, e);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Switches to library view: multi-selection and source 1, so CopyFromLibrary can copy
        /// several items at once. CheckButtons recomputes Select, Edit, Copy and the other buttons
        /// from the repainted tree.
        /// </summary>
        private void checkDisplayLibrary_Click(object sender, EventArgs e)
        {
            DisplayType = 1;
            buttonRename1.Enabled = false;
            buttonDelete1.Enabled = false;
            buttonPrint1.Enabled = false;
            databaseSelectTree1.MultiSelect = true;
            databaseSelectTree1.SourceType = 1;
            databaseSelectTree1.PaintTree();
            CheckButtons();
            if (DataSourceChanged != null)
            {
                DataSourceChanged(sender, e);
            }
            ButtonNull = false;
        }

        /// <summary>
        /// Attached in the designer. It does nothing.
        /// </summary>
        private void comboDatabaseName_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SelectTreeItem runs first, so subscribers see the updated SelectedItem and image.
        /// ButtonNull is reset only when a subscriber exists.
        /// </summary>
        private void databaseSelectTree1_SelectionChanged(object sender, EventArgs e)
        {
            SelectTreeItem();
            if (SelectionChanged == null)
            {
                return;
            }
            SelectionChanged(sender, e);
            ButtonNull = false;
        }

        /// <summary>
        /// Does nothing unless Select or Edit is both visible and enabled. When an item is
        /// selected, the priority is: part detail dialog, database editor in edit mode,
        /// ButtonSelect raised directly, then the Edit click handler.
        /// </summary>
        private void databaseSelectTree1_DoubleClickTree(object sender, EventArgs e)
        {
            if ((!buttonSelect1.Visible || !buttonSelect1.Enabled) && (!buttonEdit1.Visible || !buttonEdit1.Enabled))
            {
                return;
            }
            SelectedItem = databaseSelectTree1.SelectedItem;
            SelectedItem_Family = databaseSelectTree1.SelectedItem_Family;
            SelectedItem_Column2 = databaseSelectTree1.SelectedItem_Column2;
            SelectedItem_Column3 = databaseSelectTree1.SelectedItem_Column3;
            // An empty selection ends the double-click, so no editor or event fires.
            if (string.IsNullOrEmpty(SelectedItem))
            {
                return;
            }
            if (IsPartDetail)
            {
                LaunchPartDetailEditor(true);
            }
            else if (IsDatabaseEdit)
            {
                LaunchDatabaseEditor(false);
            }
            else if (buttonSelect1.Visible && buttonSelect1.Enabled)
            {
                if (ButtonSelect != null)
                {
                    ButtonSelect(sender, e);
                }
            }
            else if (buttonEdit1.Visible && buttonEdit1.Enabled)
            {
                buttonEdit_Click(sender, e);
            }
        }

        /// <summary>
        /// SelectedItem stays empty whenever CheckButtons leaves Select disabled, for example on an
        /// empty tree, a family header node or a multi-selection. In those cases the image is left
        /// unchanged.
        /// </summary>
        private void SelectTreeItem()
        {
            SelectedItem = string.Empty;
            CheckButtons();
            if (!buttonSelect1.Enabled)
            {
                return;
            }
            SelectedItem = databaseSelectTree1.SelectedItem;
            DevComponents.AdvTree.Node node = databaseSelectTree1.SelectedNode;
            // Only for database code 55, when the node has at least four cells, the third and
            // fourth cells are read as numbers. Convert.ToInt16 throws if either cell is not
            // numeric.
            if (node != null && DatabaseCode == 55 && node.Cells.Count > 3)
            {
                ProcessCode = Convert.ToInt16(node.Cells[2].Text);
                DetailCode = Convert.ToInt16(node.Cells[3].Text);
            }
            // An image is loaded only when an item is selected and the Show Image option is both
            // checked and visible. Otherwise the picture is cleared.
            if (!string.IsNullOrEmpty(SelectedItem) && checkShowImage.Checked && checkShowImage.Visible)
            {
                ShowImage();
                return;
            }
            pictureBox1.Image = null;
        }

        /// <summary>
        /// Copy or rename through the Copy dialog. The "&lt;Not Specified&gt;" placeholder entry is
        /// ignored, and database code 1 goes to CopyRename_Part. A library source allows the target
        /// name to match the source name. After a successful copy or rename, a node for the new
        /// name is added to the tree unless the source is the library.
        /// </summary>
        private void CopyRename(bool setRename = false)
        {
            string tableName = databaseSelectTree1.TableName;
            string tableKey = databaseSelectTree1.TableKey1;
            SelectedItem = databaseSelectTree1.SelectedItem;
            SelectedItem_Column2 = databaseSelectTree1.SelectedItem_Column2;
            SelectedItem_Column3 = databaseSelectTree1.SelectedItem_Column3;
            SelectedItem_Family = databaseSelectTree1.SelectedItem_Family;
            bool isLibrary = false;
            string itemQuoted = StringFunctions.ConvertToDoubleQuotes(SelectedItem);
            if (string.Compare(SelectedItem, "<Not Specified>", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return;
            }
            if (databaseSelectTree1.SourceType == 1)
            {
                isLibrary = true;
            }
            if (DatabaseCode == 1)
            {
                CopyRename_Part(setRename);
                return;
            }
            using (Copy copyForm = new Copy())
            {
                copyForm.IsRename = setRename;
                copyForm.From = databaseSelectTree1.SelectedItem;
                copyForm.TableName = databaseSelectTree1.TableName;
                copyForm.TableKey1 = databaseSelectTree1.TableKey1;
                copyForm.AllowSameName = isLibrary;
                if (copyForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string newItem = copyForm.To;
                if (!setRename)
                {
                    this.Copy(SelectedItem, newItem);
                }
                else
                {
                    Table table = new Table();
                    bool inLibrary = false;
                    // When the Source bar is shown, an item may be flagged as coming from the
                    // library. Such an item is renamed by copying it to the new name and deleting
                    // the old one. Any other item is renamed in place with DatabaseRename. A
                    // failed flag lookup ends the rename with a message.
                    if (ShowDisplayGroup)
                    {
                        string where = string.Format("{0} = {1}", tableKey, itemQuoted);
                        if (!table.GetInLibraryFlag(TableName, where, out inLibrary))
                        {
                            string message = string.Format("Unable to find '{0}'.", SelectedItem);
                            ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (inLibrary)
                        {
                            if (!this.Copy(SelectedItem, newItem))
                            {
                                string message = string.Format("Unable to rename '{0}' to '{1}'.", copyForm.From, copyForm.To);
                                ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                                return;
                            }
                            // Passing the item makes Delete skip the confirmation prompt, because
                            // the user already confirmed the rename.
                            Delete(SelectedItem);
                        }
                    }
                    if (!inLibrary)
                    {
                        if (!table.DatabaseRename(tableName, tableKey, SelectedItem, newItem, ShowDisplayGroup))
                        {
                            string message = string.Format("Unable to rename '{0}' to '{1}'.", copyForm.From, copyForm.To);
                            ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The old node is removed here. The node for the new name is added below.
                        databaseSelectTree1.RemoveNode(SelectedItem_Family, SelectedItem);
                    }
                }
                if (!isLibrary)
                {
                    databaseSelectTree1.AddNewNode(SelectedItem_Family, newItem, SelectedItem_Column2, SelectedItem_Column3);
                }
            }
        }

        /// <summary>
        /// Same flow as CopyRename, but using the CopyPart dialog. That dialog also receives the
        /// alternate key, which the tree keeps as column 2 of the selected item.
        /// </summary>
        private void CopyRename_Part(bool setRename = false)
        {
            string tableName = databaseSelectTree1.TableName;
            string tableKey = databaseSelectTree1.TableKey1;
            SelectedItem = databaseSelectTree1.SelectedItem;
            SelectedItem_Column2 = databaseSelectTree1.SelectedItem_Column2;
            SelectedItem_Column3 = databaseSelectTree1.SelectedItem_Column3;
            SelectedItem_Family = databaseSelectTree1.SelectedItem_Family;
            bool isLibrary = false;
            string itemQuoted = StringFunctions.ConvertToDoubleQuotes(SelectedItem);
            if (string.Compare(SelectedItem, "<Not Specified>", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return;
            }
            if (databaseSelectTree1.SourceType == 1)
            {
                isLibrary = true;
            }
            using (CopyPart copyPart = new CopyPart())
            {
                copyPart.IsRename = setRename;
                copyPart.FromPartNumber = databaseSelectTree1.SelectedItem;
                copyPart.FromAlternateKey = databaseSelectTree1.SelectedItem_Column2;
                if (copyPart.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string newPartNumber = copyPart.ToPartNumber;
                if (!setRename)
                {
                    this.Copy(SelectedItem, newPartNumber);
                }
                else
                {
                    Table table = new Table();
                    bool inLibrary = false;
                    if (ShowDisplayGroup)
                    {
                        string where = string.Format("{0} = {1}", tableKey, itemQuoted);
                        if (!table.GetInLibraryFlag(TableName, where, out inLibrary))
                        {
                            string message = string.Format("Unable to find '{0}'.", SelectedItem);
                            ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (inLibrary)
                        {
                            if (!this.Copy(SelectedItem, newPartNumber))
                            {
                                string message = string.Format("Unable to rename '{0}' to '{1}'.", copyPart.FromPartNumber, copyPart.ToPartNumber);
                                ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                                return;
                            }
                            Delete(SelectedItem);
                        }
                    }
                    if (!inLibrary)
                    {
                        if (!table.DatabaseRename(tableName, tableKey, SelectedItem, newPartNumber, ShowDisplayGroup))
                        {
                            string message = string.Format("Unable to rename '{0}' to '{1}'.", copyPart.FromPartNumber, copyPart.ToPartNumber);
                            ErrorCatch.ShowMessageBox(this, message, "Rename", MessageBoxIcon.Asterisk);
                            return;
                        }
                        databaseSelectTree1.RemoveNode(SelectedItem_Family, SelectedItem);
                    }
                }
                if (!isLibrary)
                {
                    databaseSelectTree1.AddNewNode(SelectedItem_Family, newPartNumber, SelectedItem_Column2, SelectedItem_Column3);
                }
            }
        }

        /// <summary>
        /// Copies each selected library item into the database under its own name. An empty
        /// selection does nothing. The success message is always shown once the loop ends, and a
        /// second message follows if any copy returned false.
        /// </summary>
        private void CopyFromLibrary()
        {
            if (databaseSelectTree1.SelectedItemList.Count == 0)
            {
                return;
            }
            bool hasError = false;
            foreach (string item in databaseSelectTree1.SelectedItemList)
            {
                if (!this.Copy(item, item))
                {
                    hasError = true;
                }
            }
            ErrorCatch.ShowMessageBox("The selected items were copied from the library.", "", MessageBoxIcon.Asterisk);
            if (hasError)
            {
                ErrorCatch.ShowMessageBox("One or more items could not be copied.", "", MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// copySource is 0 in database view and 2 in library view. The table class is chosen by
        /// DatabaseCode, and code 16 reuses the fixture table with its gage flag set. A code
        /// without a case, such as 9 or 10 from the combo, returns true without copying anything.
        /// </summary>
        private bool Copy(string setCopyFrom, string setCopyTo)
        {
            int copySource = 0;
            if (DisplayType == 1)
            {
                copySource = 2;
            }
            switch (DatabaseCode)
            {
                case 22:
                    return new TableCostModel().Copy(setCopyFrom, setCopyTo, copySource);
                case 26:
                    return new TableCostModelTable().Copy(setCopyFrom, setCopyTo, copySource);
                case 25:
                    return new TableExportScript().Copy(setCopyFrom, setCopyTo, copySource);
                case 15:
                    return new TableFixture().Copy(setCopyFrom, setCopyTo, copySource);
                case 16:
                    TableFixture tableGage = new TableFixture();
                    tableGage.SetIsGage(true);
                    return tableGage.Copy(setCopyFrom, setCopyTo, copySource);
                case 17:
                    return new TableGageFrequency().Copy(setCopyFrom, setCopyTo, copySource);
                case 8:
                    return new TableMaterial().Copy(setCopyFrom, setCopyTo, copySource);
                case 18:
                    return new TableMaterialHandling().Copy(setCopyFrom, setCopyTo, copySource);
                case 20:
                    return new TablePlant().Copy(setCopyFrom, setCopyTo, copySource);
                case 14:
                    return new TableSpeedFeed().Copy(setCopyFrom, setCopyTo, copySource);
                case 6:
                    return new TableStandard().Copy(setCopyFrom, setCopyTo, copySource);
                case 5:
                    return new TableWorkCenter().Copy(setCopyFrom, setCopyTo, copySource);
            }
            return true;
        }

        /// <summary>
        /// An empty setItem deletes the tree selection after a Yes/No confirmation. A non-empty
        /// setItem deletes that item without asking. The row is locked first, and a failed lock
        /// ends the delete. A declined prompt releases the lock. After deleting, the node is
        /// removed by item with an empty family argument.
        /// </summary>
        private void Delete(string setItem = "")
        {
            string tableName = databaseSelectTree1.TableName;
            string tableKey = databaseSelectTree1.TableKey1;
            string item = databaseSelectTree1.SelectedItem;
            if (!string.IsNullOrEmpty(setItem))
            {
                item = setItem;
            }
            string itemQuoted = StringFunctions.ConvertToDoubleQuotes(item);
            if (string.Compare(item, "<Not Specified>", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return;
            }
            if (!tableUserDataLock.Lock(DatabaseCode, item, string.Empty))
            {
                return;
            }
            if (string.IsNullOrEmpty(setItem))
            {
                if (!ErrorCatch.ShowMessageBoxYesNo(string.Format("Delete '{0}'?", item), "Confirm Delete", MessageBoxDefaultButton.Button1))
                {
                    tableUserDataLock.Unlock(DatabaseCode, item, string.Empty);
                    return;
                }
            }
            string where = string.Format("{0} = {1}", tableKey, itemQuoted);
            new Table().DeleteFromDatabase(tableName, where);
            tableUserDataLock.Unlock(DatabaseCode, item, string.Empty);
            databaseSelectTree1.RemoveNode(string.Empty, item);
        }

        /// <summary>
        /// Reads the result an external editor left in MyRegistry. It returns false and leaves all
        /// four refs untouched when column 1 is empty, which is the state LaunchMainExe sets before
        /// starting the editor.
        /// </summary>
        private bool GetActiveItem(ref string item, ref string column2, ref string column3, ref string family)
        {
            if (string.IsNullOrEmpty(MyRegistry.DatabaseSelect_ActiveItemColumn1))
            {
                return false;
            }
            item = MyRegistry.DatabaseSelect_ActiveItemColumn1;
            column2 = MyRegistry.DatabaseSelect_ActiveItemColumn2;
            column3 = MyRegistry.DatabaseSelect_ActiveItemColumn3;
            family = MyRegistry.DatabaseSelect_ActiveItemFamily;
            return true;
        }

        /// <summary>
        /// Opens the editor for DatabaseCode. Existing items are locked first; the lock key is the
        /// panel's SelectedItem, and the same key is unlocked at the end. Each case may set
        /// isChanged and return new item, column and family values. These are mirrored into the
        /// tree only in database view. Codes without a case open nothing.
        /// </summary>
        private void LaunchDatabaseEditor(bool setIsNew)
        {
            IsNew = setIsNew;
            if (!IsNew)
            {
                if (!tableUserDataLock.Lock(DatabaseCode, SelectedItem, string.Empty))
                {
                    return;
                }
            }
            bool isChanged = false;
            string item = databaseSelectTree1.SelectedItem;
            string column2 = databaseSelectTree1.SelectedItem_Column2;
            string column3 = databaseSelectTree1.SelectedItem_Column3;
            string family = databaseSelectTree1.SelectedItem_Family;
            if (!IsNew)
            {
                // No tree selection means there is nothing to edit, so the lock taken just above
                // is released before returning.
                if (string.IsNullOrEmpty(item))
                {
                    tableUserDataLock.Unlock(DatabaseCode, SelectedItem, string.Empty);
                    return;
                }
            }
            else
            {
                item = string.Empty;
                column2 = string.Empty;
                column3 = string.Empty;
                family = string.Empty;
            }

            switch (DatabaseCode)
            {
                case 22:
                    {
                        RaldaRa.Database.CostModeler.ModelDesigner modelDesigner = new RaldaRa.Database.CostModeler.ModelDesigner();
                        modelDesigner.ItemName = item;
                        if (modelDesigner.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            item = modelDesigner.ItemName;
                            column2 = modelDesigner.Description;
                            column3 = string.Empty;
                            family = modelDesigner.Family;
                        }
                        break;
                    }
                case 26:
                    {
                        RaldaRa.Database.CostModeler.DatabaseModelTable modelTable = new RaldaRa.Database.CostModeler.DatabaseModelTable();
                        modelTable.TableName = item;
                        if (modelTable.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            item = modelTable.TableName;
                            column2 = string.Empty;
                            column3 = string.Empty;
                            family = string.Empty;
                        }
                        break;
                    }
                // Codes 15 and 16 fill three columns from the dialog: item number, name and
                // description. Codes 6, 17 and 18 below use the item name as the key instead.
                case 15:
                case 16:
                    {
                        RaldaRa.Database.Standard.EditStandard editStandard = new RaldaRa.Database.Standard.EditStandard();
                        editStandard.DatabaseType = DatabaseCode;
                        editStandard.ItemName = item;
                        if (editStandard.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            item = editStandard.ItemNumber;
                            column2 = editStandard.ItemName;
                            column3 = editStandard.Description;
                            family = editStandard.Family;
                        }
                        break;
                    }
                case 6:
                case 17:
                case 18:
                    {
                        RaldaRa.Database.Standard.EditStandard editStandard = new RaldaRa.Database.Standard.EditStandard();
                        editStandard.DatabaseType = DatabaseCode;
                        editStandard.ItemName = item;
                        if (editStandard.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            item = editStandard.ItemName;
                            column2 = editStandard.Description;
                            column3 = string.Empty;
                            family = editStandard.Family;
                        }
                        break;
                    }
                // The external editor receives 16 in database view and 116 in library view. It
                // reports its result through the registry values read by GetActiveItem.
                case 5:
                    if (DisplayType != 1)
                    {
                        LaunchMainExe(16, item);
                    }
                    else
                    {
                        LaunchMainExe(116, item);
                    }
                    if (GetActiveItem(ref item, ref column2, ref column3, ref family))
                    {
                        isChanged = true;
                    }
                    break;
                // Without SystemTest, the external editor is used. With SystemTest, the in-process
                // Material dialog is used.
                case 8:
                    if (!MyRegistry.SystemTest)
                    {
                        LaunchMainExe(8, item);
                        if (GetActiveItem(ref item, ref column2, ref column3, ref family))
                        {
                            isChanged = true;
                        }
                    }
                    else
                    {
                        RaldaRa.Database.Material.Material material = new RaldaRa.Database.Material.Material();
                        material.ItemNumber = item;
                        if (material.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            item = material.ItemNumber;
                            column2 = material.ItemName;
                            column3 = material.Description;
                            family = material.Family;
                        }
                    }
                    break;
                case 20:
                    if (!MyRegistry.SystemTest)
                    {
                        LaunchMainExe(17, item);
                        if (GetActiveItem(ref item, ref column2, ref column3, ref family))
                        {
                            isChanged = true;
                        }
                    }
                    else
                    {
                        // This dialog's result is ignored, so isChanged stays false and the tree
                        // is not updated.
                        RaldaRa.Database.Plant plant = new RaldaRa.Database.Plant();
                        plant.ShowDialog();
                    }
                    break;
                // Codes 11 and 12 share one dialog and are told apart by IsPurchasedItem. On OK
                // only isChanged is set, so the tree values are the ones captured before the
                // dialog opened.
                case 11:
                case 12:
                    {
                        RaldaRa.Database.PurchasedItem.PurchasedItem purchasedItem = new RaldaRa.Database.PurchasedItem.PurchasedItem();
                        purchasedItem.IsPurchasedItem = DatabaseCode == 11;
                        purchasedItem.ItemNumber = item;
                        if (purchasedItem.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                        }
                        break;
                    }
                case 14:
                    if (!MyRegistry.SystemTest)
                    {
                        LaunchMainExe(13, item);
                        if (GetActiveItem(ref item, ref column2, ref column3, ref family))
                        {
                            isChanged = true;
                        }
                    }
                    else
                    {
                        RaldaRa.Database.SpeedFeed.SpeedFeed speedFeed = new RaldaRa.Database.SpeedFeed.SpeedFeed();
                        if (speedFeed.ShowDialog() == DialogResult.OK)
                        {
                            isChanged = true;
                            // The in-process Speeds/Feeds dialog returns its result through the
                            // same registry values the external editor uses.
                            item = MyRegistry.DatabaseSelect_ActiveItemColumn1;
                            column2 = MyRegistry.DatabaseSelect_ActiveItemColumn2;
                            column3 = MyRegistry.DatabaseSelect_ActiveItemColumn3;
                            family = MyRegistry.DatabaseSelect_ActiveItemFamily;
                        }
                    }
                    break;
                // Work standard editing. The dialog result is not checked, so the tree is left as
                // it is.
                case 47:
                    {
                        RaldaRa.Database.Standard.EditStandard editStandard = new RaldaRa.Database.Standard.EditStandard();
                        editStandard.ItemName = item;
                        editStandard.IsWorkCenterStandard = true;
                        editStandard.ShowDialog();
                        break;
                    }
            }

            // Only database view mirrors edits in the tree. For an edit, the node matching the
            // returned family and item is removed before it is added again, so the tree does not
            // gain a duplicate.
            if (isChanged && DisplayType != 1)
            {
                if (!IsNew)
                {
                    databaseSelectTree1.RemoveNode(family, item);
                }
                databaseSelectTree1.AddNewNode(family, item, column2, column3);
            }
            if (!IsNew)
            {
                tableUserDataLock.Unlock(DatabaseCode, SelectedItem, string.Empty);
            }
        }

        /// <summary>
        /// Detail dialog for part detail mode. It gets the part context and the selected item, and
        /// code 46 opens the model dialog while 47 opens the standard dialog. Any other code does
        /// nothing.
        /// </summary>
        private void LaunchPartDetailEditor(bool setIsNew)
        {
            IsNew = setIsNew;
            bool isSaved = false;
            if (DatabaseCode == 46)
            {
                PartDetailModel partDetailModel = new PartDetailModel();
                partDetailModel.PartNumber = PartNumber;
                partDetailModel.AlternateKey = AlternateKey;
                partDetailModel.Version = Version;
                partDetailModel.State = State;
                partDetailModel.Route = Route;
                partDetailModel.Operation = Operation;
                partDetailModel.DetailNumber = DetailNumber;
                partDetailModel.ItemName = SelectedItem;
                partDetailModel.IsNew = IsNew;
                if (partDetailModel.ShowDialog() == DialogResult.OK)
                {
                    isSaved = true;
                }
                else
                {
                    // A cancelled model dialog may carry an error message, which is shown only
                    // when it is not empty.
                    isSaved = false;
                    if (!string.IsNullOrEmpty(partDetailModel.ErrorMessage))
                    {
                        ErrorCatch.ShowErrorMessage("", "", partDetailModel.ErrorMessage);
                    }
                }
            }
            else if (DatabaseCode == 47)
            {
                PartDetailStandard partDetailStandard = new PartDetailStandard();
                partDetailStandard.PartNumber = PartNumber;
                partDetailStandard.AlternateKey = AlternateKey;
                partDetailStandard.Version = Version;
                partDetailStandard.State = State;
                partDetailStandard.Route = Route;
                partDetailStandard.Operation = Operation;
                partDetailStandard.DetailNumber = DetailNumber;
                partDetailStandard.ItemName = SelectedItem;
                partDetailStandard.IsNew = IsNew;
                partDetailStandard.WorkCenterNumber = workCenterNumber;
                partDetailStandard.Plant = Plant;
                if (partDetailStandard.ShowDialog() == DialogResult.OK)
                {
                    isSaved = true;
                }
            }
            // Each save moves on to the next detail slot and marks the part as changed. For
            // example, DetailNumber 3 and NewDetailsAdded 0 become 4 and 1, so the next detail
            // opens as number 4.
            if (isSaved)
            {
                NewDetailsAdded = NewDetailsAdded + 1;
                DetailNumber = DetailNumber + 1;
                new TablePart().UpdateHasChanged(PartNumber, AlternateKey, 0, 1, true);
            }
        }

        /// <summary>
        /// Delete requested from the tree. It is ignored when the Delete button is hidden or
        /// disabled. Unlike buttonDelete_Click, a subscriber here fully replaces the built-in
        /// delete, because ButtonNull is not checked.
        /// </summary>
        private void databaseSelectTree1_Delete(object sender, EventArgs e)
        {
            if (!ShowDelete || !buttonDelete1.Enabled)
            {
                return;
            }
            if (ButtonDelete != null)
            {
                ButtonDelete(sender, e);
                return;
            }
            Delete("");
        }

        /// <summary>
        /// Runs the external database editor and blocks until it exits, then reads the result it
        /// wrote to MyRegistry. The four values are cleared first so a result left by an earlier
        /// run cannot be read as this one's.
        /// </summary>
        private void LaunchMainExe(int setDatabaseCode, string setItem)
        {
            MyRegistry.DatabaseSelect_ActiveItemColumn1 = string.Empty;
            MyRegistry.DatabaseSelect_ActiveItemColumn2 = string.Empty;
            MyRegistry.DatabaseSelect_ActiveItemColumn3 = string.Empty;
            MyRegistry.DatabaseSelect_ActiveItemFamily = string.Empty;
            string itemArgument = setItem;
            if (itemArgument != null)
            {
                // Embedded double quotes are backslash-escaped so the item stays one quoted
                // argument. For example, an item written as 12"X is passed as "12\"X".
                itemArgument = itemArgument.Replace("\"", "\\\"");
            }
            string userName = GlobalVariables.GetUserName();
            string programFile = Path.Combine(MyRegistry.GetPathProgram(false), "MTDatabase.exe");
            // When this license option is set, a different executable in the same program folder
            // is started.
            if (new LicenseKey14(string.Empty, true).Option_OemALDADEX)
            {
                programFile = Path.Combine(MyRegistry.GetPathProgram(false), "OemDb.exe");
            }
            // Gives "code "item" "user"". For example, code 16, item ABC and user U produce 16
            // "ABC" "U".
            string arguments = string.Format("{0} \"{1}\" \"{2}\"", setDatabaseCode, itemArgument, userName);
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = programFile;
                    process.StartInfo.Arguments = arguments;
                    process.Start();
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                // A failed start is reported but not rethrown. The registry values are then still
                // empty, so the method returns below.
                ErrorCatch.ShowErrorMessage("DatabaseSelectPanel.cs", "LaunchMainExe()", ex.Message);
            }
            string item = MyRegistry.DatabaseSelect_ActiveItemColumn1;
            string column2 = MyRegistry.DatabaseSelect_ActiveItemColumn2;
            string column3 = MyRegistry.DatabaseSelect_ActiveItemColumn3;
            string family = MyRegistry.DatabaseSelect_ActiveItemFamily;
            // Empty means the editor saved nothing, so the tree is left alone.
            if (string.IsNullOrEmpty(item))
            {
                return;
            }
            // Only an edit of an existing item removes the old node; a new item has nothing to
            // replace. The new node is added only while the Database source radio is checked.
            if (!string.IsNullOrEmpty(setItem))
            {
                databaseSelectTree1.RemoveNode(family, SelectedItem);
            }
            if (checkDisplayDatabase1.Checked)
            {
                databaseSelectTree1.AddNewNode(family, item, column2, column3);
            }
        }

        /// <summary>
        /// Recomputes the ribbon buttons from the tree. It enables all of them, disables all for an
        /// empty tree, and disables Rename and Delete in library view. With family grouping, a
        /// selected node whose Name is empty, which marks a family header, disables every button
        /// except Report. A multi-selection disables Select, Edit, Rename and View Notes, and
        /// leaves Copy on only in library view.
        /// </summary>
        private void CheckButtons()
        {
            buttonSelect1.Enabled = true;
            buttonEdit1.Enabled = true;
            buttonCopy1.Enabled = true;
            buttonRename1.Enabled = true;
            buttonDelete1.Enabled = true;
            buttonPrint1.Enabled = true;
            buttonViewNote1.Enabled = true;
            if (databaseSelectTree1.Nodes.Count == 0)
            {
                buttonSelect1.Enabled = false;
                buttonEdit1.Enabled = false;
                buttonCopy1.Enabled = false;
                buttonRename1.Enabled = false;
                buttonDelete1.Enabled = false;
                buttonPrint1.Enabled = false;
                buttonViewNote1.Enabled = false;
                return;
            }
            if (DisplayType == 1)
            {
                buttonRename1.Enabled = false;
                buttonDelete1.Enabled = false;
            }
            if (databaseSelectTree1.GroupType == 0)
            {
                bool isFamilyNode = false;
                // With single selection, or at most one node selected, only SelectedNode is
                // checked. Otherwise every selected node is checked, and one family header among
                // them is enough to set the flag.
                if (!MultiSelect || databaseSelectTree1.SelectedNodes.Count <= 1)
                {
                    if (databaseSelectTree1.SelectedNode != null && string.IsNullOrEmpty(databaseSelectTree1.SelectedNode.Name))
                    {
                        isFamilyNode = true;
                    }
                }
                else if (databaseSelectTree1.SelectedNodes != null)
                {
                    foreach (DevComponents.AdvTree.Node node in databaseSelectTree1.SelectedNodes)
                    {
                        if (string.IsNullOrEmpty(node.Name))
                        {
                            isFamilyNode = true;
                        }
                    }
                }
                if (isFamilyNode)
                {
                    buttonSelect1.Enabled = false;
                    buttonEdit1.Enabled = false;
                    buttonCopy1.Enabled = false;
                    buttonRename1.Enabled = false;
                    buttonDelete1.Enabled = false;
                    buttonViewNote1.Enabled = false;
                    return;
                }
            }
            // Example: three library items selected leaves Copy enabled for CopyFromLibrary, while
            // Select and Edit are disabled.
            if (MultiSelect && databaseSelectTree1.SelectedNodes.Count > 1)
            {
                buttonSelect1.Enabled = false;
                buttonEdit1.Enabled = false;
                buttonCopy1.Enabled = DisplayType != 0;
                buttonRename1.Enabled = false;
                buttonViewNote1.Enabled = false;
            }
        }

        /// <summary>
        /// Shows or hides the image pane and saves the choice under the current registry keys. It
        /// also runs when the ShowImages setter changes the checkbox.
        /// </summary>
        private void checkShowImage_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            splitContainer1.Panel2Collapsed = !checkShowImage.Checked;
            MyRegistry.SetShowImage(RegistryGroupSectionKey, RegistryGroupEntryKey, checkShowImage.Checked);
        }

        /// <summary>
        /// The image source is 1 in database view and 2 in library view. Image type 1 is used for
        /// database code 22 and 0 for all others. DataImage draws into pictureBox1 and its result
        /// is returned.
        /// </summary>
        private bool ShowImage()
        {
            int imageType = 0;
            int imageSource = 1;
            if (DisplayType == 1)
            {
                imageSource = 2;
            }
            if (DatabaseCode == 22)
            {
                imageType = 1;
            }
            return new DataImage().Database2Display(imageType, SelectedItem, pictureBox1, imageSource);
        }
    }
}
