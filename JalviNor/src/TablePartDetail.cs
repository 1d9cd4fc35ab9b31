/*
 * Reads, writes, renumbers, copies, moves and deletes rows of the PartDetail table, where each
 * detail is keyed by part number, alternate key, version, state, route, operation number and
 * detail number. An instance doubles as a record buffer: GetData fills its properties from one
 * row, and StoreData sends them to a stored procedure, first shifting later details up when IsNew
 * is set. The renumbering treats row counts as the highest detail number, so it relies on detail
 * numbers within an operation running 1..n. Delete, Copy and Move change the table and then,
 * unless told to skip, recalculate the part and the detail totals using the plant and quantity
 * cached by GetMissingPartData. AutoAttach builds an operation's details from a work center's
 * auto-attach list, and FillDetailArray loads a list of rows for display. Exceptions caught here
 * are reported through ErrorCatch and become a false return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using JalviNor.PartCalculate;
using JalviNor.Tables;
using JalviNor.Tables.Part;

namespace JalviNor;

/// <summary>
/// Serves both as a single-row buffer through its public properties and as a helper for
/// whole-operation actions. The action methods take their key as arguments and do not read the key
/// properties; StoreData is the method that reads them all.
/// </summary>
public class TablePartDetail
{
    private const int RenumberDetailAdd = 0;

    /// <summary>
    /// Built once per instance in the constructor and used by every method here that opens its own
    /// SqlConnection; the methods that work through Table are not given it.
    /// </summary>
    private readonly string sqlConnectString;

    private readonly DatabaseInit databaseInit = new DatabaseInit();

    /// <summary>
    /// Filled by FillDetailArray and AddDetailArray; MyOperationDetailArray hands out this same
    /// list, so callers see later clears and additions.
    /// </summary>
    private readonly List<PartDetailArray> partDetailArray = new List<PartDetailArray>();

    public string PartNumber { get; set; }

    public string AlternateKey { get; set; }

    public int Version { get; set; }

    public int State { get; set; }

    public string Route { get; set; }

    public int Operation { get; set; }

    public int DetailNumber { get; set; }

    public int RecordCode { get; set; }

    public int ProcessCode { get; set; }

    public int DetailCode { get; set; }

    public string DetailText { get; set; }

    public string DetailDescription { get; set; }

    public string DetailTextOverride { get; set; }

    public string DetailDescriptionOverride { get; set; }

    public bool PartCalculateUpdateFlag { get; set; }

    public bool UserAdded { get; set; }

    public bool IsNew { get; set; }

    /// <summary>
    /// Cached plant, filled by GetMissingPartData only while empty and then passed to PartCalculate
    /// and TablePartDetailTotal after Delete, Copy and Move.
    /// </summary>
    public string ViewPlant { get; private set; }

    /// <summary>
    /// Part quantity, re-read by GetMissingPartData on each call in which a plant is known; it
    /// stays 0 until then.
    /// </summary>
    public double ViewQuantity { get; private set; }

    /// <summary>
    /// Work center of the operation, looked up once by GetMissingPartData and kept for later calls
    /// on this instance.
    /// </summary>
    public string WorkCenterNumber { get; private set; }

    /// <summary>
    /// Passed to ModelCalculate when AutoAttach attaches a model entry (process code 209);
    /// SpeedFeed is passed the same way.
    /// </summary>
    public int MaterialIndex { get; set; }

    public string SpeedFeed { get; set; }

    public List<PartDetailArray> MyOperationDetailArray => partDetailArray;

    /// <summary>
    /// The defaults describe a fresh, user-added detail on the "Primary" alternate key and route in
    /// state 1. Because IsNew starts true, a StoreData call on a new instance renumbers before
    /// saving unless the caller clears it. Version, Operation and DetailNumber start at 0.
    /// </summary>
    public TablePartDetail()
    {
        sqlConnectString = databaseInit.BuildDatabaseConnectionSql("procmanSQLConnection");
        AlternateKey = "Primary";
        State = 1;
        Route = "Primary";
        PartCalculateUpdateFlag = true;
        UserAdded = true;
        IsNew = true;
    }

    /// <summary>
    /// Loads one detail into the properties. The key values are interpolated into the SQL text,
    /// with strings first passed through StringFunctions.ConvertToDoubleQuotes. If no row matches,
    /// the properties keep their current values and the method still returns true; if several
    /// match, the last row read wins.
    /// </summary>
    public bool GetData(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperationNumber, int setDetailNumber)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        string queryString = $@"Select RecordCode, ProcessCode, DetailCode, DetailText, DetailDescription,
            DetailTextOverride, DetailDescriptionOverride, PartCalculateUpdateFlag, UserAdded
            From PartDetail Where PartNumber={pnString} And AlternateKey={akString} And Version={setVersion}
            And State={setState} And Route={routeString}
            And OperationNumber={setOperationNumber} And DetailNumber={setDetailNumber}";
        try
        {
            using SqlConnection sqlConnectionGet = new SqlConnection(sqlConnectString);
            using SqlCommand sqlCommand = new SqlCommand(queryString, sqlConnectionGet);
            sqlConnectionGet.Open();
            using SqlDataReader reader = sqlCommand.ExecuteReader();
            while (reader.Read())
            {
                // Convert.ToInt16 throws on a NULL column or a value above 32767; the catch then
                // makes the method return false with the properties partly filled.
                RecordCode = Convert.ToInt16(reader["RecordCode"]);
                ProcessCode = Convert.ToInt16(reader["ProcessCode"]);
                DetailCode = Convert.ToInt16(reader["DetailCode"]);
                // Convert.ToString turns a NULL text column into an empty string, so text fields
                // read here are never null.
                DetailText = Convert.ToString(reader["DetailText"]);
                DetailDescription = Convert.ToString(reader["DetailDescription"]);
                DetailTextOverride = Convert.ToString(reader["DetailTextOverride"]);
                DetailDescriptionOverride = Convert.ToString(reader["DetailDescriptionOverride"]);
                PartCalculateUpdateFlag = Convert.ToBoolean(reader["PartCalculateUpdateFlag"]);
                UserAdded = Convert.ToBoolean(reader["UserAdded"]);
                // Rows with process code 120 always report DetailCode 1, whatever is stored;
                // FillDetailArray applies the same override.
                if (ProcessCode == 120)
                {
                    DetailCode = 1;
                }
            }
        }
        catch (Exception e)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetail", "GetData", e.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Saves the property values through the PartDetail_Composite stored procedure. For a new
    /// detail it first calls RenumberDetail with type 0, which pushes the detail at DetailNumber
    /// and every one above it up by one so the new row can take that number. A renumber failure
    /// stops the save before the procedure runs.
    /// </summary>
    public bool StoreData()
    {
        if (IsNew && !RenumberDetail(0, PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber))
        {
            return false;
        }
        // The Bit parameters are given 1 or 0 rather than the bool itself.
        int tempPartCalculateUpdateFlag = (PartCalculateUpdateFlag ? 1 : 0);
        int tempUserAdded = (UserAdded ? 1 : 0);
        try
        {
            using SqlConnection sqlConnectionComposite = new SqlConnection(sqlConnectString);
            using SqlCommand sqlCommandComposite = new SqlCommand("[PartDetail_Composite]", sqlConnectionComposite);
            sqlCommandComposite.CommandType = CommandType.StoredProcedure;
            _ = sqlCommandComposite.Parameters.Add("@PartNumber", SqlDbType.NVarChar).Value = PartNumber;
            _ = sqlCommandComposite.Parameters.Add("@AlternateKey", SqlDbType.NVarChar).Value = AlternateKey;
            _ = sqlCommandComposite.Parameters.Add("@Version", SqlDbType.Int).Value = Version;
            _ = sqlCommandComposite.Parameters.Add("@State", SqlDbType.SmallInt).Value = State;
            _ = sqlCommandComposite.Parameters.Add("@Route", SqlDbType.NVarChar).Value = Route;
            _ = sqlCommandComposite.Parameters.Add("@OperationNumber", SqlDbType.Int).Value = Operation;
            _ = sqlCommandComposite.Parameters.Add("@DetailNumber", SqlDbType.SmallInt).Value = DetailNumber;
            _ = sqlCommandComposite.Parameters.Add("@RecordCode", SqlDbType.SmallInt).Value = RecordCode;
            _ = sqlCommandComposite.Parameters.Add("@ProcessCode", SqlDbType.SmallInt).Value = ProcessCode;
            _ = sqlCommandComposite.Parameters.Add("@DetailCode", SqlDbType.SmallInt).Value = DetailCode;
            _ = sqlCommandComposite.Parameters.Add("@DetailText", SqlDbType.NVarChar).Value = DetailText;
            _ = sqlCommandComposite.Parameters.Add("@DetailDescription", SqlDbType.NVarChar).Value = DetailDescription;
            _ = sqlCommandComposite.Parameters.Add("@DetailTextOverride", SqlDbType.NVarChar).Value = DetailTextOverride;
            _ = sqlCommandComposite.Parameters.Add("@DetailDescriptionOverride", SqlDbType.NVarChar).Value = DetailDescriptionOverride;
            _ = sqlCommandComposite.Parameters.Add("@PartCalculateUpdateFlag", SqlDbType.Bit).Value = tempPartCalculateUpdateFlag;
            _ = sqlCommandComposite.Parameters.Add("@UserAdded", SqlDbType.Bit).Value = tempUserAdded;
            // The procedure reports a detail number back through this output parameter.
            SqlParameter parameterReturnValue = sqlCommandComposite.Parameters.Add("@ReturnValue", SqlDbType.SmallInt);
            parameterReturnValue.Direction = ParameterDirection.Output;
            sqlConnectionComposite.Open();
            _ = sqlCommandComposite.ExecuteNonQuery();
            // A DetailNumber of 0 takes the returned value, so afterwards the property holds the
            // saved row's number; a nonzero number is kept and the output is ignored. With 0, the
            // earlier RenumberDetail call finds no detail 0 unless one is stored, and so moves
            // nothing.
            if (DetailNumber == 0)
            {
                DetailNumber = Convert.ToInt16(parameterReturnValue.Value);
            }
        }
        catch (Exception e)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetail", "StoreData", e.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clears the list and refills it with one entry per PartDetail row of the part, ordered by
    /// operation and then detail number. An operationNumber of 0 or less loads every operation,
    /// while a positive one restricts the load to that operation. Route is not part of the filter,
    /// so rows from all routes are included. On an exception the list keeps the rows added before
    /// it, and the method returns false.
    /// </summary>
    public bool FillDetailArray(string partNumber, string alternateKey, int partVersion, int partState, int operationNumber = 0)
    {
        partDetailArray.Clear();
        string pnString = StringFunctions.ConvertToDoubleQuotes(partNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(alternateKey);
        string queryString = operationNumber <= 0
            ? $@"Select OperationNumber, DetailNumber, ProcessCode, RecordCode, DetailCode,
                DetailText, DetailDescription From PartDetail Where PartNumber={pnString} 
                And AlternateKey={akString} And Version={partVersion} And State={partState}
                Order By OperationNumber, DetailNumber"
            : $@"Select OperationNumber, DetailNumber, ProcessCode, RecordCode, DetailCode,
                DetailText, DetailDescription From PartDetail Where PartNumber={pnString} 
                And AlternateKey={akString} And Version={partVersion} And State={partState} And OperationNumber={operationNumber} 
                Order By OperationNumber, DetailNumber";
        try
        {
            using SqlConnection sqlConnectionOperation = new SqlConnection(sqlConnectString);
            using SqlCommand sqlCommand = new SqlCommand(queryString, sqlConnectionOperation);
            sqlConnectionOperation.Open();
            using SqlDataReader reader = sqlCommand.ExecuteReader();
            while (reader.Read())
            {
                int newOperationNumber = Convert.ToInt16(reader["OperationNumber"]);
                int newDetailNumber = Convert.ToInt16(reader["DetailNumber"]);
                int processCode = Convert.ToInt16(reader["ProcessCode"]);
                int recordCode = Convert.ToInt16(reader["RecordCode"]);
                int detailCode = Convert.ToInt16(reader["DetailCode"]);
                string detailText = Convert.ToString(reader["DetailText"]);
                string detailDescription = Convert.ToString(reader["DetailDescription"]);
                // The record code becomes a display name via GetRecordCodeName; for example, 450
                // gives "Material", and unlisted codes give an empty name.
                string recordCodeName = GetRecordCodeName(recordCode);
                if (processCode == 120)
                {
                    detailCode = 1;
                }
                AddDetailArray(newOperationNumber, newDetailNumber, processCode, recordCode, detailCode, recordCodeName, detailText, detailDescription);
            }
        }
        catch (Exception e)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetail", "FillDetailArray", e.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Appends one entry without checking for duplicates. FillDetailArray calls it once per row
    /// read.
    /// </summary>
    public void AddDetailArray(int setOperationNumber, int setDetailNumber, int setProcessCode, int setRecordCode,
        int setDetailCode, string setRecordCodeName, string setDetailText, string setDetailDescription)
    {
        partDetailArray.Add(new PartDetailArray
        {
            OperationNumber = setOperationNumber,
            DetailNumber = setDetailNumber,
            ProcessCode = setProcessCode,
            RecordCode = setRecordCode,
            DetailCode = setDetailCode,
            RecordCodeName = setRecordCodeName,
            DetailText = setDetailText,
            DetailDescription = setDetailDescription,
        });
    }

    /// <summary>
    /// Removes one detail and closes the gap it leaves. It returns false without changing anything
    /// when the row does not exist. After deleting the PartDetail row, it deletes the matching
    /// DetailModels rows, whose filter has no Route, and then shifts the details above the removed
    /// number down by one. A false from a later step is returned after the earlier deletions have
    /// already run.
    /// </summary>
    public bool Delete(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setDetailNumber, bool setSkipCalc = false)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        Table table = new Table();
        string whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} And OperationNumber={setOperation} And DetailNumber={setDetailNumber}";
        if (table.GetSqlCount("PartDetail", whereCunt) == 0)
        {
            return false;
        }
        if (!table.DeleteFromDatabase("PartDetail", whereCunt))
        {
            return false;
        }
        whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And OperationNumber={setOperation} And DetailNumber={setDetailNumber}";
        if (!table.DeleteFromDatabase("DetailModels", whereCunt))
        {
            return false;
        }
        // Type 1 renumbering after the delete: for details 1..5 with 3 removed, it finds detail 4,
        // counts 4 rows, and moves 4 to 3 and then 5 to 4.
        bool result = RenumberDetail(1, setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, setDetailNumber);
        // Move passes setSkipCalc true so that the part is calculated only once, after both its
        // copy and its delete. Otherwise the part is recalculated here with the cached plant and
        // quantity, and the totals for the removed position are updated.
        if (!setSkipCalc)
        {
            GetMissingPartData(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation);
            PartCalculate.PartCalculate pc = new PartCalculate.PartCalculate();
            if (!pc.Calculate(setPartNumber, setAlternateKey, setVersion, setState, ViewPlant, ViewQuantity))
            {
                return false;
            }
            TablePartDetailTotal ot = new TablePartDetailTotal();
            if (!ot.Update(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, setDetailNumber,
                    ViewPlant, ViewQuantity))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Counts the PartDetail rows for a part, alternate key and operation across every version,
    /// state and route. Single quotes in the arguments are doubled inside the quoted literals, and
    /// a null argument becomes an empty literal. The count stands in for the last detail number,
    /// which matches only while the numbers run 1..n.
    /// </summary>
    public int GetLastDetailNumber(string partNumber, string AltKey, string operationNumber)
    {
        Table table = new Table();
        string whereCunt = $@"PartNumber = '{partNumber?.Replace("'", "''")}' AND AlternateKey = '{AltKey?.Replace("'", "''")}' AND OperationNumber = '{operationNumber?.Replace("'", "''")}'";
        // Convert.ToInt16 throws if the count exceeds 32767.
        return Convert.ToInt16(table.GetSqlCount("PartDetail", whereCunt));
    }

    /// <summary>
    /// Returns the row count for one operation of one version, state and route as the last detail
    /// number; this overload always returns true.
    /// </summary>
    public bool GetLastDetailNumber(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, out int setDetailNumber)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        Table table = new Table();
        string whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} And OperationNumber={setOperation}";
        setDetailNumber = Convert.ToInt16(table.GetSqlCount("PartDetail", whereCunt));
        return true;
    }

    /// <summary>
    /// setField is placed into the SELECT list exactly as given, so it must be a column name or
    /// expression. The method returns an empty string when Table.GetSqlString reports failure, and
    /// callers cannot tell that apart from an empty stored value.
    /// </summary>
    public string GetString(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setDetailNumber, string setField)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        string queryString = $@"Select {setField} From PartDetail Where PartNumber={pnString} And AlternateKey={akString} And Version={setVersion}
            And State={setState} And Route={routeString} And OperationNumber={setOperation} And DetailNumber={setDetailNumber}";
        Table table = new Table();
        if (!table.GetSqlString(queryString, out string returnString, true))
        {
            return string.Empty;
        }
        return returnString;
    }

    /// <summary>
    /// Performs the same lookup as GetString for a numeric column; a failed read yields 0.0.
    /// </summary>
    public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setDetailNumber, string setField)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        string queryString = $@"Select {setField} From PartDetail Where PartNumber={pnString} And AlternateKey={akString} And Version={setVersion}
            And State={setState} And Route={routeString} And OperationNumber={setOperation} And DetailNumber={setDetailNumber}";
        Table table = new Table();
        if (!table.GetSqlDouble(queryString, out double returnValue))
        {
            return 0.0;
        }
        return returnValue;
    }

    /// <summary>
    /// Performs the same lookup for an integer column; a failed read yields 0, which cannot be told
    /// apart from a stored 0.
    /// </summary>
    public int GetInteger(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setDetailNumber, string setField)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        string queryString = $@"Select {setField} From PartDetail Where PartNumber={pnString} And AlternateKey={akString} And Version={setVersion}
            And State={setState} And Route={routeString} And OperationNumber={setOperation} And DetailNumber={setDetailNumber}";
        Table table = new Table();
        if (!table.GetSqlInteger(queryString, out int returnValue))
        {
            return 0;
        }
        return returnValue;
    }

    /// <summary>
    /// Fills the cached plant, quantity and work center used by the recalculation steps. The plant
    /// is read from the part only while empty, so an instance reused for another part keeps the
    /// first plant. The quantity is refreshed on each call once a plant is known, and is left
    /// untouched when no plant is found. The work center is read from the operation only while
    /// empty.
    /// </summary>
    public void GetMissingPartData(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation)
    {
        if (string.IsNullOrEmpty(ViewPlant))
        {
            TablePart tp = new TablePart();
            ViewPlant = tp.GetString(setPartNumber, setAlternateKey, setVersion, setState, "Plant");
        }
        if (!string.IsNullOrEmpty(ViewPlant))
        {
            TablePart tpQuantity = new TablePart();
            ViewQuantity = tpQuantity.GetDouble(setPartNumber, setAlternateKey, setVersion, setState, "Quantity");
        }
        TablePartOperation tpo = new TablePartOperation();
        if (string.IsNullOrEmpty(WorkCenterNumber))
        {
            WorkCenterNumber = tpo.GetString(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, "WorkCenterNumber");
        }
    }

    /// <summary>
    /// Creates details for an operation from the entries that TableWorkCenterAutoAttach lists for
    /// the work center, numbering them from 1 in list order. Entries are handled by process code.
    /// Code 204 stores a standard through TablePartDetailStandard, and 209 loads, calculates and
    /// saves a model. Codes 102, 206 and 207 store nothing and use no number, and any other code
    /// stores a plain detail. A false from the model or detail steps returns false at once, and
    /// entries already stored stay in place.
    /// </summary>
    public bool AutoAttach(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, string setWorkCenterNumber, string setPlant)
    {
        LicenseKey14 license = new LicenseKey14(string.Empty, true);
        // One buffer instance is reused for every plain detail. Its IsNew stays true from the
        // constructor, so each of its StoreData calls shifts existing details at that number up
        // before saving.
        TablePartDetail tablePartDetail = new TablePartDetail();
        TablePartDetailStandard tablePartDetailStandard = new TablePartDetailStandard();
        // Numbering example: entries [plain, 207, 204, plain] get the numbers 1, none, 2 and 3.
        // The skipping codes decrement lineCount before the shared increment at the end of each
        // pass.
        int lineCount = 1;
        TableWorkCenterAutoAttach tableWorkCenterAutoAttach = new TableWorkCenterAutoAttach("procmanSQLConnection");
        bool filled = tableWorkCenterAutoAttach.FillArray(setWorkCenterNumber);
        foreach (TableWorkCenterAutoAttach.AutoAttachStruct detail in tableWorkCenterAutoAttach.MyDetailVariablesStruct)
        {
            switch (detail.ProcessCode)
            {
                case 204:
                    tablePartDetailStandard.PartNumber = setPartNumber;
                    tablePartDetailStandard.AlternateKey = setAlternateKey;
                    tablePartDetailStandard.Version = setVersion;
                    tablePartDetailStandard.State = setState;
                    tablePartDetailStandard.Route = setRoute;
                    tablePartDetailStandard.Operation = setOperation;
                    tablePartDetailStandard.DetailNumber = lineCount;
                    tablePartDetailStandard.ItemName = detail.DetailText;
                    // The standard and model branches pass on this instance's IsNew, not the IsNew
                    // of the reused buffer.
                    tablePartDetailStandard.IsNew = IsNew;
                    tablePartDetailStandard.WorkCenterNumber = setWorkCenterNumber;
                    tablePartDetailStandard.Plant = setPlant;
                    bool getStandard = tablePartDetailStandard.GetData();
                    bool parseStandard = tablePartDetailStandard.StoreData();
                    break;
                case 207:
                    // Cancels the increment at the bottom of the loop so that the next entry
                    // reuses this number; cases 206 and 102 do the same.
                    lineCount--;
                    break;
                case 206:
                    lineCount--;
                    break;
                case 102:
                    lineCount--;
                    break;
                case 209:
                    Table t = new Table();
                    ModelCalculate model = new ModelCalculate();
                    model.MaterialIndex = MaterialIndex;
                    model.SpeedFeed = SpeedFeed;
                    // The model is saved at the current lineCount, with the entry's text as its
                    // name; a failure in any of the three steps returns false.
                    if (!model.LoadModel_PartNew(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, lineCount, detail.DetailText, IsNew))
                    {
                        return false;
                    }
                    if (!model.Calculate(""))
                    {
                        return false;
                    }
                    if (!model.SaveModel_Part())
                    {
                        return false;
                    }
                    break;
                default:
                    // With Option_OemALDADEX set, the first entry that reaches this branch ends
                    // AutoAttach with true. That entry and every later one are skipped, while
                    // earlier 204 and 209 entries stay attached.
                    if (license.Option_OemALDADEX)
                    {
                        return true;
                    }
                    tablePartDetail.PartNumber = setPartNumber;
                    tablePartDetail.AlternateKey = setAlternateKey;
                    tablePartDetail.Version = setVersion;
                    tablePartDetail.State = setState;
                    tablePartDetail.Route = setRoute;
                    tablePartDetail.Operation = setOperation;
                    tablePartDetail.DetailNumber = lineCount;
                    tablePartDetail.RecordCode = detail.RecordCode;
                    tablePartDetail.ProcessCode = detail.ProcessCode;
                    tablePartDetail.DetailCode = detail.DetailCode;
                    tablePartDetail.DetailText = detail.DetailText;
                    tablePartDetail.DetailDescription = GetDatabaseDescription(detail.ProcessCode, detail.DetailText);
                    tablePartDetail.DetailTextOverride = string.Empty;
                    tablePartDetail.DetailDescriptionOverride = string.Empty;
                    if (!tablePartDetail.StoreData())
                    {
                        return false;
                    }
                    break;
            }
            // Every entry that does not return advances the number by one here, after the
            // decrements above have netted it to zero for the skipping codes.
            lineCount++;
        }
        return true;
    }

    /// <summary>
    /// Shifts detail numbers by one inside a single operation. Type 0 makes room at
    /// setStartDetailNumber by moving that detail and everything above it up. Any other type closes
    /// a gap after a deletion by moving every detail above setStartDetailNumber down. If the first
    /// detail that would move does not exist, nothing changes and the result is true.
    /// </summary>
    private bool RenumberDetail(int setRenumberType, string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setStartDetailNumber)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        Table t = new Table();
        // Type 0 checks the start number itself; other types check the number just above it, which
        // is the first row that would move.
        string whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} And OperationNumber={setOperation} And DetailNumber={(setRenumberType == 0 ? setStartDetailNumber : setStartDetailNumber + 1)}";
        if (t.GetSqlCount("PartDetail", whereCunt) == 0)
        {
            return true;
        }
        whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} And OperationNumber={setOperation}";
        // The row count serves as the highest detail number, so the loops cover every row only
        // when the numbers run 1..n. For type 1, this means 1..n with the start number already
        // removed.
        int lastDetailNumber = t.GetSqlCount("PartDetail", whereCunt);
        if (setRenumberType == 0)
        {
            // Runs from the top down so that each row moves into a number already vacated. With
            // details 1..5 and a start of 3, it moves 5 to 6, 4 to 5 and then 3 to 4, leaving 3
            // free. Running upwards would first move 3 onto the existing 4.
            for (int lineCount2 = lastDetailNumber; lineCount2 >= setStartDetailNumber; lineCount2--)
            {
                if (!RenumberDetailRecord(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, lineCount2, lineCount2 + 1))
                {
                    return false;
                }
            }
        }
        else
        {
            // Runs from the bottom up for the same reason. With 4 rows left after removing 3 from
            // 1..5, it moves 4 to 3 and then 5 to 4.
            for (int lineCount = setStartDetailNumber; lineCount <= lastDetailNumber; lineCount++)
            {
                if (!RenumberDetailRecord(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, lineCount + 1, lineCount))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Issues one UPDATE that changes a single detail's number. Nothing here checks that the target
    /// number is free, so callers must order the moves as RenumberDetail does.
    /// </summary>
    private bool RenumberDetailRecord(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation, int setCurrentDetailNumber, int setNewDetailNumber)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        Table t = new Table();
        string sqlString = $@"Update PartDetail Set DetailNumber={setNewDetailNumber} Where PartNumber={pnString}
            And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} 
            And OperationNumber={setOperation} And DetailNumber={setCurrentDetailNumber}";
        if (!t.MyExecuteNonQuery(sqlString))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Duplicates one detail to another operation and detail number within the same part, using the
    /// PartDetail_Copy stored procedure, and then recalculates unless setSkipCalc is true. Part
    /// number, alternate key and state are passed as both source and destination; version and route
    /// are not passed to the procedure. A missing source shows a message and returns false before
    /// the procedure runs.
    /// </summary>
    public bool Copy(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo, bool setSkipCalc = false)
    {
        string pnString = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
        string akString = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
        string routeString = StringFunctions.ConvertToDoubleQuotes(setRoute);
        Table t = new Table();
        string whereCunt = $"PartNumber={pnString} And AlternateKey={akString} And Version={setVersion} And State={setState} And Route={routeString} And OperationNumber={setOperationFrom} And DetailNumber={setDetailFrom}";
        if (t.GetSqlCount("PartDetail", whereCunt) == 0)
        {
            ErrorCatch.SetMessage(1, "Can not copy detail record", "Source Record does not exist", "TablePartDetail", "Copy", string.Empty);
            ErrorCatch.ShowMessage(null);
            return false;
        }
        try
        {
            using SqlConnection sqlConnection = new SqlConnection(sqlConnectString);
            using SqlCommand sqlCommand = new SqlCommand("PartDetail_Copy", sqlConnection);
            sqlConnection.Open();
            sqlCommand.CommandType = CommandType.StoredProcedure;
            // CommandTimeout is measured in seconds, so the client waits up to 5000 seconds for
            // the procedure.
            sqlCommand.CommandTimeout = 5000;
            _ = sqlCommand.Parameters.Add(new SqlParameter("@PartNumberFrom", setPartNumber));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@AlternateKeyFrom", setAlternateKey));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@StateFrom", setState));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@OperationNumberFrom", setOperationFrom));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@DetailNumberFrom", setDetailFrom));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@PartNumberTo", setPartNumber));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@AlternateKeyTo", setAlternateKey));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@StateTo", setState));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@OperationNumberTo", setOperationTo));
            _ = sqlCommand.Parameters.Add(new SqlParameter("@DetailNumberTo", setDetailTo));
            _ = sqlCommand.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetail", "Copy", e.Message);
            return false;
        }
        // Recalculation fills the cached work center from the destination operation and updates
        // the totals at the destination position.
        if (!setSkipCalc)
        {
            GetMissingPartData(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationTo);
            PartCalculate.PartCalculate pc = new PartCalculate.PartCalculate();
            if (!pc.Calculate(setPartNumber, setAlternateKey, setVersion, setState, ViewPlant, ViewQuantity))
            {
                return false;
            }
            TablePartDetailTotal ot = new TablePartDetailTotal();
            if (!ot.Update(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationTo, setDetailTo,
                    ViewPlant, ViewQuantity))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Copy runs before Delete so that the source row still exists when it is copied. Both calls
    /// skip their own recalculation, and the part is recalculated and the destination totals
    /// updated once at the end. If Delete returns false after a successful copy, the method returns
    /// false with the detail present at both positions.
    /// </summary>
    public bool Move(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo)
    {
        if (!Copy(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationFrom, setDetailFrom, setOperationTo, setDetailTo, true))
        {
            return false;
        }
        if (!Delete(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationFrom, setDetailFrom, true))
        {
            return false;
        }
        GetMissingPartData(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationTo);
        PartCalculate.PartCalculate pc = new PartCalculate.PartCalculate();
        if (!pc.Calculate(setPartNumber, setAlternateKey, setVersion, setState, ViewPlant, ViewQuantity))
        {
            return false;
        }
        TablePartDetailTotal ot = new TablePartDetailTotal();
        if (!ot.Update(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationTo, setDetailTo, ViewPlant, ViewQuantity))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps a record code to its display name; codes not listed, including 0, give an empty string.
    /// </summary>
    public string GetRecordCodeName(int setRecordCode)
    {
        return setRecordCode switch
        {
            421 => "Provide",
            440 => "Standard",
            450 => "Material",
            455 => "Picture",
            456 => "Drawing",
            400 => "Notes",
            430 => "Where Used",
            431 => "Where Used / Mill",
            432 => "Where Used / Lathe",
            433 => "Where Used / Other",
            480 => "Where Used / Cut Off",
            483 => "Where Used / Rough",
            484 => "Where Used / Finish",
            420 => "Additional",
            460 => "Action",
            461 => "Act / Inspect",
            462 => "Act / Rework",
            410 => "Component",
            470 => "All Attached",
            471 => "All En Masse",
            580 => "Calc / Value",
            590 => "Calc / Burden",
            540 => "Calc / Clear",
            510 => "Calc / Material",
            545 => "Calc / Multiply",
            550 => "Calc / Profit",
            560 => "Calc / Program",
            561 => "Calc / Program Machine",
            562 => "Calc / Program Employee",
            570 => "Calc / Records",
            572 => "Calc / Records / Push",
            573 => "Calc / Records / Push Includes",
            574 => "Calc / Records / Push Material",
            555 => "Calc / Remove",
            500 => "Calc / Rollup",
            565 => "Calc / Setup",
            530 => "Calc / Overhead",
            515 => "Calc / Time",
            520 => "Variable For Use",
            521 => "Var / Input",
            522 => "Var / Information",
            523 => "Var / List",
            490 => "Calc For Disposition",
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Looks up a description only for process code 209. It asks Table which database holds the
    /// model named by setItemNumber, then reads ModelDescription from that database's Model table.
    /// Every other code, listed or not, returns an empty string. The same happens when
    /// InDatabaseOrLibrary returns an empty database name.
    /// </summary>
    private string GetDatabaseDescription(int setProcessCode, string setItemNumber)
    {
        Table t = new Table();
        string databaseDescription = string.Empty;
        string itemString = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
        string queryString;
        switch (setProcessCode)
        {
            case 209:
                string databaseName = t.InDatabaseOrLibrary("Device", "Model", "ModelName", setItemNumber, true);
                if (!string.IsNullOrEmpty(databaseName))
                {
                    queryString = $"Select ModelDescription From {databaseName}.dbo.Model Where ModelName={itemString}";
                    _ = t.GetSqlString(queryString, out databaseDescription, true);
                }
                break;
            case 102:
                break;
            case 205:
                break;
            case 204:
                break;
            case 202:
                break;
            case 203:
                break;
            case 200:
                break;
            case 201:
                break;
            case 206:
                break;
            case 207:
                break;
            case 208:
                break;
        }
        return databaseDescription;
    }
}
