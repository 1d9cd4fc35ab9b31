/*
 * Holds one cost-model record tied to a part routing detail and moves it between memory and the
 * part_detail_cost_model table. NewRecord fills the object from a named cost-model template plus
 * the part's unit, and GetData loads an existing row by its seven key values. StoreData can first
 * write a routing detail row and a feature name, then sends every field to a stored procedure.
 * GetDetailTotals reads a few summary columns and then looks up the number_tools and setup_time
 * variables from the model detail table. Database methods report errors through ErrorCatch and
 * return false instead of throwing.
 */
using JalviNor;
using JalviNor.Tables.Part;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Windows.Forms;

namespace JalviNor
{
    public class TablePartDetailCostModel
    {
        /// <summary>
        /// Read only in the constructor, to build the connection string.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Shared by GetData, StoreData and GetDetailTotals; each call opens and disposes its own
        /// connection with it.
        /// </summary>
        private readonly string sqlConnectString;

        /// <summary>
        /// Sets default key values so a bare object has AlternateKey and Route "Default" and State
        /// 1. PartNumber stays null and Version, Operation and DetailNumber stay 0 until NewRecord,
        /// GetData or the caller sets them.
        /// </summary>
        public TablePartDetailCostModel()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("");
            AlternateKey = "Default";
            State = 1;
            Route = "Default";
            DateChangedDatabase = DateTime.Now;
        }

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public string Route { get; set; }

        public int Operation { get; set; }

        public int DetailNumber { get; set; }

        public string ItemName { get; set; }

        public int ModelVersion { get; set; }

        public string Description { get; set; }

        public string Family { get; set; }

        public string Process { get; set; }

        public int Units { get; set; }

        public bool ShowAsTool { get; set; }

        public int LaborType { get; set; }

        public int LaborTimeType { get; set; }

        public int SetupType { get; set; }

        public string Formula { get; set; }

        public double TimePiece { get; set; }

        public double CostPiece { get; set; }

        public bool IsTool { get; set; }

        /// <summary>
        /// Filled from the template's Units in NewRecord, so it holds the cost model's unit rather
        /// than the part's.
        /// </summary>
        public int UnitDimensionDatabase { get; set; }

        /// <summary>
        /// Filled from PartUnit in NewRecord, so it holds the part table's unit; both unit fields
        /// are stored side by side.
        /// </summary>
        public int UnitDimensionPart { get; set; }

        public string Note { get; set; }

        public DateTime DateChangedDatabase { get; set; }

        public bool UpdatePriceFlag { get; set; }

        /// <summary>
        /// Not sent by StoreData; GetData resets it to false for every row it loads.
        /// </summary>
        public bool SplitModel { get; set; }

        /// <summary>
        /// Read only by StoreData, and never set inside this class. When true, a routing detail row
        /// is written before the cost-model row.
        /// </summary>
        public bool IsNew { get; set; }

        public string Plant { get; set; }

        public string WorkCenterNumber { get; set; }

        public double LaborRate { get; set; }

        // part and detail unit
        public int PartUnit { get; set; }

        /// <summary>
        /// When non-empty, StoreData writes it through TablePartDetailFeatureNew using the same
        /// keys, after any new detail row and before the cost-model row.
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// Prepares an unsaved record from the cost-model template named setModelName and returns
        /// false if that template cannot be read. Nothing is written to the database, and IsNew is
        /// left for the caller to set.
        /// </summary>
        public bool NewRecord(string setPartNumber, string setAlternateKey, int setVersion,
            int setState, string setRoute, int setOperation, int setDetailNumber, string setModelName)
        {
            TablePart myTablePart = new TablePart();

            // The part unit is looked up by part number, key, version and state only; route,
            // operation and detail play no part. It is assigned before the template check, so
            // PartUnit changes even when the method then returns false.
            PartUnit = myTablePart.GetInteger(setPartNumber, setAlternateKey, setVersion,
                setState, "part_unit");

            TableCostModel mySqlStatementTableCostModel = new TableCostModel();

            // On failure the method returns before any key property is assigned, so the object
            // keeps its earlier keys.
            if (mySqlStatementTableCostModel.GetData(setModelName) == false)
            {
                return false;
            }

            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;
            Route = setRoute;
            Operation = setOperation;
            DetailNumber = setDetailNumber;

            ItemName = setModelName;
            // A fresh record starts at model version 0 with zero time and cost per piece rather
            // than taking these from the template.
            ModelVersion = 0;

            Description = mySqlStatementTableCostModel.Description;
            Family = mySqlStatementTableCostModel.Family;
            Process = mySqlStatementTableCostModel.Process;
            Units = mySqlStatementTableCostModel.Units;
            ShowAsTool = mySqlStatementTableCostModel.ShowAsTool;

            LaborType = mySqlStatementTableCostModel.LaborType;
            LaborTimeType = mySqlStatementTableCostModel.LaborTimeType;
            SetupType = mySqlStatementTableCostModel.SetupType;
            Formula = mySqlStatementTableCostModel.Formula;
            TimePiece = 0;
            CostPiece = 0;
            // IsTool starts equal to the template's ShowAsTool, but the two are stored as separate
            // columns.
            IsTool = mySqlStatementTableCostModel.ShowAsTool;
            UnitDimensionDatabase = mySqlStatementTableCostModel.Units;
            UnitDimensionPart = PartUnit; // PartUnit is the part unit from the part table, it is different from the cost model unit
            Note = string.Empty;
            // Replaces the constructor's DateTime.Now with the template's own change date.
            DateChangedDatabase = mySqlStatementTableCostModel.DateChanged;
            UpdatePriceFlag = true;

            return true;
        }

        /// <summary>
        /// Loads the row matching all seven key values into the properties. If no row matches, the
        /// properties keep their previous values and the method still returns true. If several rows
        /// match, the last one read wins.
        /// </summary>
        public bool GetData(string partNumber, string alternateKey, long partVersion, int partState,
            string setRoute, long setOperation, int setDetailNumber)
        {
            string sqlStatement = "";

            sqlStatement = "SELECT *" +
                " FROM part_detail_cost_model" +
                " WHERE part_number = @part_number AND" +
                " alternate_key = @alternate_key AND" +
                " version = @version AND" +
                " route = @route AND" +
                " operation = @operation AND" +
                " detail_number = @detail_number AND" +
                " state=@state";

            // retrieve database listing

            try
            {
                using (SqlConnection mySqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand mySqlCommand = new SqlCommand(sqlStatement, mySqlConnection))
                    {
                        // Null keys are sent as empty strings because a parameter with a null
                        // value counts as not supplied and the query would fail.
                        mySqlCommand.Parameters.AddWithValue("@part_number", partNumber ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@alternate_key", alternateKey ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@version", partVersion);
                        mySqlCommand.Parameters.AddWithValue("@route", setRoute ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@operation", setOperation);
                        mySqlCommand.Parameters.AddWithValue("@detail_number", setDetailNumber);
                        mySqlCommand.Parameters.AddWithValue("@state", partState);

                        mySqlConnection.Open();

                        using (SqlDataReader myDataReader = mySqlCommand.ExecuteReader())
                        {
                            while (myDataReader.Read())
                            {
                                PartNumber = myDataReader["part_number"].ToString();
                                AlternateKey = myDataReader["alternate_key"].ToString();
                                // Convert.ToInt16 throws on values outside -32768..32767 or on
                                // DBNull, and the catch below then turns this into a false return.
                                // Text columns read through ToString become "" when they are
                                // DBNull.
                                Version = Convert.ToInt16(myDataReader["version"]);
                                State = Convert.ToInt16(myDataReader["state"]);
                                Route = myDataReader["route"].ToString();
                                // The filter above uses the operation column, while the value is
                                // read from operation_number.
                                Operation = Convert.ToInt16(myDataReader["operation_number"]);
                                DetailNumber = Convert.ToInt16(myDataReader["detail_number"]);
                                ItemName = myDataReader["item_name"].ToString();
                                ModelVersion = Convert.ToInt16(myDataReader["model_version"]);
                                Description = myDataReader["description"].ToString();
                                Family = myDataReader["family"].ToString();
                                Process = myDataReader["process"].ToString();

                                Units = Convert.ToInt16(myDataReader["units"]);
                                ShowAsTool = Convert.ToBoolean(myDataReader["show_as_tool"]);

                                LaborType = Convert.ToInt16(myDataReader["labor_type"]);
                                LaborTimeType = Convert.ToInt16(myDataReader["time_type"]);
                                SetupType = Convert.ToInt16(myDataReader["setup_type"]);

                                Formula = myDataReader["Formula"].ToString();
                                TimePiece = Convert.ToDouble(myDataReader["time_piece"]);
                                CostPiece = Convert.ToDouble(myDataReader["cost_piece"]);

                                IsTool = Convert.ToBoolean(myDataReader["is_tool"]);
                                UnitDimensionDatabase = Convert.ToInt16(myDataReader["unit_dimension_database"]);
                                UnitDimensionPart = Convert.ToInt16(myDataReader["unit_dimension_part"]);

                                Note = myDataReader["note"].ToString();

                                DateChangedDatabase = Convert.ToDateTime(myDataReader["date_changed"]);
                                UpdatePriceFlag = Convert.ToBoolean(myDataReader["update_price"]);

                                // Not a database column here, so each loaded row resets it.
                                SplitModel = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any connection, query or conversion error shows a message and returns false.
                // Properties already assigned from the current row keep their new values.
                ErrorCatch.ShowErrorMessage("JalviNor", "TablePartDetailCostModel GetData", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the record in a fixed order: an optional routing detail row for new records, an
        /// optional feature name, then the cost-model row through a stored procedure. Any failing
        /// step returns false and skips the later steps. Earlier steps that succeeded are not
        /// undone here, because no transaction spans them.
        /// </summary>
        public bool StoreData()
        {
            // convert bool to int for sql

            int intShowAsTool;
            int intIsTool;
            int intUpdatePriceFlag;

            // The three flags become 0 or 1 for the Bit parameters of the stored procedure.
            if (ShowAsTool == false)
            {
                intShowAsTool = 0;
            }
            else
            {
                intShowAsTool = 1;
            }

            if (IsTool == false)
            {
                intIsTool = 0;
            }
            else
            {
                intIsTool = 1;
            }

            if (UpdatePriceFlag == false)
            {
                intUpdatePriceFlag = 0;
            }
            else
            {
                intUpdatePriceFlag = 1;
            }

            // add tables
            // primairy table defines a record for the model as a sub-operation

            if (IsNew == true)
            {
                // The routing detail row carries the model name and description as its text. The
                // override fields are empty and the record and process codes are fixed values
                // passed as-is.
                TablePartDetail myTablePartDetail = new TablePartDetail();

                myTablePartDetail.PartNumber = PartNumber;
                myTablePartDetail.AlternateKey = AlternateKey;
                myTablePartDetail.Version = Version;
                myTablePartDetail.State = State;
                myTablePartDetail.Route = Route;
                myTablePartDetail.Operation = Operation;
                myTablePartDetail.DetailNumber = DetailNumber;
                myTablePartDetail.RecordCode = 410;
                myTablePartDetail.ProcessCode = 204;
                myTablePartDetail.DetailCode = 0;
                myTablePartDetail.DetailText = ItemName;
                myTablePartDetail.DetailDescription = Description;
                myTablePartDetail.DetailTextOverride = string.Empty;
                myTablePartDetail.DetailDescriptionOverride = string.Empty;

                if (myTablePartDetail.StoreData() == false)
                {
                    return false;
                }

                // A DetailNumber of 0 is replaced by whatever DetailNumber myTablePartDetail holds
                // after storing. The feature row and cost-model row then share the detail's
                // number; for example, if the caller passes 0 and the detail ends with 3, both
                // later writes use 3.
                if (DetailNumber == 0)
                {
                    DetailNumber = myTablePartDetail.DetailNumber;
                }
            }

            // update feature name

            if (string.IsNullOrEmpty(FeatureName) == false)
            {
                TablePartDetailFeatureNew myTablePartDetailFeatureNew = new TablePartDetailFeatureNew();
                myTablePartDetailFeatureNew.PartNumber = PartNumber;
                myTablePartDetailFeatureNew.AlternateKey = AlternateKey;
                myTablePartDetailFeatureNew.Version = Version;
                myTablePartDetailFeatureNew.State = State;
                myTablePartDetailFeatureNew.Route = Route;
                myTablePartDetailFeatureNew.Operation = Operation;
                myTablePartDetailFeatureNew.DetailNumber = DetailNumber;
                myTablePartDetailFeatureNew.FeatureName = FeatureName;

                bool featureOk = myTablePartDetailFeatureNew.StoreData();
                if (!featureOk)
                {
                    return false;
                }
            }

            // A null Note would leave @note unsupplied, so it is sent as an empty string.
            if (Note == null)
            {
                Note = string.Empty;
            }

            try
            {
                using (SqlConnection mySqlConnection = new SqlConnection(sqlConnectString))
                {
                    // All 26 fields go to dbo.spInsertPartDetailCostModel in one call, with the
                    // key columns first.
                    using (SqlCommand mySqlCommand = new SqlCommand("dbo.spInsertPartDetailCostModel", mySqlConnection))
                    {
                        mySqlCommand.CommandType = CommandType.StoredProcedure;

                        mySqlCommand.Parameters.Add("@part_number", SqlDbType.NVarChar).Value = PartNumber;
                        mySqlCommand.Parameters.Add("@alternate_key", SqlDbType.NVarChar).Value = AlternateKey;
                        mySqlCommand.Parameters.Add("@version", SqlDbType.Int).Value = Version;
                        mySqlCommand.Parameters.Add("@state", SqlDbType.SmallInt).Value = State;
                        mySqlCommand.Parameters.Add("@route", SqlDbType.NVarChar).Value = Route;
                        mySqlCommand.Parameters.Add("@operation_number", SqlDbType.Int).Value = Operation;
                        mySqlCommand.Parameters.Add("@detail_number", SqlDbType.SmallInt).Value = DetailNumber;
                        mySqlCommand.Parameters.Add("@item_name", SqlDbType.NVarChar).Value = ItemName;
                        mySqlCommand.Parameters.Add("@model_version", SqlDbType.SmallInt).Value = ModelVersion;
                        mySqlCommand.Parameters.Add("@description", SqlDbType.NVarChar).Value = Description;
                        mySqlCommand.Parameters.Add("@family", SqlDbType.NVarChar).Value = Family;
                        mySqlCommand.Parameters.Add("@process", SqlDbType.NVarChar).Value = Process;
                        mySqlCommand.Parameters.Add("@units", SqlDbType.SmallInt).Value = Units;
                        mySqlCommand.Parameters.Add("@show_as_tool", SqlDbType.Bit).Value = intShowAsTool;
                        mySqlCommand.Parameters.Add("@labor_type", SqlDbType.SmallInt).Value = LaborType;
                        mySqlCommand.Parameters.Add("@time_type", SqlDbType.SmallInt).Value = LaborTimeType;
                        mySqlCommand.Parameters.Add("@setup_type", SqlDbType.SmallInt).Value = SetupType;
                        mySqlCommand.Parameters.Add("@Formula", SqlDbType.NVarChar).Value = Formula;
                        // The doubles are converted to SQL decimal by the parameter, with no
                        // precision or scale set here.
                        mySqlCommand.Parameters.Add("@time_piece", SqlDbType.Decimal).Value = TimePiece;
                        mySqlCommand.Parameters.Add("@cost_piece", SqlDbType.Decimal).Value = CostPiece;
                        mySqlCommand.Parameters.Add("@is_tool", SqlDbType.Bit).Value = intIsTool;
                        mySqlCommand.Parameters.Add("@unit_dimension_database", SqlDbType.SmallInt).Value = UnitDimensionDatabase;
                        mySqlCommand.Parameters.Add("@unit_dimension_part", SqlDbType.SmallInt).Value = UnitDimensionPart;
                        mySqlCommand.Parameters.Add("@note", SqlDbType.NVarChar).Value = Note;
                        mySqlCommand.Parameters.Add("@date_changed", SqlDbType.DateTime).Value = DateChangedDatabase;
                        mySqlCommand.Parameters.Add("@update_price", SqlDbType.Bit).Value = intUpdatePriceFlag;

                        mySqlConnection.Open();
                        // The affected-row count is not checked, so any call that does not throw
                        // counts as success.
                        int Result = mySqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here can follow a detail or feature row that was already written for
                // this record.
                ErrorCatch.ShowErrorMessage("JalviNor", "StoreData", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the labor type, time and cost per piece, setup time and tool count for one
        /// detail. Every out value is 0 when no row matches, and the variable lookups run only when
        /// their flag or type calls for them. For example, a row with show_as_tool true and
        /// setup_type 1, whose variables hold "4" and "12.5", yields outNumberTools 4 and
        /// outSetupTime 12.5.
        /// </summary>
        public bool GetDetailTotals(string setPartNumber, string setAlternateKey, long setPartVersion, int setPartState, string setRoute,
            long setOperation, int setDetailNumber, out int outLaborType, out double outLaborTimePiece, out double outLaborCostPiece,
            out double outSetupTime, out int outNumberTools)
        {
            // These converted keys are passed only to the variable lookups below; the query itself
            // uses the raw values as parameters.
            string convertPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string convertAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string convertRoute = StringFunctions.ConvertToDoubleQuotes(setRoute);

            string sqlStatement = "SELECT show_as_tool, " +
                " labor_type, setup_type, time_piece, cost_piece" +
                " FROM part_detail_cost_model" +
                " WHERE part_number = @part_number AND" +
                " alternate_key = @alternate_key AND" +
                " version = @version AND" +
                " route = @route AND" +
                " operation = @operation AND" +
                " detail_number = @detail_number AND" +
                " state=@state";

            // With these defaults, no row means neither variable lookup runs and both outputs stay
            // 0.
            bool blnShowAsTool = false;
            int intSetupType = 0;

            // Out parameters must be assigned before any return, so all are zeroed first; on a
            // caught error the caller sees zeros alongside false.
            outLaborType = 0;
            outLaborTimePiece = 0;
            outLaborCostPiece = 0;
            outSetupTime = 0;
            outNumberTools = 0;

            try
            {
                using (SqlConnection mySqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand mySqlCommand = new SqlCommand(sqlStatement, mySqlConnection))
                    {
                        mySqlCommand.Parameters.AddWithValue("@part_number", setPartNumber ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@alternate_key", setAlternateKey ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@version", setPartVersion);
                        mySqlCommand.Parameters.AddWithValue("@route", setRoute ?? string.Empty);
                        mySqlCommand.Parameters.AddWithValue("@operation", setOperation);
                        mySqlCommand.Parameters.AddWithValue("@detail_number", setDetailNumber);
                        mySqlCommand.Parameters.AddWithValue("@state", setPartState);

                        mySqlConnection.Open();

                        using (SqlDataReader myDataReader = mySqlCommand.ExecuteReader())
                        {
                            while (myDataReader.Read())
                            {
                                blnShowAsTool = Convert.ToBoolean(myDataReader["show_as_tool"]);
                                outLaborType = Convert.ToInt16(myDataReader["labor_type"]);
                                intSetupType = Convert.ToInt16(myDataReader["setup_type"]);
                                outLaborTimePiece = Convert.ToDouble(myDataReader["time_piece"]);
                                outLaborCostPiece = Convert.ToDouble(myDataReader["cost_piece"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A query error returns false before any variable lookup is tried.
                ErrorCatch.ShowErrorMessage("JalviNor", "GetDetailTotals", ex.Message);
                return false;
            }

            // retrieve number of tools variable

            TablePartDetailCostModelDetail myTablePartDetailCostModelDetail = new TablePartDetailCostModelDetail();

            // The lookups run after the connection is closed and outside the try block, so their
            // exceptions reach the caller instead of being shown.
            if (blnShowAsTool == true)
            {
                string outputValue = myTablePartDetailCostModelDetail.FindVariable_OutputValue(convertPartNumber, convertAlternateKey, setPartVersion,
                    setPartState, convertRoute, setOperation, setDetailNumber, "number_tools");

                // Convert.ToInt16 gives 0 for a null string but throws on non-numeric text or on
                // values above 32767.
                outNumberTools = Convert.ToInt16(outputValue);
            }

            // retrieve setup time

            if (intSetupType == 1)
            {
                string outputValue = myTablePartDetailCostModelDetail.FindVariable_OutputValue(convertPartNumber, convertAlternateKey, setPartVersion,
                    setPartState, convertRoute, setOperation, setDetailNumber, "setup_time");

                // A null string gives 0.0, while non-numeric text throws a FormatException to the
                // caller.
                outSetupTime = Convert.ToDouble(outputValue);
            }

            // True means the query ran, even if no row matched and all outputs are still 0.
            return true;
        }
    }
}
