/*
 * Loads, saves and manages part records in tblPart, where each part is keyed by part number,
 * alternate key and version and has a stored row with state 0 and, while open for editing, a
 * working row with state 1. Opening takes a user lock, may copy the state 0 row to state 1, and
 * loads the working row into this instance's properties. Saving replaces the state 0 row with the
 * working row through Copy, and closing can prompt to save, releases or deletes the lock, and
 * removes the working row. Most queries are SQL text with wrapped key values spliced in, and each
 * call opens its own connection from the string built in the constructor. Other methods search
 * parts, read single columns, gather linked part numbers from tblPartItem into myAssemblyParts,
 * and fill value lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using JalviNor.Tables.User;

namespace JalviNor.Tables.Part
{
    /// <summary>
    /// The class is both the in-memory copy of one tblPart row, held in the public properties, and
    /// a set of operations on rows. Most methods take the key as arguments and work on the database
    /// directly, while GetData and StoreData move data between the properties and the row chosen by
    /// PartNumber, AlternateKey, Version and State.
    /// </summary>
    public class TablePart
    {
        /// <summary>
        /// Built once in the constructor; every database method opens and disposes its own
        /// SqlConnection with it, so no connection is held between calls.
        /// </summary>
        private readonly string sqlConnectString;

        /// <summary>
        /// Helper that runs SQL text for counts, deletes and single-value reads; callers here treat
        /// its bool results as success or failure.
        /// </summary>
        private readonly Table table = new Table();

        /// <summary>
        /// Used only in the constructor to build sqlConnectString.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// Flat list for the detail view, cleared and refilled by FillPartViewStruct each time a
        /// part is opened.
        /// </summary>
        private readonly List<PartViewStruct> myPartViewStruct = new List<PartViewStruct>();

        /// <summary>
        /// AssemblyDelete clears this list before building it, but Assembly_BuildArray only
        /// appends, so results from earlier calls stay unless a caller clears the list first.
        /// </summary>
        public readonly List<AssemblyParts> myAssemblyParts = new List<AssemblyParts>();

        /// <summary>
        /// Cleared at the start of each FillSearchList call and then filled with one entry per row
        /// the search returns.
        /// </summary>
        public readonly List<SearchResults> mySearchResults = new List<SearchResults>();

        /// <summary>
        /// Set by Copy, Delete, FillSearchList and the FillList methods when they fail; nothing
        /// here resets it, so a message can outlive the call that set it.
        /// </summary>
        public string ErrorMessage { get; private set; }
        /// <summary>
        /// Returns the live list instance, so a reference taken earlier sees the contents of the
        /// latest FillPartViewStruct call.
        /// </summary>
        public List<PartViewStruct> MyPartViewStruct
        {
            get
            {
                return myPartViewStruct;
            }
        }

        /// <summary>
        /// Type tag that FillPartViewStruct gives each operation entry in PartViewStruct.
        /// </summary>
        public int Type_Operation
        {
            get { return 0; }
        }

        /// <summary>
        /// Type tag for the detail entries that FillPartViewStruct places after their operation.
        /// </summary>
        public int Type_Detail_CostModel
        {
            get { return 1; }
        }

        /// <summary>
        /// PartNumber, AlternateKey, Version and State together pick one row in the where clauses
        /// of GetData and StoreData; StoreData uses their current values to choose between insert
        /// and update.
        /// </summary>
        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// GetPartState reads 0 as the normal row and 1 as the working copy, and the copy methods
        /// move rows between these two values; the constructor starts at 1.
        /// </summary>
        public int State { get; set; }

        public string PartName { get; set; }

        public string CustomerNumber { get; set; }

        public string JobNumber { get; set; }

        public string Revision { get; set; }

        public string Drawing { get; set; }

        public string Estimator { get; set; }

        /// <summary>
        /// Non-nullable, so StoreData always sends a real date for it; the constructor sets the
        /// current time.
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// The nullable dates are only changed by GetData when the column is not NULL; StoreData
        /// writes a null here as a database NULL.
        /// </summary>
        public DateTime? DateChanged { get; set; }

        public DateTime? DateDue { get; set; }

        public string Salesperson { get; set; }

        public string ApprovedBy { get; set; }

        public DateTime? DateApproved { get; set; }

        public int CompletionState { get; set; }

        public string DefaultPlant { get; set; }

        /// <summary>
        /// StoreData writes each bool property as 1 or 0, and GetData reads them back with
        /// Convert.ToBoolean.
        /// </summary>
        public bool LockPrice { get; set; }

        public bool MasterPartFlag { get; set; }

        public bool HideFlag { get; set; }

        public int DefaultUnit { get; set; }

        public string Password { get; set; }

        public int PrivatePublicFlag { get; set; }

        public string ChangedBy { get; set; }

        public int DefaultView { get; set; }

        public string Note { get; set; }

        public string View_Plant { get; set; }

        public double View_Quantity { get; set; }

        public bool UpdateTotals { get; set; }

        public int Model_PartType { get; set; }

        public int Model_PartTypeSub { get; set; }

        public string Model_TemplateName { get; set; }

        public string Model_FileName1 { get; set; }

        public string Model_FileName2 { get; set; }

        /// <summary>
        /// Dirty flag kept in the row itself: ClosePart reads it from the working row to decide
        /// whether to prompt, and SavePart sets it to false on both rows.
        /// </summary>
        public bool HasChanged { get; set; }

        public int MaterialIndex_Last { get; set; }


        /// <summary>
        /// Builds the connection string and sets defaults for a new working row: alternate key
        /// "Default", state 1, DateCreated now, the other dates null, UpdateTotals on and
        /// HasChanged off.
        /// </summary>
        public TablePart()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(@"MightyTransmitter");

            AlternateKey = "Default";

            State = 1;
            DateCreated = DateTime.Now;
            DateChanged = null;
            DateDue = null;
            DateApproved = null;

            UpdateTotals = true;
            HasChanged = false;
            MaterialIndex_Last = 0;
        }

        /// <summary>
        /// Loads the row matching all four key values into the properties. It returns false only
        /// when an exception occurs, after showing the error; finding no row still returns true
        /// with the properties unchanged.
        /// </summary>
        public bool GetData(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            // String keys are wrapped by StringFunctions.ConvertToDoubleQuotes and spliced
            // straight into the SQL text, while version and state go in as plain numbers; the
            // other hand-built queries in this class follow the same pattern.
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select [RowId],
            [PartNumber],
            [AlternateKey],
            [Version],
            [State],
            [PartName],
            [CustomerNumber],
            [JobNumber],
            [Revision],
            [Drawing],
            [Estimator],
            [DateCreated],
            [DateChanged],
            [DateDue],
            [Salesperson],
            [ApprovedBy],
            [DateApproved],
            [CompletionState],
            [DefaultPlant],
            [LockPrice],
            [MasterPartFlag],
            [HideFlag],
            [DefaultUnit],
            [Password],
            [PrivatePublicFlag],
            [ChangedBy],
            [DefaultView],
            [Note],
            [View_Plant],
            [View_Quantity],
            [UpdateTotals],
            [Model_PartType],
            [Model_PartTypeSub],
            [Model_TemplateName],
            [Model_FileName1],
            [Model_FileName2],
            [HasChanged],
            [MaterialIndex_Last] 
            from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};"
                , setPartNumberEncapsulate
                , setAlternateKeyEncapsulate
                , setVersion
                , setState);

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            // Each row read is assigned in turn, so with no match the properties
                            // keep their earlier values and with several matches the last row
                            // wins.
                            while (reader.Read())
                            {
                                PartNumber = reader["PartNumber"].ToString();
                                AlternateKey = reader["AlternateKey"].ToString();
                                // Integer columns go through Convert.ToInt16, so a stored value
                                // outside -32768..32767 raises an OverflowException, which the
                                // catch turns into a false result.
                                Version = Convert.ToInt16(reader["Version"]);
                                State = Convert.ToInt16(reader["State"]);
                                PartName = reader["PartName"].ToString();
                                CustomerNumber = reader["CustomerNumber"].ToString();
                                JobNumber = reader["JobNumber"].ToString();
                                Revision = reader["Revision"].ToString();
                                Drawing = reader["Drawing"].ToString();
                                Estimator = reader["Estimator"].ToString();

                                // A database NULL turns into an empty string, so null date columns
                                // are skipped and the property keeps what it held before, such as
                                // null from the constructor or a date from an earlier GetData.
                                if (!string.IsNullOrEmpty(reader["DateCreated"].ToString()))
                                    DateCreated = Convert.ToDateTime(reader["DateCreated"]);

                                if (!string.IsNullOrEmpty(reader["DateChanged"].ToString()))
                                    DateChanged = Convert.ToDateTime(reader["DateChanged"]);

                                if (!string.IsNullOrEmpty(reader["DateDue"].ToString()))
                                    DateDue = Convert.ToDateTime(reader["DateDue"]);

                                Salesperson = reader["Salesperson"].ToString();
                                ApprovedBy = reader["ApprovedBy"].ToString();

                                if (!string.IsNullOrEmpty(reader["DateApproved"].ToString()))
                                    DateApproved = Convert.ToDateTime(reader["DateApproved"]);

                                CompletionState = Convert.ToInt16(reader["CompletionState"]);
                                DefaultPlant = reader["DefaultPlant"].ToString();
                                // Convert.ToBoolean throws on DBNull, so a NULL in one of these
                                // bit columns ends the read through the catch; HasChanged is the
                                // only flag read with a NULL guard.
                                LockPrice = Convert.ToBoolean(reader["LockPrice"]);
                                MasterPartFlag = Convert.ToBoolean(reader["MasterPartFlag"]);
                                HideFlag = Convert.ToBoolean(reader["HideFlag"]);
                                DefaultUnit = Convert.ToInt16(reader["DefaultUnit"]);
                                Password = reader["Password"].ToString();
                                PrivatePublicFlag = Convert.ToInt16(reader["PrivatePublicFlag"]);
                                ChangedBy = reader["ChangedBy"].ToString();
                                DefaultView = Convert.ToInt16(reader["DefaultView"]);
                                Note = reader["Note"].ToString();
                                View_Plant = reader["View_Plant"].ToString();
                                View_Quantity = Convert.ToDouble(reader["View_Quantity"]);
                                UpdateTotals = Convert.ToBoolean(reader["UpdateTotals"]);
                                Model_PartType = Convert.ToInt16(reader["Model_PartType"]);
                                Model_PartTypeSub = Convert.ToInt16(reader["Model_PartTypeSub"]);
                                Model_TemplateName = reader["Model_TemplateName"].ToString();
                                Model_FileName1 = reader["Model_FileName1"].ToString();
                                Model_FileName2 = reader["Model_FileName2"].ToString();

                                if (!string.IsNullOrEmpty(reader["HasChanged"].ToString()))
                                    HasChanged = Convert.ToBoolean(reader["HasChanged"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and false is returned; properties assigned before
                // the failing column keep their new values.
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: GetData", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the current properties to tblPart, inserting a new row when none has this key and
        /// updating it otherwise. Returns false only when the statement throws, after showing the
        /// error.
        /// </summary>
        public bool StoreData()
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string setPartNameEncapsulate = StringFunctions.ConvertToDoubleQuotes(PartName);
            string setCustomerNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(CustomerNumber);
            string setJobNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(JobNumber);
            string setRevisionEncapsulate = StringFunctions.ConvertToDoubleQuotes(Revision);
            string setDrawingEncapsulate = StringFunctions.ConvertToDoubleQuotes(Drawing);
            string setEstimatorEncapsulate = StringFunctions.ConvertToDoubleQuotes(Estimator);
            string setSalespersonEncapsulate = StringFunctions.ConvertToDoubleQuotes(Salesperson);
            string setApprovedByEncapsulate = StringFunctions.ConvertToDoubleQuotes(ApprovedBy);
            string setDefaultPlantEncapsulate = StringFunctions.ConvertToDoubleQuotes(DefaultPlant);
            string setPasswordEncapsulate = StringFunctions.ConvertToDoubleQuotes(Password);
            string setChangedByEncapsulate = StringFunctions.ConvertToDoubleQuotes(ChangedBy);
            string setNoteEncapsulate = StringFunctions.ConvertToDoubleQuotes(Note);
            string setView_PlantEncapsulate = StringFunctions.ConvertToDoubleQuotes(View_Plant);
            string setModel_FileName1Encapsulate = StringFunctions.ConvertToDoubleQuotes(Model_FileName1);
            string setModel_TemplateNameEncapsulate = StringFunctions.ConvertToDoubleQuotes(Model_TemplateName);
            string setModel_FileName2Encapsulate = StringFunctions.ConvertToDoubleQuotes(Model_FileName2);

            // Flags become 1 or 0 so they can be formatted into the SQL text for the bit columns.
            int setLockPriceInt = LockPrice ? 1 : 0;
            int setMasterPartFlagInt = MasterPartFlag ? 1 : 0;
            int setHideFlagInt = HideFlag ? 1 : 0;
            int setUpdateTotalInt = UpdateTotals ? 1 : 0;
            int setHasChangedInt = HasChanged ? 1 : 0;

            // A separate count query on its own connection makes the choice: zero rows with the
            // current four key values means insert, any positive count means update.
            bool insertRecord = GetSqlCount(PartNumber, AlternateKey, Version, State) <= 0;

            // Placeholders follow the argument order, not the column order, because the four dates
            // are named parameters: Salesperson, the fourteenth column, takes {10}, ApprovedBy
            // takes {11}, and MaterialIndex_Last, the last of the 37 columns, takes {32}.
            string sqlInsert = string.Format(@"
                insert into tblPart (
                PartNumber
                ,AlternateKey
                ,Version
                ,State
                ,PartName
                ,CustomerNumber
                ,JobNumber
                ,Revision
                ,Drawing
                ,Estimator
                ,DateCreated
                ,DateChanged
                ,DateDue
                ,Salesperson
                ,ApprovedBy
                ,DateApproved
                ,CompletionState
                ,DefaultPlant
                ,LockPrice
                ,MasterPartFlag
                ,HideFlag
                ,DefaultUnit
                ,Password
                ,PrivatePublicFlag
                ,ChangedBy
                ,DefaultView
                ,Note
                ,View_Plant
                ,View_Quantity
                ,UpdateTotals
                ,Model_PartType
                ,Model_PartTypeSub
                ,Model_TemplateName
                ,Model_FileName1
                ,Model_FileName2
                ,HasChanged
                ,MaterialIndex_Last
                )
                values (
                {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},
                @DateCreated,@DateChanged,@DateDue,{10},{11},@DateApproved,{12},
                {13},{14},{15},{16},{17},{18},{19},{20},
                {21},{22},{23},{24},{25},{26},{27},{28},
                {29},{30},{31},{32});
                "
                , setPartNumberEncapsulate
                , setAlternateKeyEncapsulate
                , Version
                , State
                , setPartNameEncapsulate
                , setCustomerNumberEncapsulate
                , setJobNumberEncapsulate
                , setRevisionEncapsulate
                , setDrawingEncapsulate
                , setEstimatorEncapsulate
                , setSalespersonEncapsulate
                , setApprovedByEncapsulate
                , CompletionState
                , setDefaultPlantEncapsulate
                , setLockPriceInt
                , setMasterPartFlagInt
                , setHideFlagInt
                , DefaultUnit
                , setPasswordEncapsulate
                , PrivatePublicFlag
                , setChangedByEncapsulate
                , DefaultView
                , setNoteEncapsulate
                , setView_PlantEncapsulate
                , View_Quantity
                , setUpdateTotalInt
                , Model_PartType
                , Model_PartTypeSub
                , setModel_TemplateNameEncapsulate
                , setModel_FileName1Encapsulate
                , setModel_FileName2Encapsulate
                , setHasChangedInt
                , MaterialIndex_Last
                );

            // The update rewrites every non-key column except the four dates, which keep their
            // stored values; {29} to {32} hold the key in the where clause, so StoreData cannot
            // move a row to a different key.
            string sqlUpdate = string.Format(@"
                update tblPart set 
                [PartName] = {0},
                [CustomerNumber] = {1},
                [JobNumber] = {2},
                [Revision] = {3},
                [Drawing] = {4},
                [Estimator] = {5},
                [Salesperson] = {6},
                [ApprovedBy] = {7},
                [CompletionState] = {8},
                [DefaultPlant] = {9},
                [LockPrice] = {10},
                [MasterPartFlag] = {11},
                [HideFlag] = {12},
                [DefaultUnit] = {13},
                [Password] = {14},
                [PrivatePublicFlag] = {15},
                [ChangedBy] = {16},
                [DefaultView] = {17},
                [Note] = {18},
                [View_Plant] = {19},
                [View_Quantity] = {20},
                [UpdateTotals] = {21},
                [Model_PartType] = {22},
                [Model_PartTypeSub] = {23},
                [Model_TemplateName] = {24},
                [Model_FileName1] = {25},
                [Model_FileName2] = {26},
                [HasChanged] = {27},
                [MaterialIndex_Last] = {28} 
                where PartNumber = {29} and AlternateKey = {30} and Version = {31} and State = {32};
                "
                , setPartNameEncapsulate
                , setCustomerNumberEncapsulate
                , setJobNumberEncapsulate
                , setRevisionEncapsulate
                , setDrawingEncapsulate
                , setEstimatorEncapsulate
                , setSalespersonEncapsulate
                , setApprovedByEncapsulate
                , CompletionState
                , setDefaultPlantEncapsulate
                , setLockPriceInt
                , setMasterPartFlagInt
                , setHideFlagInt
                , DefaultUnit
                , setPasswordEncapsulate
                , PrivatePublicFlag
                , setChangedByEncapsulate
                , DefaultView
                , setNoteEncapsulate
                , setView_PlantEncapsulate
                , View_Quantity
                , setUpdateTotalInt
                , Model_PartType
                , Model_PartTypeSub
                , setModel_TemplateNameEncapsulate
                , setModel_FileName1Encapsulate
                , setModel_FileName2Encapsulate
                , setHasChangedInt
                , MaterialIndex_Last
                , setPartNumberEncapsulate
                , setAlternateKeyEncapsulate
                , Version
                , State);


            string sql = sqlUpdate;
            if (insertRecord)
            {
                sql = sqlInsert;
            }

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        // The date parameters are added for both statements, though only the
                        // insert text refers to them. A null DateTime? is sent as SqlDateTime.Null
                        // because a parameter whose Value is a C# null is treated as not supplied
                        // and the command fails.
                        sqlcmd.Parameters.AddWithValue("@DateCreated", DateCreated);
                        if (DateChanged != null)
                            sqlcmd.Parameters.AddWithValue("@DateChanged", DateChanged);
                        else
                            sqlcmd.Parameters.AddWithValue("@DateChanged", SqlDateTime.Null);

                        if (DateDue != null)
                            sqlcmd.Parameters.AddWithValue("@DateDue", DateDue);
                        else
                            sqlcmd.Parameters.AddWithValue("@DateDue", SqlDateTime.Null);

                        if (DateApproved != null)
                            sqlcmd.Parameters.AddWithValue("@DateApproved", DateApproved);
                        else
                            sqlcmd.Parameters.AddWithValue("@DateApproved", SqlDateTime.Null);

                        // The affected-row count is not checked, so true means the statement ran
                        // without an exception, not that a row changed.
                        int count = sqlcmd.ExecuteNonQuery();
                        sqlcon.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: StoreData", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a part for editing. The order matters: the visibility check, then the lock
        /// manager, then lock and copy, then loading the working row, logging, updating defaults
        /// and building the view list. Each failing step returns false without undoing the steps
        /// before it.
        /// </summary>
        public bool OpenPart(string setPartNumber, string setAlternateKey, int setVersion)
        {
            // Stops before any lock or copy when the part is hidden from this user, or when
            // HideFlag cannot be read from the state 0 row.
            if (!OpenPart_HiddenTest(setPartNumber, setAlternateKey, setVersion))
                return false;

            bool dateChangedSet;

            try
            {
                TableUserDataLock tableUserDataLock = new();
                // The lock manager reports through dateChangedSet whether this open must take the
                // lock and build a fresh working copy; an exception is written to the console and
                // rethrown, so callers get the exception instead of false.
                bool success = tableUserDataLock.ManagePartOpenLock(setPartNumber, setAlternateKey, setVersion, true, out dateChangedSet);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                throw;
            }

            // Locks first and then copies state 0 to state 1; Copy refuses when a working row
            // already exists, so this step returns false in that case.
            if (dateChangedSet)
            {
                if (!SetPartLock(setPartNumber, setAlternateKey, true))
                    return false;

                if (!CopyNormalToWorking(setPartNumber, setAlternateKey, setVersion))
                    return false;
            }

            // Loads the working row (state 1) into this instance's properties.
            GetData(setPartNumber, setAlternateKey, setVersion, 1);

            string userName = GlobalVariables.GetUserName();
            TableCompanyPolicy tableCompanyPolicy = new();
            // The open is time-stamped in the audit table only when the company policy
            // EventLogging/PartOpen is yes.
            if (tableCompanyPolicy.GetValueYesNo("EventLogging", "PartOpen"))
            {
                TablePartAudit tablePartAudit = new();
                bool success = tablePartAudit.SetTimeStamp(setPartNumber, userName, true, "");
            }

            // Update Recent File List
            TableUserRecentFileList tableUserRecentFileList = new();
            tableUserRecentFileList.AddItem(userName, 1, setPartNumber, setAlternateKey);

            // Update Defaults
            PartUpdate partUpdate = new();
            // Updates defaults on the working row before the view list is read from it; a failure
            // here leaves the lock and working copy in place.
            if (!partUpdate.UpdateAll(setPartNumber, setAlternateKey, setVersion, 1, true))
                return false;

            if (!FillPartViewStruct(setPartNumber, setAlternateKey, setVersion, 1))
                return false;

            return true;
        }

        /// <summary>
        /// Promotes the working row to the normal row. It requires a state 1 row, stamps the
        /// working row's DateChanged when a normal row already exists, copies working to normal,
        /// and then sets HasChanged to false on both rows. A first save, with no normal row yet,
        /// keeps the working row's DateChanged. It returns false at the first failing step, and the
        /// later steps are not run.
        /// </summary>
        public bool SavePart(string setPartNumber, string setAlternateKey, int setVersion)
        {
            if (GetSqlCount(setPartNumber, setAlternateKey, setVersion, 1) == 0)
            {
                ErrorCatch.ShowMessageBox(@"Part rec not exist.", @"Cannot save part.", MessageBoxIcon.Error);
                return false;
            }

            bool normalRecordExists = false;

            if (GetSqlCount(setPartNumber, setAlternateKey, setVersion, 0) > 0)
                normalRecordExists = true;

            if (normalRecordExists)
            {
                // Stamped on state 1, not state 0, because CopyWorkingToNormal replaces the normal
                // row with the working one and so carries the new date across.
                if (!UpdateDateChanged(setPartNumber, setAlternateKey, setVersion, 1))
                    return false;
            }

            // Update Normal tblPart from Working tblPart
            if (!CopyWorkingToNormal(setPartNumber, setAlternateKey, setVersion))
                return false;

            if (!UpdateHasChanged(setPartNumber, setAlternateKey, setVersion, 0, false))
                return false;

            if (!UpdateHasChanged(setPartNumber, setAlternateKey, setVersion, 1, false))
                return false;

            return true;
        }

        /// <summary>
        /// Ends an edit session: it may ask the user to save, then handles the lock and deletes the
        /// working row. It needs a working row and a readable HasChanged value, and returns false
        /// as soon as a step fails.
        /// </summary>
        public bool ClosePart(string setPartNumber, string setAlternateKey, int setVersion, bool setSavePartCheck)
        {
            if (GetSqlCount(setPartNumber, setAlternateKey, setVersion, 1) == 0)
            {
                ErrorCatch.ShowMessageBox(@"Part rec not exist or has not been opened in this instance.", @"Cannot save part.", MessageBoxIcon.Error);
                return false;
            }

            bool hasChanged;
            if (!GetBoolean(setPartNumber, setAlternateKey, setVersion, 1, "HasChanged", out hasChanged))
                return false;

            bool savePart = false;

            // The user is asked only when the caller requests a check and the working row is
            // marked changed; Yes saves, Cancel returns false with the working row and lock left
            // as they are, and No carries on so the working copy is discarded.
            if (setSavePartCheck)
            {
                if (hasChanged)
                {
                    DialogResult result = ErrorCatch.ShowMessageBoxYesNoCancel(@"Part " + setPartNumber + @" has changed.  Would you like to save changes?", @"", MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        if (!SavePart(setPartNumber, setAlternateKey, setVersion))
                            return false;
                        savePart = true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            // Checked after any save, so a new part that was just saved counts as having a normal
            // row.
            bool normalRecExists = GetSqlCount(setPartNumber, setAlternateKey, setVersion, 0) > 0;

            // A part with a normal row is only unlocked; a part that never got one has its lock
            // entry deleted. Example: a new part closed with No has no state 0 row, so DeleteLock
            // runs and the delete below removes its only tblPart row.
            if (savePart || normalRecExists)
            {
                if (!SetPartLock(setPartNumber, setAlternateKey, false))
                    return false;
            }
            else
            {
                TableUserDataLock tableLock = new();
                if (!tableLock.DeleteLock(1, setPartNumber, setAlternateKey, false))
                    return false;
            }

            string setPartNumberEncapsulated = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulated = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            // Deletes only the working copy; any normal row stays.
            string sql = string.Format(@"delete from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulated,
                                       setAlternateKeyEncapsulated,
                                       setVersion,
                                       1
                );
            if (!table.DeleteFromDatabase("tblPart", sql))
                return false;

            return true;
        }

        /// <summary>
        /// Calls TableUserDataLock.Lock for true and Unlock for false, passing the part number and
        /// alternate key but no version; any failure returns false.
        /// </summary>
        public bool SetPartLock(string setPartNumber, string setAlternateKey, bool setLockState)
        {
            TableUserDataLock tableLock = new();
            if (setLockState)
            {
                if (!tableLock.Lock(1, setPartNumber, setAlternateKey))
                    return false;
            }
            else
            {
                if (!tableLock.Unlock(1, setPartNumber, setAlternateKey))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the working row (state 1) from the normal row with the same key and leaves
        /// DateCreated as copied; Copy returns false with ErrorMessage set if the source is absent
        /// or a working row already exists.
        /// </summary>
        public bool CopyNormalToWorking(string setPartNumber, string setAlternateKey, int setVersion)
        {
            // Copy tblPart
            if (!Copy(setPartNumber, setAlternateKey, setVersion, 0, setPartNumber, setAlternateKey, setVersion, 1, false))
                return false;

            return true;
        }

        /// <summary>
        /// Replaces the normal row with the working one: it checks that the working row exists,
        /// deletes any normal row, then copies state 1 to state 0. The delete must come first
        /// because Copy rejects a copy between states onto an existing row. If the delete succeeds
        /// and the copy then fails, the key is left with only its working row.
        /// </summary>
        public bool CopyWorkingToNormal(string setPartNumber, string setAlternateKey, int setVersion)
        {
            // Copy tblPart
            // Delete Normal tblPart then move Working tblPart

            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            // Full select statements are given to table.GetSqlCount and table.DeleteFromDatabase
            // here, whereas GetSqlCount in this class passes only the condition.
            string sqlWork = string.Format(@"select * from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       1);

            string sqlNormal = string.Format(@"select * from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       0);

            if (table.GetSqlCount("tblPart", sqlWork) == 0)
            {
                // Whatever the user answers in this box, the method returns false.
                DialogResult result = MessageBox.Show(@"Part rec " + setPartNumber + @" not exist in tblPart working.  Cannot save part without working record.  Discard changes?");
                return false;
            }

            if (table.GetSqlCount("tblPart", sqlNormal) > 0)
            {
                if (!table.DeleteFromDatabase("tblPart", sqlNormal))
                {
                    return false;
                }
            }

            if (!Copy(setPartNumber, setAlternateKey, setVersion, 1, setPartNumber, setAlternateKey, setVersion, 0, false))
                return false;

            return true;
        }

        /// <summary>
        /// True when either the normal (state 0) or the working (state 1) row exists for this part
        /// number, alternate key and version.
        /// </summary>
        public bool DoesPartExist(string setPartNumber, string setAlternateKey, int setVersion)
        {
            bool success = false;

            if (GetSqlCount(setPartNumber, setAlternateKey, setVersion, 0) > 0)
                success = true;

            if (GetSqlCount(setPartNumber, setAlternateKey, setVersion, 1) > 0)
                success = true;

            if (!success)
                return false;

            return true;
        }

        /// <summary>
        /// Counts rows for the full key by handing table.GetSqlCount the table name and just the
        /// condition text. The result goes through Convert.ToInt16, so a count above 32767 would
        /// throw.
        /// </summary>
        public int GetSqlCount(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3}",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState);

            return Convert.ToInt16(table.GetSqlCount("tblPart", sql));
        }

        /// <summary>
        /// Looks the part up as an item in tblPartItem by item number, extension and version,
        /// selecting at most one row with Top 1; state is not part of the match.
        /// </summary>
        public short IsUsed(string setPartNumber, string setAlternateKey, int setVersion)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select Top 1 * from tblPartItem where ItemNumber = {0} and ItemNumberExt = {1} and ItemVersion = {2};",
                setPartNumberEncapsulate,
                setAlternateKeyEncapsulate,
                setVersion);

            return Convert.ToInt16(table.GetSqlCount("tmpIsUsed", sql));
        }

        /// <summary>
        /// Copies one tblPart row to another key or state through a stored procedure. The source
        /// row must exist; for a copy between different states the target must not exist yet.
        /// Failures of those checks set ErrorMessage and return false without a dialog, while a
        /// database exception is shown to the user.
        /// </summary>
        public bool Copy(string setPartNumberFrom, string setAlternateKeyFrom, int setVersionFrom, int setStateFrom,
                                string setPartNumberTo, string setAlternateKeyTo, int setVersionTo, int setStateTo,
                                bool setDateCreated)
        {
            if (GetSqlCount(setPartNumberFrom, setAlternateKeyFrom, setVersionFrom, setStateFrom) == 0)
            {
                ErrorMessage = @"TablePart: Copy: From part rec not found";
                return false;
            }

            // Same-state copies skip the target check, so only copies between normal and working
            // rows require the target row to be absent.
            if (setStateFrom != setStateTo)
            {
                if (GetSqlCount(setPartNumberTo, setAlternateKeyTo, setVersionTo, setStateTo) > 0)
                {
                    ErrorMessage = @"TablePart: Copy: To part rec already exists";
                    return false;
                }
            }

            // Copy tblPart
            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    // Copy_tblPart receives part number, alternate key and state for both ends;
                    // the version values take part only in the checks above and the DateCreated
                    // update below.
                    using (SqlCommand cmd = new("Copy_tblPart", sqlcon))
                    {
                        sqlcon.Open();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        SqlParameter sqlPartNumberFrom = cmd.Parameters.Add(new SqlParameter("@fPartNumber", setPartNumberFrom));
                        SqlParameter sqlPartNumberTo = cmd.Parameters.Add(new SqlParameter("@tPartNumber", setPartNumberTo));
                        SqlParameter sqlAlternateKeyFrom = cmd.Parameters.Add(new SqlParameter("@fAlternateKey", setAlternateKeyFrom));
                        SqlParameter sqlAlternateKeyTo = cmd.Parameters.Add(new SqlParameter("@tAlternateKey", setAlternateKeyTo));
                        SqlParameter sqlStateFrom = cmd.Parameters.Add(new SqlParameter("@fState", setStateFrom));
                        SqlParameter sqlStateTo = cmd.Parameters.Add(new SqlParameter("@tState", setStateTo));

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: Copy", ex.Message);
                return false;
            }

            // When requested, the target row's DateCreated is set to the current time and
            // ChangedBy to the current user through UpdateDateCreated.
            if (setDateCreated)
            {
                UpdateDateCreated(setPartNumberTo, setAlternateKeyTo, setVersionTo, setStateTo, DateTime.Now);
            }

            return true;
        }

        /// <summary>
        /// Sets DateCreated on one row to the current time through a parameter; when company policy
        /// tblPart/ChangeDateCreated is yes, the statement also writes the current user to
        /// ChangedBy.
        /// </summary>
        private bool CopyDateCreated(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"update tblPart set [DateCreated] = {0} where PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4};",
                                       @"@dateCreated",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState);

            TableCompanyPolicy tableCompanyPolicy = new();
            if (tableCompanyPolicy.GetValueYesNo("tblPart", "ChangeDateCreated"))
            {
                string userName = StringFunctions.ConvertToDoubleQuotes(GlobalVariables.GetUserName());
                sql = string.Format(@"update tblPart set [DateCreated] = {0},[ChangedBy] = {1} where PartNumber = {2} and AlternateKey = {3} and Version = {4} and State = {5};",
                                       @"@DateCreated",
                                       userName,
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState);
            }

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using SqlCommand cmd = new(sql, sqlcon);

                    cmd.Parameters.AddWithValue(@"DateCreated", DateTime.Now);
                    cmd.Parameters.AddWithValue(@"DateChanged", SqlDateTime.Null);

                    sqlcon.Open();
                    int count = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: CopyDateCreated", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes one tblPart row after checking the part's state. It needs a normal row and no
        /// working row for this part number and alternate key, and a locked user reported by
        /// GetPartState also blocks it. Each refusal sets ErrorMessage and returns false.
        /// </summary>
        public bool Delete(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            // GetPartState reads rows of every version for this part number and alternate key, so
            // the checks below take all versions into account.
            if (!GetPartState(setPartNumber, setAlternateKey, setVersion, out bool setState_Normal, out bool setState_Working, out bool setMasterLockFlag, out string setLockedUser))
                return false;

            if (!setState_Normal)
            {
                ErrorMessage = "Part rec " + setPartNumber + " not found.";
                return false;
            }

            // Refuses while a working (state 1) row exists, which is while the part is open.
            if (setState_Working)
            {
                ErrorMessage = @"Cannot delete a Master Part.  Please unlock first.";
                return false;
            }

            if (!string.IsNullOrEmpty(setLockedUser))
            {
                ErrorMessage = @"Cannot delete part " + setPartNumber + @".  Another user is currently opening this part.  " + setLockedUser + @" has the part locked.";
                return false;
            }

            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            // Deletes only the row with the given version and state.
            string sql = string.Format(@"delete from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            if (!table.DeleteFromDatabase("tblPart", sql))
                return false;

            return true;
        }

        /// <summary>
        /// Returns one column of one row as text. setField is spliced in as an SQL expression, and
        /// SQL Server's convert(nvarchar, ...) with no length gives at most 30 characters. Any
        /// failed read returns an empty string, so callers cannot tell a failure from an empty
        /// value.
        /// </summary>
        public string GetString(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select convert(nvarchar," + setField + @") from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            string result;
            if (!table.GetSqlString(sql, out result, false))
            {
                return string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Returns one column converted to float by the server; a failed read returns 0, which
        /// callers cannot tell apart from a stored zero.
        /// </summary>
        public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select convert(float," + setField + @") from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            double resultValue;
            if (!table.GetSqlDouble(sql, out resultValue))
            {
                return 0;
            }
            return resultValue;
        }

        /// <summary>
        /// Returns one column converted to integer by the server; a failed read returns 0, as in
        /// GetDouble.
        /// </summary>
        public int GetInteger(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select convert(integer," + setField + @") from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            Int32 resultValue;
            if (!table.GetSqlInteger(sql, out resultValue))
            {
                return 0;
            }
            return resultValue;
        }

        /// <summary>
        /// Unlike the other getters, the bool result reports success and the value comes through
        /// the out parameter, which is false on failure; ClosePart and OpenPart_HiddenTest stop
        /// when this returns false.
        /// </summary>
        public bool GetBoolean(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField, out bool value)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select convert(bit," + setField + @") from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            bool resultValue;
            if (!table.GetSqlBoolean(sql, out resultValue))
            {
                value = false;
                return false;
            }

            value = resultValue;

            return true;
        }

        /// <summary>
        /// Reads the column without any conversion; value starts as null and is whatever
        /// table.GetSqlDateTime produced, and the result is false when that read fails.
        /// </summary>
        public bool GetDate(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setField, out DateTime? value)
        {
            value = null;

            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select " + setField + @" from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            if (!table.GetSqlDateTime(sql, out value))
                return false;

            return true;
        }

        /// <summary>
        /// Sets HasChanged to 1 or 0 on the row with this key; a database exception is shown to the
        /// user and returns false.
        /// </summary>
        public bool UpdateHasChanged(string setPartNumber, string setAlternateKey, int setVersion, int setState, bool setHasChanged)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            int setHasChangedInt = setHasChanged ? 1 : 0;

            string sql = string.Format(@"update tblPart set [HasChanged] = {0} where PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4};",
                                       setHasChangedInt,
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using SqlCommand sqlcmd = new(sql, sqlcon);

                    sqlcon.Open();
                    int count = sqlcmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: UpdateHasChanged", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills mySearchResults with the state 0 rows that match the search text, the hidden
        /// filter and the public/private choice. Part numbers starting with a dot are excluded, and
        /// results are ordered by part number and alternate key. It returns false only when neither
        /// public nor private is requested.
        /// </summary>
        public bool FillSearchList(string setUserName, string setSearch, string setSearchCustom, bool setSearchExact,
            bool setIncludePublic, bool setIncludePrivate, bool setIncludeHidden, bool setIsAdvSearch)
        {
            Cursor.Current = Cursors.WaitCursor;
            mySearchResults.Clear();

            // A missing user name throws before any query runs; at that point the wait cursor is
            // already shown and the old results are cleared.
            if (string.IsNullOrEmpty(setUserName))
            {
                ErrorMessage = "User name is null.";
                throw new Exception(ErrorMessage);
            }

            string setUserNameEncapsulate = StringFunctions.ConvertToDoubleQuotes(setUserName);

            string sqlMain = string.Empty;
            string sqlSearch;

            // In simple mode each field is matched with LIKE against the term with % on both
            // sides, so "AB" matches any value containing AB.
            if (!setIsAdvSearch)
            {
                string searchLike = StringFunctions.ConvertToDoubleQuotes("%" + setSearch + "%");
                sqlSearch = " and (PartNumber like " + searchLike + " or PartNumber like " + searchLike + " or AlternateKey like " + searchLike + " or PartName like " + searchLike + " or CustomerName like " + searchLike + " or CustomerNumber like " + searchLike + ") ";
                // Exact mode uses the term without added wildcards, so LIKE matches whole values,
                // apart from wildcard characters the user typed.
                if (setSearchExact)
                {
                    string searchExact = StringFunctions.ConvertToDoubleQuotes(setSearch ?? string.Empty);
                    sqlSearch = " and (PartNumber like " + searchExact + " or PartNumber like " + searchExact + " or AlternateKey like " + searchExact + " or PartName like " + searchExact + " or CustomerName like " + searchExact + " or CustomerNumber like " + searchExact + ")";
                }
            }
            else
            {
                // In advanced mode setSearch is inserted as raw SQL right after the earlier
                // conditions, so it has to begin with its own connective, as the built " and
                // (...)" strings do.
                sqlSearch = setSearch;
            }

            string sqlHidden = "";
            // Without this filter hidden parts are included.
            if (!setIncludeHidden)
            {
                sqlHidden = "and tblPart.HideFlag = 0 ";
            }

            string sqlCustom = "";
            if (!string.IsNullOrEmpty(setSearchCustom))
            {
                sqlCustom = "";
            }

            // Both kinds: flag 0, or flag 1 when ChangedBy is this user, or flag 2; public only:
            // flag 0; private only: flag 1 owned by the user or flag 2. SQL's AND binds tighter
            // than OR, so "flag = 1 and ChangedBy = user or flag = 2" means (flag 1 and owned) or
            // flag 2. setSearchCustom is appended after the Order By columns in every branch.
            if (setIncludePublic & setIncludePrivate)
            {
                sqlMain = " SELECT tblPart.PartNumber, tblPart.AlternateKey,tblPart.PartName,tblPart.CustomerNumber,tblPart.CustomerName,tblPart.Estimator,tblPart.DateCreated,tblPart.DateChanged " +
                          @"FROM         tblPart " +
                          @"WHERE (State = 0) and PartNumber not like '.%' " + sqlCustom + sqlSearch + sqlHidden + @" and (tblPart.PrivatePublicFlag = 0 or tblPart.PrivatePublicFlag = 1 and tblPart.ChangedBy = " + setUserNameEncapsulate + " or tblPart.PrivatePublicFlag = 2)" +
                          @" Order By PartNumber, AlternateKey" + setSearchCustom;
                if (setIncludeHidden)
                {
                }
            }
            else if (setIncludePublic && !setIncludePrivate)
            {
                sqlMain = " SELECT tblPart.PartNumber, tblPart.AlternateKey,tblPart.PartName,tblPart.CustomerNumber,tblPart.CustomerName,tblPart.Estimator,tblPart.DateCreated,tblPart.DateChanged " +
                          @"FROM         tblPart " +
                          @"WHERE (State = 0) and PartNumber not like '.%' " + sqlCustom + sqlSearch + sqlHidden + @" and tblPart.PrivatePublicFlag = 0" +
                          @" Order By PartNumber, AlternateKey" + setSearchCustom;
                        if (setIncludeHidden)
                {
                }
            }
            else if (!setIncludePublic && setIncludePrivate)
            {
                sqlMain = " SELECT tblPart.PartNumber, tblPart.AlternateKey,tblPart.PartName,tblPart.CustomerNumber,tblPart.CustomerName,tblPart.Estimator,tblPart.DateCreated,tblPart.DateChanged " +
                          @"FROM         tblPart " +
                          @"WHERE (State = 0) and PartNumber not like '.%' " + sqlCustom + sqlSearch + sqlHidden + @" and (tblPart.PrivatePublicFlag = 1 and tblPart.ChangedBy = " + setUserNameEncapsulate + " or tblPart.PrivatePublicFlag = 2)" +
                          @"Order By PartNumber, AlternateKey" + setSearchCustom;
            }

            // With neither public nor private requested no query is built, and the method returns
            // false with the result list empty.
            if (string.IsNullOrEmpty(sqlMain))
                return false; 
            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sqlMain, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string PartNumber = reader["PartNumber"].ToString();
                                string AlternateKey = reader["AlternateKey"].ToString();
                                string PartName = reader["PartName"].ToString();
                                string CustomerNumber = reader["CustomerNumber"].ToString();
                                string CustomerName = reader["CustomerName"].ToString();
                                string Estimator = reader["Estimator"].ToString();

                                // NULL dates become null here, which is why SearchResults holds
                                // nullable dates.
                                object readDateCreated = reader["DateCreated"];
                                object readDateChanged = reader["DateChanged"];
                                
                                DateTime? DateCreated = null;
                                if (readDateCreated != DBNull.Value)
                                {
                                    DateCreated = Convert.ToDateTime(readDateCreated);
                                }
                                DateTime? DateChanged = null;
                                if (readDateChanged != DBNull.Value)
                                {
                                    DateChanged = Convert.ToDateTime(readDateChanged);
                                }

                                mySearchResults.Add(new SearchResults(PartNumber, AlternateKey, PartName, CustomerNumber, CustomerName, Estimator, DateCreated, DateChanged));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing query is reported to the user, but the method still returns true with
                // the rows read before the error, and the cursor is reset below.
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: FillSearchList", ex.Message);
            }

            Cursor.Current = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Decides whether the current user may open the part. The user's HidePartsFlag is false
        /// unless the user record loads, and the part's HideFlag is read from its state 0 row. The
        /// result is false if that read fails, or if the part is hidden and the user lacks the
        /// flag.
        /// </summary>
        private bool OpenPart_HiddenTest(string setPartNumber, string setAlternateKey, int setVersion)
        {
            bool hidePartsFlag = false;

            string setUserName = GlobalVariables.GetUserName();
            TableUser tableUser = new();
            if (tableUser.GetLocalData(setUserName))
            {
                hidePartsFlag = tableUser.HidePartsFlag;
            }

            bool partHidden;
            if (!GetBoolean(setPartNumber, setAlternateKey, setVersion, 0, "HideFlag", out partHidden))
                return false;
            // Example: user flag false and part hidden gives true & true, so the open is refused;
            // if either the user flag is true or the part is not hidden, the test passes.
            if (!hidePartsFlag & partHidden)
                return false;

            return true;
        }

        /// <summary>
        /// Sets DateCreated on one row to the given date and ChangedBy to the current user, with no
        /// policy check, unlike CopyDateCreated.
        /// </summary>
        public bool UpdateDateCreated(string setPartNumber, string setAlternateKey, int setVersion, int setState, DateTime setDateCreated)
        {
            string setUserName = StringFunctions.ConvertToDoubleQuotes(GlobalVariables.GetUserName());
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"update tblPart set [DateCreated] = {0}, ChangedBy = {1} where PartNumber = {2} and AlternateKey = {3} and Version = {4} and State = {5};",
                                       @"@dateCreated",
                                       setUserName,
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using SqlCommand sqlcmd = new(sql, sqlcon);
                    
                    sqlcon.Open();
                    sqlcmd.Parameters.AddWithValue("@DateCreated", setDateCreated);
                    sqlcmd.Parameters.AddWithValue("@DateChanged", DateCreated);

                    int count = sqlcmd.ExecuteNonQuery();
                    sqlcon.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: UpdateDateCreated", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets DateChanged on one row to the current time; when company policy
        /// tblPart/ChangeDateChanged is yes, ChangedBy is set to the current user as well. SavePart
        /// calls it on the working row.
        /// </summary>
        private bool UpdateDateChanged(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"update tblPart set [DateChanged] = {0} where PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4};",
                                       @"@dateChanged",
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState
                );

            DateTime setDateChanged = DateTime.Now;
            TableCompanyPolicy tableCompanyPolicy = new();
            if (tableCompanyPolicy.GetValueYesNo("tblPart", "ChangeDateChanged"))
            {
                string userName = StringFunctions.ConvertToDoubleQuotes(GlobalVariables.GetUserName());
                sql = string.Format(@"update tblPart set [DateChanged] = {0},[ChangedBy] = {1} where PartNumber = {2} and AlternateKey = {3} and Version = {4} and State = {5};",
                                       @"@DateChanged",
                                       userName,
                                       setPartNumberEncapsulate,
                                       setAlternateKeyEncapsulate,
                                       setVersion,
                                       setState);
            }

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using SqlCommand cmd = new(sql, sqlcon);

                    cmd.Parameters.AddWithValue(@"dateChanged", setDateChanged);

                    sqlcon.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: UpdateDateChanged", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the detail-view list as one flat sequence: each operation entry is followed by
        /// the detail entries of that operation. Example: operation 10 with details 1 and 2, then
        /// operation 20, gives op10, det 10/1, det 10/2, op20. Time and cost are 0, and one
        /// features list is shared by an operation and its details. The method returns true even
        /// when a fill call reports failure.
        /// </summary>
        private bool FillPartViewStruct(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            // For Seeing selected part in Detail View
            myPartViewStruct.Clear();
            TablePartOperation tableOperation = new();
            TablePartDetail tableDetail = new();
            bool success = tableOperation.FillPartOperationArray(setPartNumber, setAlternateKey, setVersion, setState);
            foreach (PartOperationArray vOp in tableOperation.MyPartOperationArray)
            {
                int vOpNo = vOp.OperationNumber;
                string vWcNo = vOp.WorkCenterNumber;
                List<string> vFeatures = new();

                myPartViewStruct.Add(new PartViewStruct(Type_Operation, vOpNo, 0, vWcNo, 0, 0, vFeatures));

                bool successDetailArray = tableDetail.FillDetailArray(setPartNumber, setAlternateKey, setVersion, setState, vOpNo);
                foreach (PartDetailArray vDetail in tableDetail.MyOperationDetailArray)
                {
                    int vDetNo = vDetail.DetailNumber;
                    string vName = vDetail.DetailText;

                    myPartViewStruct.Add(new PartViewStruct(Type_Detail_CostModel, vOpNo, vDetNo, vName, 0, 0, vFeatures));
                }
            }

            return true;
        }

        /// <summary>
        /// Reports whether normal and working rows exist for the part. The query matches part
        /// number and alternate key only, so rows of any version count. The out values start as
        /// false and empty, and false is returned only when the query throws.
        /// </summary>
        public bool GetPartState(string setPartNumber, string setAlternateKey, int setVersion, out bool setStateNormal, out bool setStateWorking, out bool setMasterLockFlag, out string setLockedUser)
        {
            setStateNormal = false;
            setStateWorking = false;
            setMasterLockFlag = false;
            setLockedUser = "";

            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = @"select * from tblPart where PartNumber = " + setPartNumberEncapsulate + @" and AlternateKey = " + setAlternateKeyEncapsulate + @";";

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int vState = Convert.ToInt16(reader["State"]);
                                if (vState == 0)
                                {
                                    setStateNormal = true;
                                }
                                else if (vState == 1)
                                    setStateWorking = true;

                                // MasterPartFlag comes from the last row read, whatever its state
                                // or version.
                                setMasterLockFlag = Convert.ToBoolean(reader["MasterPartFlag"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: GetPartState", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A part counts as open when a working (state 1) row exists for version 0.
        /// </summary>
        public bool IsPartOpen(string setPartNumber, string setAlternateKey)
        {
            if (GetSqlCount(setPartNumber, setAlternateKey, 0, 1) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Collects the part numbers found by AssemblyDelete_BuildArray into a freshly cleared
        /// myAssemblyParts, then deletes the version 0, state 0 tblPart row of each entry not yet
        /// marked deleted. The part passed in is not itself in the list and is not deleted here.
        /// </summary>
        public void AssemblyDelete(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            myAssemblyParts.Clear();

            AssemblyDelete_BuildArray(setPartNumber, setAlternateKey);

            for (int i = 0; i < myAssemblyParts.Count; i++)
            {
                string setPartNumberDelete = myAssemblyParts[i].ItemNumber;
                string setAlternateKeyDelete = myAssemblyParts[i].ItemNumberExt;
                int setVersionDelete = 0;
                int setStateDelete = 0;

                // AssemblyParts is a struct, so the list returns a copy; the changed copy must be
                // written back by index, or IsDeleted in the list would stay false.
                AssemblyParts myStruct = myAssemblyParts[i];

                if (!myStruct.IsDeleted)
                {
                    string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumberDelete);
                    string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKeyDelete);

                    string sql = string.Format(@"delete from tblPart where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3};",
                                               setPartNumberEncapsulate,
                                               setAlternateKeyEncapsulate,
                                               setVersionDelete,
                                               setStateDelete
                        );

                    // The first failed delete shows an error and stops, leaving the later entries
                    // undeleted with IsDeleted still false.
                    if (!table.DeleteFromDatabase("tblPart", sql))
                    {
                        ErrorCatch.ShowErrorMessage(null, @"TablePart: AssemblyDelete", @"Table delete part error: " + setPartNumberEncapsulate);
                        return;
                    }

                    myStruct.IsDeleted = true;
                    myAssemblyParts[i] = myStruct;
                }
            }
        }

        /// <summary>
        /// Selects the tblPartItem rows whose ItemNumber and ItemNumberExt match the given part and
        /// takes each row's PartNumber and AlternateKey. Each such part is added and searched again
        /// in turn, depth first. An entry needs a normal or working row, a DateCreated equal to
        /// today, and either no operations or a single operation equal to
        /// TableOperation.Operation.Assembly. Exceptions are shown at the level where they occur,
        /// and the walk goes on from the caller's level.
        /// </summary>
        private void AssemblyDelete_BuildArray(string setPartNumber, string setAlternateKey)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = @"select * from tblPartItem where ItemNumber = " + setPartNumberEncapsulate + @" and ItemNumberExt = " + setAlternateKeyEncapsulate + @";";

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string vItemNumber = reader["PartNumber"].ToString();
                                string vItemNumberExt = reader["AlternateKey"].ToString();
                                int vItemVersion = 0;
                                int vItemState = 0;
                                string vPartName = "";

                                // A part with neither a normal nor a working row for version 0 is
                                // skipped.
                                bool success = GetPartState(vItemNumber, vItemNumberExt, vItemVersion, out bool normalState, out bool workingState, out bool isMasterPart, out string lockedUser);
                                if (!normalState)
                                {
                                    if (!workingState)
                                        continue;
                                }

                                // DateCreated is read from the state 0 row; when the read gives
                                // null, the 1970 fallback makes the comparison below fail.
                                GetDate(vItemNumber, vItemNumberExt, vItemVersion, vItemState, @"DateCreated", out DateTime? vDateCreated);
                                DateTime vDateCreated2 = new(1970, 1, 1, 0, 0, 0);

                                if (!string.IsNullOrEmpty(vDateCreated.ToString()))
                                {
                                    DateTime? temp2 = Convert.ToDateTime(vDateCreated);
                                    vDateCreated2 = temp2.Value;
                                }

                                // DateTime.Compare is 0 only for identical ticks, so DateCreated
                                // must equal today's date at midnight; a value of today at 09:30
                                // does not match.
                                if (DateTime.Compare(DateTime.Today, vDateCreated2) == 0)
                                {
                                    // Example: two operations skip the part; one operation other
                                    // than Assembly skips it; one Assembly operation or no
                                    // operations keeps it.
                                    TablePartOperation tablePartOp = new();
                                    List<int> vOperList = tablePartOp.GetOperationList(vItemNumber, vItemNumberExt, vItemVersion, vItemState, vPartName);
                                    if (vOperList.Count > 0)
                                    {
                                        if (vOperList.Count > 1)
                                            continue;
                                        else
                                        {
                                            if (vOperList[0] != TableOperation.Operation.Assembly)
                                                continue;
                                        }
                                    }

                                    myAssemblyParts.Add(new AssemblyParts()
                                    {
                                        ItemNumber = vItemNumber,
                                        ItemNumberExt = vItemNumberExt,
                                        IsDeleted = false
                                    });

                                    AssemblyDelete_BuildArray(vItemNumber, vItemNumberExt);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: AssemblyDelete_BuildArray", ex.Message);
            }
        }

        /// <summary>
        /// Selects the tblPartItem rows whose item fields match the given key and adds each part
        /// that has a normal or working row for version 0, then does the same for that part. The
        /// next level uses version 0 and state 1 when a working row exists, otherwise state 0.
        /// Nothing is cleared here, and exceptions are shown at the level where they occur.
        /// </summary>
        public void Assembly_BuildArray(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            string setPartNumberEncapsulate = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string setAlternateKeyEncapsulate = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            string sql = string.Format(@"select * from tblPartItem where ItemNumber = {0} and ItemNumberExt = {1} and ItemVersion = {2} and ItemState = {3};", setPartNumberEncapsulate, setAlternateKeyEncapsulate, setVersion, setState);

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string vItemNumber = reader["PartNumber"].ToString();
                                string vItemNumberExt = reader["AlternateKey"].ToString();
                                int vItemVersion = 0;
                                int vItemState = 0;

                                bool vGetNextPartItem = false;

                                bool success = GetPartState(vItemNumber, vItemNumberExt, vItemVersion, out bool normalState, out bool workingState, out bool isMasterPart, out string lockedUser);
                                if (!normalState && !workingState)
                                {
                                    continue;
                                }
                                vGetNextPartItem = true;
                                if (workingState)
                                {
                                    vItemState = 1;
                                }

                                myAssemblyParts.Add(new AssemblyParts()
                                {
                                    ItemNumber = vItemNumber,
                                    ItemNumberExt = vItemNumberExt,
                                    IsDeleted = false
                                });

                                if (vGetNextPartItem)
                                {
                                    Assembly_BuildArray(vItemNumber, vItemNumberExt, vItemVersion, vItemState);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ex.StackTrace, @"TablePart: AssemblyDelete_BuildArray", ex.Message);
            }
        }

        /// <summary>
        /// Returns the distinct non-empty values of the named tblPart column in sorted order. The
        /// column name is spliced into the SQL text. On an exception the error goes to
        /// ErrorMessage, no dialog is shown, and the rows read so far are returned.
        /// </summary>
        public List<string> FillList(string setColumnName)
        {
            List<string> newList = new();
            string sql = @"select distinct " + setColumnName + " from tblPart where " + setColumnName + @" != '' order by " + setColumnName + ";";

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string temp = Convert.ToString(reader[setColumnName]);
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    newList.Add(temp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + @": TablePart: FillList";
            }

            return newList;
        }

        /// <summary>
        /// Returns the distinct non-empty CustomerName values of tblPart in sorted order; errors go
        /// to ErrorMessage and the rows read so far are returned.
        /// </summary>
        public List<string> FillList_CustomerName(string setColumnName)
        {
            List<string> newList = new();
            string sql = @"select distinct CustomerName from tblPart where CustomerName != '' order by CustomerName;";

            try
            {
                using (SqlConnection sqlcon = new(sqlConnectString))
                {
                    using (SqlCommand sqlcmd = new(sql, sqlcon))
                    {
                        sqlcon.Open();
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string temp = Convert.ToString(reader["CustomerName"]);
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    newList.Add(temp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + @": TablePart: FillListCustomerName";
            }

            return newList;
        }

        /// <summary>
        /// Accepts a part number that is not null, empty or only whitespace and does not end in a
        /// space; leading spaces pass. Each rejection shows a message box and returns false.
        /// </summary>
        public bool IsValidPartNumber(string setPartNumber)
        {
            if (string.IsNullOrEmpty(setPartNumber))
            {
                MyMessageBox.MessageBox(@"You may not leave the Part Number field empty", @"", false, @"", @"", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (string.IsNullOrEmpty(setPartNumber.Trim()))
            {
                MyMessageBox.MessageBox(@"You may not leave the Part Number field empty", @"", false, @"", @"", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Reached only for a string with a non-space character, so Length is at least 1; "AB "
            // is rejected here.
            if (setPartNumber.Substring(setPartNumber.Length - 1, 1) == @" ")
            {
                MyMessageBox.MessageBox(@"Please do not use trailing spaces in the Part Number field.", @"", false, @"", @"", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }



        /// <summary>
        /// One entry of the detail view: Type is Type_Operation or Type_Detail_CostModel, and
        /// DetailNumber is 0 on operation entries. The setters are private, but Features holds a
        /// list reference that can still be changed through it.
        /// </summary>
        public struct PartViewStruct
        {
            public PartViewStruct(int setType, int setOperation, int setDetailNumber, string setName, double setTimePiece, double setCostPiece, List<string> setFeatures) : this()
            {
                Type = setType;
                Operation = setOperation;
                DetailNumber = setDetailNumber;
                Name = setName;
                TimePiece = setTimePiece;
                CostPiece = setCostPiece;
                Features = setFeatures;
            }

            public int Type { get; private set; }

            public int Operation { get; private set; }

            public int DetailNumber { get; private set; }

            public string Name { get; private set; }

            public double TimePiece { get; private set; }

            public double CostPiece { get; private set; }

            public List<string> Features { get; private set; }
        }

        /// <summary>
        /// Mutable struct held by value in myAssemblyParts, so any change has to be written back
        /// into the list, as AssemblyDelete does.
        /// </summary>
        public struct AssemblyParts
        {
            public AssemblyParts(string setItemNumber, string setItemNumberExt, bool setIsDeleted) : this()
            {
                ItemNumber = setItemNumber;
                ItemNumberExt = setItemNumberExt;
                IsDeleted = setIsDeleted;
            }

            public string ItemNumber { get; set; }

            public string ItemNumberExt { get; set; }

            public bool IsDeleted { get; set; }
        }

        /// <summary>
        /// One row of FillSearchList's results; the dates are nullable because NULL columns are
        /// mapped to null.
        /// </summary>
        public struct SearchResults
        {
            public SearchResults(string setPartNumber, string setAlternateKey, string setPartName,
                string setCustomerNumber, string setCustomerName, string setEstimator, DateTime? setDateCreated,
                DateTime? setDateChanged) : this()
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                PartName = setPartName;
                CustomerNumber = setCustomerNumber;
                CustomerName = setCustomerName;
                Estimator = setEstimator;
                DateCreated = setDateCreated;
                DateChanged = setDateChanged;
            }

            public string PartNumber { get; set; }

            public string AlternateKey { get; set; }

            public string PartName { get; set; }

            public string CustomerNumber { get; set; }

            public string CustomerName { get; set; }

            public string Estimator { get; set; }

            public DateTime? DateCreated { get; set; }

            public DateTime? DateChanged { get; set; }
        }
    }
}
