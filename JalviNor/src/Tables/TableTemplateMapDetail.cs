/*
 * Reads, writes and deletes template map detail rows through SQL text built with string.Format,
 * and loads variable mappings into two in-memory lists. Each single-pass Fill overload picks its
 * source table from setGetFromLibrary. The matching public wrapper clears the list, runs the
 * library pass and then the other pass, so rows from both sources end up in one list. The
 * connection string is built once in the constructor and reused by every query, while SaveData and
 * Delete go through Table instead. Reader failures are reported via ErrorCatch and returned as
 * false.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

#nullable enable
namespace JalviNor.Tables;

public class TableTemplateMapDetail
{
    /// <summary>
    /// Used only in the constructor to build sqlConnectString.
    /// </summary>
    private readonly DatabaseInit databaseInit = new DatabaseInit();
    private readonly string sqlConnectString;
    /// <summary>
    /// Refilled by FillVariableMap and FillVariableMap_CostModel, which clear it first;
    /// MyVariableMap returns this same instance, so callers holding it see every refill.
    /// </summary>
    private readonly List<VariableMap> myVariableMap = new List<VariableMap>();
    private readonly List<VariableMap2> myVariableMap2 = new List<VariableMap2>();

    public TableTemplateMapDetail()
    {
        sqlConnectString =
            databaseInit.BuildDatabaseConnectionSql(A.EmbeddedStrings.GetString(
                4088));
    }

    public int PartType { get; set; }

    public int FeatureType { get; set; }

    public int ProcessCode { get; set; }

    public int DetailCode { get; set; }

    public string DetailName { get; set; }

    public int RuleIndex { get; set; }

    public string ModelVariable { get; set; }

    public string FeatureAttribute { get; set; }

    public List<VariableMap> MyVariableMap => myVariableMap;

    public List<VariableMap2> MyVariableMap2 => myVariableMap2;

    /// <summary>
    /// The three text properties pass through ConvertToDoubleQuotes before formatting. setIsNew
    /// picks one of two format strings, and both receive the same eight arguments in this order:
    /// PartType, FeatureType, ProcessCode, DetailCode, DetailName, RuleIndex, ModelVariable,
    /// FeatureAttribute. The result is whatever StoreData returns.
    /// </summary>
    public bool SaveData(bool setIsNew)
    {
        string str1 = StringFunctions.ConvertToDoubleQuotes(DetailName);
        string str2 = StringFunctions.ConvertToDoubleQuotes(ModelVariable);
        string str3 = StringFunctions.ConvertToDoubleQuotes(FeatureAttribute);
        string str4 = setIsNew
                          ? A.EmbeddedStrings.GetString(151670)
                          : A.EmbeddedStrings.GetString(151842);
        string storeTableSchema =
            string.Format(str4, PartType, FeatureType, ProcessCode, DetailCode, str1, RuleIndex, str2, str3);
        if (!new Table().StoreData(
                A.EmbeddedStrings.GetString(152264), string.Empty,
                storeTableSchema))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Six key values identify the row, and only the detail name is escaped. Neither in-memory list
    /// is changed, so a caller must refill the lists to reflect the deletion.
    /// </summary>
    public bool Delete(
        int setPartType,
        int setFeatureType,
        int setProcessCode,
        int setDetailCode,
        string setDetailName,
        int setRuleIndex)
    {
        string str = string.Format(
            A.EmbeddedStrings.GetString(149126), setPartType,
            setFeatureType, setProcessCode, setDetailCode, StringFunctions.ConvertToDoubleQuotes(setDetailName),
            setRuleIndex);
        if (!new Table().DeleteFromDatabase(
                A.EmbeddedStrings.GetString(152264), str))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// If the library pass fails, the second pass is skipped and false is returned; myVariableMap2
    /// may still hold rows read before the failure.
    /// </summary>
    public bool FillVariableMap2(int setPartType)
    {
        myVariableMap2.Clear();
        if (!FillVariableMap2(setPartType, true))
        {
            return false;
        }

        if (!FillVariableMap2(setPartType, false))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// This overload never clears myVariableMap2 and only appends to it. str1 holds the non-library
    /// table name unless setGetFromLibrary replaces it.
    /// </summary>
    public bool FillVariableMap2(int setPartType, bool setGetFromLibrary)
    {
        string str1 = A.EmbeddedStrings.GetString(152264);
        if (setGetFromLibrary)
        {
            str1 = A.EmbeddedStrings.GetString(152299);
        }

        string str2 = string.Format(string.Format(
            A.EmbeddedStrings.GetString(148809), str1,
            setPartType));
        try
        {
            using SqlConnection connection = new SqlConnection(sqlConnectString);
            using SqlCommand command = new SqlCommand(str2, connection);
            connection.Open();
            using SqlDataReader sqlDataReader = command.ExecuteReader();
            // The loop body is empty, and the iterator clause adds one VariableMap2 per row.
            // Columns are read by name and narrowed with Convert.ToInt16, so a value outside the
            // short range throws into the catch, with rows added so far kept. The first
            // constructor argument lands in FeatureType, DisplayName is always empty, InDatabase
            // is always true, and the part type is not stored.
            for (; sqlDataReader.Read(); myVariableMap2.Add(new VariableMap2(
                                              Convert.ToInt16(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      141284)]),
                                              Convert.ToInt16(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      72356)]),
                                              Convert.ToInt16(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      96295)]),
                                              Convert.ToString(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      132848)]),
                                              Convert.ToInt16(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      148890)]),
                                              string.Empty,
                                              Convert.ToString(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      144128)]),
                                              Convert.ToString(sqlDataReader[
                                                  A.EmbeddedStrings.GetString(
                                                      152348)]),
                                              true)))
                ;
            return true;
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage(GetType().Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Follows the same pattern as FillVariableMap2(int): clear, then the library pass, then the
    /// other pass, stopping at the first failure.
    /// </summary>
    public bool FillVariableMap(
        int setPartType,
        int setFeatureType,
        int setProcessCode,
        int setDetailCode,
        string setDetailName,
        int setRuleIndex)
    {
        myVariableMap.Clear();
        if (!FillVariableMap(setPartType, setFeatureType, setProcessCode, setDetailCode, setDetailName, setRuleIndex,
                true))
        {
            return false;
        }

        if (!FillVariableMap(setPartType, setFeatureType, setProcessCode, setDetailCode, setDetailName, setRuleIndex,
                false))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Appends without clearing. Each row becomes a VariableMap with an empty DisplayName and
    /// InDatabase true; its variable name and feature attribute come from two named columns.
    /// </summary>
    public bool FillVariableMap(
        int setPartType,
        int setFeatureType,
        int setProcessCode,
        int setDetailCode,
        string setDetailName,
        int setRuleIndex,
        bool setGetFromLibrary)
    {
        string str1 = A.EmbeddedStrings.GetString(152264);
        if (setGetFromLibrary)
        {
            str1 = A.EmbeddedStrings.GetString(152299);
        }

        string str2 = StringFunctions.ConvertToDoubleQuotes(setDetailName);
        string str3 = string.Format(
            A.EmbeddedStrings.GetString(152381), str1, setPartType,
            setFeatureType, setProcessCode, setDetailCode, str2, setRuleIndex);
        try
        {
            using SqlConnection connection = new SqlConnection(sqlConnectString);
            using SqlCommand command = new SqlCommand(str3, connection);
            connection.Open();
            using SqlDataReader sqlDataReader = command.ExecuteReader();
            while (sqlDataReader.Read())
            {
                string setVariableName =
                    Convert.ToString(sqlDataReader[
                        A.EmbeddedStrings.GetString(144128)]);
                string setFeatureAttribute =
                    Convert.ToString(sqlDataReader[
                        A.EmbeddedStrings.GetString(152348)]);
                myVariableMap.Add(new VariableMap(string.Empty, setVariableName, setFeatureAttribute, true));
            }

            return true;
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage(GetType().Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The list is built from cost model details rather than from query rows. Only details with an
    /// empty Formula and a non-empty DisplayName are added, each with an empty FeatureAttribute.
    /// Query rows then only fill FeatureAttribute on entries whose VariableName matches, ignoring
    /// case. For example, a detail "Rate" and a row "RATE" with attribute "X" gives that entry "X".
    /// A row with no match is dropped. Unlike FillVariableMap, only the one table chosen by
    /// setGetFromLibrary is read.
    /// </summary>
    public bool FillVariableMap_CostModel(
        int setPartType,
        int setFeatureType,
        int setProcessCode,
        int setDetailCode,
        string setDetailName,
        int setRuleIndex,
        bool setGetFromLibrary)
    {
        myVariableMap.Clear();
        string str1 = A.EmbeddedStrings.GetString(152264);
        if (setGetFromLibrary)
        {
            str1 = A.EmbeddedStrings.GetString(152299);
        }

        TableCostModelDetail tableCostModelDetail = new TableCostModelDetail();
        tableCostModelDetail.FillCostModelDetailArray(setDetailName);
        foreach (var mCostModelDetailArray in tableCostModelDetail.MyCostModelDetailArray)
        {
            if (string.IsNullOrEmpty(mCostModelDetailArray.Formula))
            {
                if (!string.IsNullOrEmpty(mCostModelDetailArray.DisplayName))
                {
                    myVariableMap.Add(new VariableMap(mCostModelDetailArray.DisplayName,
                        mCostModelDetailArray.VariableName, string.Empty, true));
                }
            }
        }

        string str2 = StringFunctions.ConvertToDoubleQuotes(setDetailName);
        string str3 = string.Format(
            A.EmbeddedStrings.GetString(152381), str1, setPartType,
            setFeatureType, setProcessCode, setDetailCode, str2, setRuleIndex);
        try
        {
            using SqlConnection connection = new SqlConnection(sqlConnectString);
            using SqlCommand command = new SqlCommand(str3, connection);
            connection.Open();
            using SqlDataReader sqlDataReader = command.ExecuteReader();
            while (sqlDataReader.Read())
            {
                string str4 = Convert.ToString(sqlDataReader[
                    A.EmbeddedStrings.GetString(144128)]);
                string str5 = Convert.ToString(sqlDataReader[
                    A.EmbeddedStrings.GetString(152348)]);
                // Every entry is checked, so duplicate variable names all receive the attribute.
                // When several rows match one entry, the last row read wins.
                foreach (var variableMap in myVariableMap)
                {
                    if (string.Compare(variableMap.VariableName, str4,
                            StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // VariableMap is a class, so this assignment changes the entry held in
                        // myVariableMap directly.
                        variableMap.FeatureAttribute = str5;
                    }
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage(GetType().Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Filled only by FillVariableMap2, one instance per row.
    /// </summary>
    public class VariableMap2
    {
        public VariableMap2(
            int setFeatureType,
            int setProcessCode,
            int setDetailCode,
            string setDetailName,
            int setRuleIndex,
            string setDisplayName,
            string setVariableName,
            string setFeatureAttribute,
            bool setInDatabase)
        {
            FeatureType = setFeatureType;
            ProcessCode = setProcessCode;
            DetailCode = setDetailCode;
            DetailName = setDetailName;
            RuleIndex = setRuleIndex;
            DisplayName = setDisplayName;
            VariableName = setVariableName;
            FeatureAttribute = setFeatureAttribute;
            InDatabase = setInDatabase;
        }

        public int FeatureType { get; set; }

        public int ProcessCode { get; set; }

        public int DetailCode { get; set; }

        public string DetailName { get; set; }

        public int RuleIndex { get; set; }

        public string DisplayName { get; set; }

        public string VariableName { get; set; }

        public string FeatureAttribute { get; set; }

        public bool InDatabase { get; set; }
    }

    /// <summary>
    /// DisplayName is empty for entries from FillVariableMap and holds the cost model display name
    /// for entries from FillVariableMap_CostModel.
    /// </summary>
    public class VariableMap
    {
        public VariableMap(
            string setDisplayName,
            string setVariableName,
            string setFeatureAttribute,
            bool setInDatabase)
        {
            DisplayName = setDisplayName;
            VariableName = setVariableName;
            FeatureAttribute = setFeatureAttribute;
            InDatabase = setInDatabase;
        }

        public string DisplayName { get; set; }

        public string VariableName { get; set; }

        public string FeatureAttribute { get; set; }

        public bool InDatabase { get; set; }
    }
}
