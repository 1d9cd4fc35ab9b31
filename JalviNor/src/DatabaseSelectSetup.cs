/*
 * Builds the settings for a database selection view from a numeric database code. The settings
 * cover which table and library table to read, which key and display columns to use, which action
 * buttons to show, and what the current user may do. SetupDatabase first resets the per-kind
 * properties to defaults. It then calls one private Setup_ method per known code, which overrides
 * what that kind needs and, when a user name is set, loads the user's rights into the shared
 * tableUser object. Finally it may replace GroupType and ShowImages with stored registry values,
 * then copies the loaded rights into the Rights* properties.
 */
using JalviNor.Tables.User;

namespace JalviNor
{
    /// <summary>
    /// One instance can be reused for several codes: each SetupDatabase call overwrites the
    /// per-kind values, but tableUser, IsPartOperation, IsPartDetail and RegistryGroupSectionKey
    /// carry over between calls.
    /// </summary>
    public class DatabaseSelectSetup
    {
        /// <summary>
        /// Lives as long as the instance and holds whatever the last SetDatabaseRights call loaded;
        /// the Setup_ methods fill it and the end of SetupDatabase reads it, so the call must
        /// happen inside the Setup_ method, before that final copy.
        /// </summary>
        readonly TableUser tableUser = new TableUser();

        /// <summary>
        /// Every property keeps its type default (null strings, zero counts, false flags) until
        /// SetupDatabase runs; note that this differs from the reset values, such as ColumnCount 1
        /// and GroupType 1.
        /// </summary>
        public DatabaseSelectSetup()
        {
        }

        /// <summary>
        /// When null or empty, each Setup_ method skips its rights lookup and SetupDatabase skips
        /// the rights copy, so every Rights* value stays false.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Stored even when the code has no matching case, in which case the other properties keep
        /// their reset values.
        /// </summary>
        public int DatabaseCode { get; set; }

        public int TreeListType { get; set; }

        /// <summary>
        /// Empty for codes whose Setup_ method assigns nothing and for TemplateDetail; an empty
        /// value also blocks the rights copy at the end of SetupDatabase.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Library counterpart of TableName; left empty by, among others, Part, Customer, Vendor,
        /// Service, Purchased, PlantSelect, WorkCenterProcess and WorkCenterStandard.
        /// </summary>
        public string TableNameLibrary { get; set; }

        /// <summary>
        /// Name of the stored procedure used to copy a record; Fixture and Gage set the same
        /// procedure, while PlantSelect, WorkCenterProcess and WorkCenterStandard leave it empty.
        /// </summary>
        public string StoredProcedure_Copy { get; set; }

        /// <summary>
        /// Set to true only by the MaterialHandling and Standard setups; every other kind keeps the
        /// reset value false.
        /// </summary>
        public bool EnableInLibraryFlag { get; set; }

        public string TableKey1 { get; set; }

        /// <summary>
        /// Only WorkCenterStandard sets a second key, pairing the work-center number in TableKey1
        /// with the process number here.
        /// </summary>
        public string TableKey2 { get; set; }

        public string TableColumn1 { get; set; }

        public string TableColumn2 { get; set; }

        public string TableColumn3 { get; set; }

        /// <summary>
        /// Reset to 1; setups set 2 or 3 alongside that many TableColumn and ColumnName values,
        /// though WorkCenterProcess keeps 1 with no table column at all.
        /// </summary>
        public int ColumnCount { get; set; }

        /// <summary>
        /// Header texts for the display columns; several kinds use MyColumn.Description for two
        /// headers at once.
        /// </summary>
        public string Column1Name { get; set; }

        public string Column2Name { get; set; }

        public string Column3Name { get; set; }

        public bool ShowSearchBar { get; set; }

        public bool ShowOptionImage { get; set; }

        public bool ShowSelect { get; set; }

        public bool ShowEdit { get; set; }

        public bool ShowNew { get; set; }

        public bool ShowCopy { get; set; }

        public bool ShowRename { get; set; }

        public bool ShowDelete { get; set; }

        public bool ShowViewNotes { get; set; }

        public bool ShowPrint { get; set; }

        public bool ShowHide { get; set; }

        public bool ShowHidden { get; set; }

        public bool MultiSelect { get; set; }

        public bool ShowNotSpecified { get; set; }

        public bool ShowGroupDropdown { get; set; }

        public bool ShowSourceDropdown { get; set; }

        /// <summary>
        /// Reset to 1; most kinds that show a group dropdown set 0. When both registry keys are
        /// present, this value is passed to the registry lookup and replaced by what it returns.
        /// </summary>
        public int GroupType { get; set; }

        public int SourceType { get; set; }

        public bool ShowImages { get; set; }

        /// <summary>
        /// Not cleared by SetupDatabase: only the caller, or WorkCenterProcess and
        /// WorkCenterStandard when IsPartDetail is true, set it, and the value then stays for later
        /// calls on the same instance.
        /// </summary>
        public string RegistryGroupSectionKey { get; set; }

        /// <summary>
        /// Reset to empty on each call; a Setup_ method sets it to a "DatabaseSelect.&lt;kind&gt;"
        /// entry name, and the registry read only happens when RegistryGroupSectionKey is also
        /// non-empty.
        /// </summary>
        public string RegistryGroupEntryKey { get; set; }

        /// <summary>
        /// The six Rights* values are reset to false and only filled at the very end of
        /// SetupDatabase, from tableUser.
        /// </summary>
        public bool RightsCreate { get; set; }

        public bool RightsRead { get; set; }

        public bool RightsModify { get; set; }

        public bool RightsDelete { get; set; }

        public bool RightsPrint { get; set; }

        public bool RightsLibrary { get; set; }

        /// <summary>
        /// Read by Setup_WorkCenter and never reset here, so it must be set before SetupDatabase is
        /// called.
        /// </summary>
        public bool IsPartOperation { get; set; }

        /// <summary>
        /// Read by Setup_WorkCenterProcess and Setup_WorkCenterStandard and never reset here, so it
        /// must be set before SetupDatabase is called.
        /// </summary>
        public bool IsPartDetail { get; set; }

        public void SetupDatabase(int setDatabaseCode, string setUserName)
        {
            UserName = setUserName;
            DatabaseCode = setDatabaseCode;

            // Resets the per-kind values so nothing from a previous call leaks into this one; each
            // Setup_ method then overrides only what differs. RegistryGroupSectionKey,
            // IsPartOperation and IsPartDetail are not in this list.
            TableName = string.Empty;
            TableNameLibrary = string.Empty;
            StoredProcedure_Copy = string.Empty;
            EnableInLibraryFlag = false;
            TableKey1 = string.Empty;
            TableKey2 = string.Empty;
            TableColumn1 = string.Empty;
            TableColumn2 = string.Empty;
            TableColumn3 = string.Empty;
            ColumnCount = 1;
            Column1Name = string.Empty;
            Column2Name = string.Empty;
            Column3Name = string.Empty;

            // The default view shows only the search bar and the Select action; every other action
            // button starts hidden.
            ShowSearchBar = true;
            ShowOptionImage = false;
            ShowSelect = true;
            ShowEdit = false;
            ShowNew = false;
            ShowCopy = false;
            ShowRename = false;
            ShowDelete = false;
            ShowViewNotes = false;
            ShowPrint = false;
            ShowHide = false;
            ShowHidden = false;
            MultiSelect = false;
            ShowNotSpecified = false;
            ShowGroupDropdown = false;
            ShowSourceDropdown = false;
            GroupType = 1;
            SourceType = 0;
            ShowImages = false;
            RegistryGroupEntryKey = string.Empty;

            RightsCreate = false;
            RightsRead = false;
            RightsModify = false;
            RightsDelete = false;
            RightsPrint = false;
            RightsLibrary = false;

            // Codes are not contiguous, and eight of them map to Setup_ methods that assign
            // nothing, so those kinds keep exactly the reset values.
            switch (setDatabaseCode)
            {
                case 1: // Part
                    Setup_Part();
                    break;
                case 9: //Customer
                    Setup_Customer();
                    break;
                case 22: // CostModel
                    Setup_CostModel();
                    break;
                case 26: // CostModelTable
                    Setup_CostModelTable();
                    break;
                case 53: // CostModelTableColumn
                    Setup_CostModelTableColumn();
                    break;
                case 52: // CostModelTableRow
                    Setup_CostModelTableRow();
                    break;
                case 19: // Engineering
                    Setup_Engineering();
                    break;
                case 25: //ExportScript
                    Setup_ExportScript();
                    break;
                case 15: // Fixture
                    Setup_Fixture();
                    break;
                case 16: // Gage
                    Setup_Gage();
                    break;
                case 17: // GageFrequency
                    Setup_GageFrequency();
                    break;
                case 7: // IqBuilder
                    Setup_IqBuilder();
                    break;
                case 8: // Material
                    Setup_Material();
                    break;
                case 18: // MaterialHandling
                    Setup_MaterialHandling();
                    break;
                case 13: // Notes
                    Setup_Notes();
                    break;
                case 20: // Plant
                    Setup_Plant();
                    break;
                case 11: // Purchased
                    Setup_Purchased();
                    break;
                case 24: //Salesperson
                    Setup_Salesperson();
                    break;
                case 12: // Service
                    Setup_Service();
                    break;
                case 14: // SpeedFeed
                    Setup_SpeedFeed();
                    break;
                case 6: // Standard
                    Setup_Standard();
                    break;
                case 23: //Terms
                    Setup_Terms();
                    break;
                case 10: // Vendor
                    Setup_Vendor();
                    break;
                case 5: // WorkCenter
                    Setup_WorkCenter();
                    break;
                case 55: // TemplateDetail
                    Setup_TemplateDetail();
                    break;
                case 51: // ToolMaterial
                    Setup_ToolMaterial();
                    break;
                case 46: // WorkCenterProcess
                    Setup_WorkCenterProcess();
                    break;
                case 47: // WorkCenterStandard
                    Setup_WorkCenterStandard();
                    break;
                case 49: // PlantSelect                
                    Setup_PlantSelect();
                    break;
                default:
                    // An unknown code, such as 2, reports an error and returns at once, skipping
                    // the registry read and the rights copy; the properties keep their reset
                    // values.
                    ErrorCatch.SetMessage((int)ErrorCatch.ErrorModeEnum.MessageError, string.Empty, "DatabaseSelect", "Code not set up in DatabaseSelectSetup.cs", "");
                    return;
            }

            // Both keys are needed. For example, CostModel sets only the entry key, so without a
            // caller-set section key GroupType stays 0. WorkCenterProcess with IsPartDetail sets
            // the section to MyTables.Part, so its GroupType of 1 is replaced by the stored value.
            if (!string.IsNullOrEmpty(RegistryGroupSectionKey))
            {
                if (!string.IsNullOrEmpty(RegistryGroupEntryKey))
                {
                    // The kind's own GroupType is passed as the third argument, and the returned
                    // value replaces it.
                    GroupType = MyRegistry.GetViewFamily(RegistryGroupSectionKey, RegistryGroupEntryKey, GroupType);
                    ShowImages = MyRegistry.GetShowImage(RegistryGroupSectionKey, RegistryGroupEntryKey);
                }
            }

            // The Rights* values come from the most recent SetDatabaseRights call on tableUser.
            // Kinds whose setup makes no such call, such as PlantSelect, TemplateDetail and the
            // kinds with an empty TableName, keep the false defaults.
            if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(TableName) && setDatabaseCode != 49)
            {
                RightsCreate = tableUser.RightsDatabaseCreate;
                RightsRead = tableUser.RightsDatabaseRead;
                RightsModify = tableUser.RightsDatabaseModify;
                RightsDelete = tableUser.RightsDatabaseDelete;
                RightsPrint = tableUser.RightsDatabasePrint;
                RightsLibrary = tableUser.RightsDatabaseLibrary;
            }
        }

        /// <summary>
        /// Part shows Copy, Rename and Delete but not New or Edit, and sets no registry entry key,
        /// so GroupType stays at 1 and no registry read happens.
        /// </summary>
        private void Setup_Part()
        {
            TableName = MyTables.Part;
            StoredProcedure_Copy = "MTSE.Part_Save_CopyOfCode";

            // A license object is built on every Part setup; its Option_OemHCL flag chooses
            // between a two-column layout and a three-column layout that adds a combined
            // description-and-revision column.
            LicenseKey14 licenseKey = new LicenseKey14(string.Empty, true);

            if (licenseKey.Option_OemHCL)
            {
                TableKey1 = "Number";
                TableColumn1 = "Number";
                TableColumn2 = "Description";
                ColumnCount = 2;
                Column1Name = "Number";
                Column2Name = "Description";
            }
            else
            {
                TableKey1 = "Number";
                TableColumn1 = "Number";
                TableColumn2 = "Description&Revision";
                TableColumn3 = "Description";
                ColumnCount = 3;
                Column1Name = "Number";
                Column2Name = "Description, Description + Rev";
                Column3Name = "Description";
            }
            
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                // Rights are looked up under the same MyTables.Part name used for TableName.
                tableUser.SetDatabaseRights(UserName, MyTables.Part);
            }
        }

        /// <summary>
        /// Uses a literal table name, keys on Number and shows the Name column under a
        /// "Description" header.
        /// </summary>
        private void Setup_Customer()
        {
            TableName = "Customer";
            StoredProcedure_Copy = "MTSE.Customer_Save_CopyOfNumber";
            TableKey1 = "Number";
            TableColumn1 = "Number";
            TableColumn2 = "Name";
            ColumnCount = 2;
            Column1Name = "Number";
            Column2Name = "Description";
            ShowPrint = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowPrint = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Customer");
            }
        }

        /// <summary>
        /// The key column Code2 gets the header "Description", while the second column uses the
        /// same MyColumn.CostModelDescription value as both column and header.
        /// </summary>
        private void Setup_CostModel()
        {
            TableName = MyTables.CostModel;
            TableNameLibrary = "LibraryCostModel";
            StoredProcedure_Copy = "MTSE.CostModel_Save_CopyOfCode";
            TableKey1 = "Code2";
            TableColumn1 = "Code2";
            TableColumn2 = MyColumn.CostModelDescription;
            ColumnCount = 2;
            Column1Name = "Description";
            Column2Name = MyColumn.CostModelDescription;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowOptionImage = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.CostModel";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "CostModel");
            }
        }

        /// <summary>
        /// Only one column is set, so ColumnCount keeps its reset value of 1. Rights come from the
        /// "CostModel" table rather than the model-table name, and no registry entry key is set.
        /// </summary>
        private void Setup_CostModelTable()
        {
            TableName = MyTables.CostModelTable;
            TableNameLibrary = "LibraryCostModelTable";
            StoredProcedure_Copy = "MTSE.CostModelTable_Save_CopyOfCode";
            TableKey1 = "Number";
            TableColumn1 = "Number";
            ShowOptionImage = false;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowSourceDropdown = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "CostModel");
            }
        }

        /// <summary>
        /// Assigns nothing: code 53 keeps every reset value, and with TableName empty the rights
        /// copy is skipped, so all Rights* stay false.
        /// </summary>
        private void Setup_CostModelTableColumn()
        {
        }

        /// <summary>
        /// Assigns nothing: code 52 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_CostModelTableRow()
        {
        }

        /// <summary>
        /// Assigns nothing: code 19 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_Engineering()
        {
        }

        /// <summary>
        /// No registry entry key is set, so the reset GroupType of 1 stays in place.
        /// </summary>
        private void Setup_ExportScript()
        {
            TableName = MyTables.ExportScript;
            TableNameLibrary = "LibraryExportScript";
            StoredProcedure_Copy = "MTSE.ExportScript_Save_CopyOfCode";
            TableKey1 = "Code3";
            TableColumn1 = "Code3";
            TableColumn2 = MyColumn.CostModelDescription;
            ColumnCount = 2;
            Column1Name = "Expot File Name";
            Column2Name = "Description";
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowSourceDropdown = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                // Rights for export scripts come from the "Standard" table.
                tableUser.SetDatabaseRights(UserName, "Standard");
            }
        }

        /// <summary>
        /// Shares its library table and copy procedure with Gage; only TableName, the registry
        /// entry key and the rights table differ.
        /// </summary>
        private void Setup_Fixture()
        {
            TableName = MyTables.Fixture;
            TableNameLibrary = "LibraryGageFixture";
            StoredProcedure_Copy = "MTSE.Gage_Save_CopyOfCode";
            TableKey1 = MyColumn.NumberCode;
            TableColumn1 = MyColumn.NumberCode;
            TableColumn2 = MyColumn.CostModelDescription;
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = "Description";
            Column3Name = "Description";
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.Fixture";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Fixture");
            }
        }

        /// <summary>
        /// Mirrors Setup_Fixture apart from the table name, the registry entry key and the rights
        /// table.
        /// </summary>
        private void Setup_Gage()
        {
            TableName = MyTables.Gage;
            TableNameLibrary = "LibraryGageFixture";
            StoredProcedure_Copy = "MTSE.Gage_Save_CopyOfCode";
            TableKey1 = MyColumn.NumberCode;
            TableColumn1 = MyColumn.NumberCode;
            TableColumn2 = MyColumn.CostModelDescription;
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = "Description";
            Column3Name = "Description";
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.Gage";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Gage");
            }
        }

        /// <summary>
        /// Keys on MyColumn.Code and uses MyColumn.Description as both column headers.
        /// </summary>
        private void Setup_GageFrequency()
        {
            TableName = MyTables.GageFrequency;
            TableNameLibrary = "LibraryGageFrequency";
            StoredProcedure_Copy = "MTSE.GageFrequency_Save_CopyOfCode";
            TableKey1 = MyColumn.Code;
            TableColumn1 = MyColumn.Code;
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.GageFrequency";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "GageFrequency");
            }
        }

        /// <summary>
        /// Assigns nothing: code 7 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_IqBuilder()
        {

        }

        /// <summary>
        /// Like Gage and Fixture, shows a three-column layout, but it has its own library table and
        /// copy procedure.
        /// </summary>
        private void Setup_Material()
        {
            TableName = MyTables.Material;
            TableNameLibrary = "LibraryMaterial";
            StoredProcedure_Copy = "MTSE.Material_Save_CopyOfCode";
            TableKey1 = MyColumn.NumberCode;
            TableColumn1 = MyColumn.NumberCode;
            TableColumn2 = MyColumn.CostModelDescription;
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = "Description";
            Column3Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.Material";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Material");
            }
        }

        /// <summary>
        /// Unlike most grouped kinds, it leaves GroupType at the reset value 1, which is then the
        /// value passed to the registry lookup.
        /// </summary>
        private void Setup_MaterialHandling()
        {
            TableName = MyTables.MaterialHandling;
            TableNameLibrary = "LibraryMaterialHandling";
            StoredProcedure_Copy = "MTSE.MaterialHandling_Save_CopyOfCode";
            EnableInLibraryFlag = true;
            TableKey1 = MyColumn.Code;
            TableColumn1 = MyColumn.Code;
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            RegistryGroupEntryKey = "DatabaseSelect.MaterialHandling";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "MaterialHandling");
            }
        }

        /// <summary>
        /// Assigns nothing: code 13 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_Notes()
        {
        }

        /// <summary>
        /// Its library name carries an "MTLI." prefix, unlike the other library tables. No group
        /// dropdown or registry entry key is set, so no registry read happens.
        /// </summary>
        private void Setup_Plant()
        {
            TableName = MyTables.Plant;
            TableNameLibrary = "MTLI.LibraryPlant";
            StoredProcedure_Copy = "MTSE.Plant_Save_CopyOfCode";
            TableKey1 = "PlantName";
            TableColumn1 = "PlantName";
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowSourceDropdown = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Plant");
            }
        }

        /// <summary>
        /// Uses the same table and key as Plant but as a pick-only list with a "not specified"
        /// choice. Several assignments repeat reset values. It never loads rights, and code 49 is
        /// excluded from the rights copy, so Rights* stay false.
        /// </summary>
        private void Setup_PlantSelect()
        {
            TableName = MyTables.Plant;
            TableNameLibrary = string.Empty;
            StoredProcedure_Copy = string.Empty;
            TableKey1 = "PlantName";
            TableColumn1 = "PlantName";
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = false;
            ShowNew = false;
            ShowCopy = false;
            ShowRename = false;
            ShowDelete = false;
            ShowViewNotes = false;
            ShowNotSpecified = true;
            ShowPrint = true;
            ShowSourceDropdown = false;
        }

        /// <summary>
        /// Has a copy procedure but no library table. Edit stays hidden, and rights are looked up
        /// under MyTables.Purchased.
        /// </summary>
        private void Setup_Purchased()
        {
            TableName = MyTables.Purchased;
            TableNameLibrary = string.Empty;
            StoredProcedure_Copy = "MTSE.Purchased_Save_CopyOfCode";
            TableKey1 = MyColumn.NumberCode;
            TableColumn1 = MyColumn.NumberCode;
            TableColumn2 = MyColumn.CostModelDescription;
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = "Description";
            Column3Name = "Description";
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.Purchased";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, MyTables.Purchased);
            }
        }

        /// <summary>
        /// Assigns nothing: code 24 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_Salesperson()
        {
        }

        /// <summary>
        /// Shows a group dropdown but sets no registry entry key, so GroupType stays at the reset
        /// value 1 with no registry read.
        /// </summary>
        private void Setup_Service()
        {
            TableName = MyTables.Service;
            StoredProcedure_Copy = "MTSE.Service_Save_CopyOfCode";
            TableKey1 = MyColumn.NumberCode;
            TableColumn1 = MyColumn.NumberCode;
            TableColumn2 = MyColumn.CostModelDescription;
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = "Description";
            Column3Name = "Description";
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, MyTables.Service);
            }
        }

        /// <summary>
        /// Unlike its siblings, View Notes stays hidden.
        /// </summary>
        private void Setup_SpeedFeed()
        {
            TableName = MyTables.SpeedFeed;
            TableNameLibrary = "LibrarySpeedFeed";
            StoredProcedure_Copy = "MTSE.Speedfeed_Save_CopyOfCode";
            TableKey1 = MyColumn.Code;
            TableColumn1 = MyColumn.Code;
            TableColumn2 = MyColumn.CostModelDescription;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.SpeedFeed";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "SpeedFeed");
            }
        }

        /// <summary>
        /// Keys on "FEID", sets EnableInLibraryFlag and leaves GroupType at 1 as the value passed
        /// to the registry lookup.
        /// </summary>
        private void Setup_Standard()
        {
            TableName = MyTables.Standard;
            TableNameLibrary = "LibraryStandard";
            StoredProcedure_Copy = "MTSE.Standard_Save_CopyOfCode";
            EnableInLibraryFlag = true;
            TableKey1 = "FEID";
            TableColumn1 = "FEID";
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            RegistryGroupEntryKey = "DatabaseSelect.Standard";

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Standard");
            }
        }

        /// <summary>
        /// Sets no TableName, so no rights are loaded or copied. The registry read for its entry
        /// key only happens if RegistryGroupSectionKey was set before the call.
        /// </summary>
        private void Setup_TemplateDetail()
        {
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowGroupDropdown = true;
            RegistryGroupEntryKey = "DatabaseSelect.TemplateDetail";
        }

        /// <summary>
        /// Assigns nothing: code 23 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_Terms()
        {
        }

        /// <summary>
        /// Assigns nothing: code 51 keeps the reset values, including an empty TableName and false
        /// rights.
        /// </summary>
        private void Setup_ToolMaterial()
        {

        }

        /// <summary>
        /// Mirrors Setup_Customer: a literal table name, a Number key and a Name column, with Edit
        /// hidden and no library table.
        /// </summary>
        private void Setup_Vendor()
        {
            TableName = "Vendor";
            StoredProcedure_Copy = "MTSE.Vendor_Save_CopyOfNumber";
            TableKey1 = "Number";
            TableColumn1 = "Number";
            TableColumn2 = "Name";
            ColumnCount = 2;
            Column1Name = "Number";
            Column2Name = "Description";
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowPrint = true;

            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "Vendor");
            }
        }

        private void Setup_WorkCenter()
        {
            TableName = MyTables.WorkCenter;
            TableNameLibrary = "LibraryWorkCenter";
            StoredProcedure_Copy = "MTSE.WorkCenter_Save_CopyOfCode";
            // The brackets quote column names that contain a space, so they are passed as written
            // into whatever query text uses them.
            TableKey1 = "[Item Number]";
            TableColumn1 = "[Item Number]";
            TableColumn2 = "[Item Name]";
            TableColumn3 = MyColumn.Description;
            ColumnCount = 3;
            Column1Name = "Number";
            Column2Name = MyColumn.Description;
            Column3Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowPrint = true;
            MultiSelect = false;
            ShowGroupDropdown = true;
            ShowSourceDropdown = true;
            GroupType = 0;
            RegistryGroupEntryKey = "DatabaseSelect.WorkCenter";
                        
            // When chosen from a part operation, the view becomes pick-only. These assignments
            // undo the true values set just above, leaving only the search bar and Select.
            if (IsPartOperation)
            {
                ShowEdit = false;
                ShowNew = false;
                ShowCopy = false;
                ShowRename = false;
                ShowDelete = false;
                ShowViewNotes = false;
                ShowPrint = false;
            }
                        
            if (!string.IsNullOrEmpty(UserName))
            {
                // WorkCenterProcess and WorkCenterStandard also load their rights from
                // "WorkCenter".
                tableUser.SetDatabaseRights(UserName, "WorkCenter");
            }
        }

        /// <summary>
        /// Clears keys and columns explicitly and sets no copy procedure, showing a single
        /// description column. GroupType is set to 1 explicitly.
        /// </summary>
        private void Setup_WorkCenterProcess()
        {
            TableName = MyTables.WorkCenterProcess;
            TableNameLibrary = string.Empty;
            TableKey1 = string.Empty;
            TableKey2 = string.Empty;
            TableColumn1 = string.Empty;
            TableColumn2 = string.Empty;
            ColumnCount = 1;
            Column1Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowGroupDropdown = true;
            GroupType = 1;
            RegistryGroupEntryKey = "DatabaseSelect.WorkCenterProcess";

            // Inside part detail, the registry section becomes MyTables.Part, which turns on the
            // registry read, and all editing actions are hidden. The section key is not cleared on
            // later calls.
            if (IsPartDetail)
            {
                RegistryGroupSectionKey = MyTables.Part;
                ShowEdit = false;
                ShowNew = false;
                ShowCopy = false;
                ShowRename = false;
                ShowDelete = false;
                ShowViewNotes = false;
                ShowPrint = false;
            }
                        
            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "WorkCenter");
            }
        }

        /// <summary>
        /// Uses a two-part key of work-center number and process number, while only the process
        /// number and description are displayed.
        /// </summary>
        private void Setup_WorkCenterStandard()
        {
            TableName = MyTables.WorkCenterStandard;
            TableNameLibrary = string.Empty;
            TableKey1 = MyColumn.WorkCenterNumber;
            TableKey2 = MyColumn.ProcessNumber;
            TableColumn1 = MyColumn.ProcessNumber;
            TableColumn2 = MyColumn.Description;
            ColumnCount = 2;
            Column1Name = MyColumn.Description;
            Column2Name = MyColumn.Description;
            ShowEdit = true;
            ShowNew = true;
            ShowCopy = true;
            ShowRename = true;
            ShowDelete = true;
            ShowViewNotes = true;
            ShowGroupDropdown = true;
            RegistryGroupEntryKey = "DatabaseSelect.WorkCenterStandard";

            // Same part-detail override as WorkCenterProcess: it sets the Part registry section,
            // which persists, and hides every editing action.
            if (IsPartDetail)
            {
                RegistryGroupSectionKey = MyTables.Part;
                ShowEdit = false;
                ShowNew = false;
                ShowCopy = false;
                ShowRename = false;
                ShowDelete = false;
                ShowViewNotes = false;
                ShowPrint = false;
            }
            
            if (!string.IsNullOrEmpty(UserName))
            {
                tableUser.SetDatabaseRights(UserName, "WorkCenter");
            }
        }


    }
}
