/*
 * Reads, stores and deletes one role's permission row in TableUserRoles, and lists all role names
 * into tree and combo-box controls. The constructor builds the connection string and, for a
 * non-empty role name, calls GetData, which fills the public properties and sets the flag that
 * IsRoleValid reports. Callers can then read or change one table's rights through
 * GetDatabaseRights and SetDatabaseRights, and persist all properties with StoreData, which
 * replaces any existing row inside one transaction. convRoleName is shared state: the constructor
 * sets it, DeleteItem overwrites it, and GetData always queries with its current value.
 */
using System;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables.User;

public class TableUserRoles
{
    #region Common Members

    /// <summary>
    /// Built once in the constructor; every query method opens its own SqlConnection from it and
    /// disposes it before returning.
    /// </summary>
    private readonly string sqlConnectString;

    /// <summary>
    /// Holds the role name from the constructor until DeleteItem replaces it, so a GetData call
    /// after DeleteItem reads the role passed to DeleteItem.
    /// </summary>
    private string convRoleName;

    /// <summary>
    /// Only GetData sets this, and only to true once the count finds the role; nothing resets it,
    /// so it stays true after a later failed read or DeleteItem.
    /// </summary>
    private bool isRoleValid;

    private readonly DatabaseInit databaseInit = new DatabaseInit();

    public TableUserRoles(string value)
    {
        sqlConnectString = databaseInit.BuildDatabaseConnectionSql("<connection-string>");

        var roleName = value;

        // Computed even for an empty name, so GetData can still be called later and will query
        // with this value.
        convRoleName = StringFunctions.ConvertToDoubleQuotes(roleName);

        // For a null or empty name no query runs, properties keep their defaults and IsRoleValid
        // returns false.
        if (!string.IsNullOrEmpty(roleName))
        {
            // The result is discarded; callers learn of a missing role through IsRoleValid, and
            // read failures only through the ErrorCatch message.
            var _ = GetData();
        }

    }

    #endregion

    #region Public Members

    public string Role { get; set; }

    public int UserType { get; set; }

    /// <summary>
    /// StoreData writes this flag as the integer 0 or 1 via Convert.ToInt16.
    /// </summary>
    public bool HidePartsFlag { get; set; }

    /// <summary>
    /// Each Security value is an int here but is read with Convert.ToInt16, so a stored value
    /// outside -32768 to 32767 throws during GetData and ends up in its catch block.
    /// </summary>
    public int SecurityPart { get; set; }

    public int SecurityQuote { get; set; }

    public int SecurityWorkCenter { get; set; }

    public int SecurityIqBuilder { get; set; }

    public int SecurityStandard { get; set; }

    public int SecurityCustomer { get; set; }

    public int SecurityVendor { get; set; }

    public int SecurityFixture { get; set; }

    public int SecurityGage { get; set; }

    public int SecurityGageFrequency { get; set; }

    public int SecurityMaterialHandling { get; set; }

    public int SecurityMaterialStock { get; set; }

    public int SecurityMaterialSpeedFeed { get; set; }

    public int SecurityPurchased { get; set; }

    public int SecurityService { get; set; }

    public int SecurityNotes { get; set; }

    public int SecurityEngineering { get; set; }

    public int SecurityUtility { get; set; }

    public int SecurityCostModeler { get; set; }

    /// <summary>
    /// SecurityFeature, SecurityFeatureEstimate and ProgramAccess have no case in GetDatabaseRights
    /// or SetDatabaseRights; they are only set directly, read by GetData and written by StoreData.
    /// </summary>
    public int SecurityFeature { get; set; }

    public int SecurityFeatureEstimate { get; set; }

    public int ProgramAccess { get; set; }

    public string Note { get; set; }

    /// <summary>
    ///     Get all data from SQL database
    /// </summary>
    /// <returns>True on success</returns>
    public bool GetData()
    {
        // Stays true unless the read throws; a role that does not exist returns false earlier
        // without reaching the query.
        var success = true;

        Table table = new Table();

        // The bare condition is what Table.GetSqlCount takes; the select below needs the Where
        // keyword added in front of it.
        var whereClause = Utils.ValueSql + convRoleName + Utils.ValueSqlEnd;

        // Returning here leaves isRoleValid and every property exactly as they were before the
        // call.
        if (table.GetSqlCount("TableUserRoles", whereClause) == 0) { return false; }

        isRoleValid = true;

        if (!string.IsNullOrEmpty(whereClause)) { whereClause = "Where " + whereClause; }

        var sqlQuery = @"Select * From TableUserRoles " + whereClause;

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand(sqlQuery, connection);

            connection.Open();

            using var sqlReader = sqlCommand.ExecuteReader();

            // If several rows match, each one overwrites all properties, so the values of the last
            // row read are kept.
            while (sqlReader.Read())
            {
                Role = Convert.ToString(sqlReader["Role"]);
                // A NULL column makes Convert.ToInt16 or Convert.ToBoolean throw, which stops the
                // loop with only the properties before that column updated from this row.
                UserType = Convert.ToInt16(sqlReader["UserType"]);
                HidePartsFlag = Convert.ToBoolean(sqlReader["HidePartsFlag"]);
                SecurityPart = Convert.ToInt16(sqlReader["SecurityPart"]);
                SecurityQuote = Convert.ToInt16(sqlReader["SecurityQuote"]);
                SecurityWorkCenter = Convert.ToInt16(sqlReader["SecurityWorkCenter"]);
                SecurityIqBuilder = Convert.ToInt16(sqlReader["SecurityIqBuilder"]);
                SecurityStandard = Convert.ToInt16(sqlReader["SecurityStandard"]);
                SecurityCustomer = Convert.ToInt16(sqlReader["SecurityCustomer"]);
                SecurityVendor = Convert.ToInt16(sqlReader["SecurityVendor"]);
                SecurityFixture = Convert.ToInt16(sqlReader["SecurityFixture"]);
                SecurityGage = Convert.ToInt16(sqlReader["SecurityGage"]);
                SecurityGageFrequency = Convert.ToInt16(sqlReader["SecurityGageFrequency"]);
                SecurityMaterialHandling = Convert.ToInt16(sqlReader["SecurityMaterialHandling"]);
                SecurityMaterialStock = Convert.ToInt16(sqlReader["SecurityMaterialStock"]);
                SecurityMaterialSpeedFeed = Convert.ToInt16(sqlReader["SecurityMaterialSpeedFeed"]);
                SecurityPurchased = Convert.ToInt16(sqlReader["SecurityPurchased"]);
                SecurityService = Convert.ToInt16(sqlReader["SecurityService"]);
                SecurityNotes = Convert.ToInt16(sqlReader["SecurityNotes"]);
                SecurityEngineering = Convert.ToInt16(sqlReader["SecurityEngineering"]);
                SecurityUtility = Convert.ToInt16(sqlReader["SecurityUtility"]);
                SecurityCostModeler = Convert.ToInt16(sqlReader["SecurityCostModeler"]);
                SecurityFeature = Convert.ToInt16(sqlReader["SecurityFeature"]);
                SecurityFeatureEstimate = Convert.ToInt16(sqlReader["SecurityFeatureEstimate"]);
                ProgramAccess = Convert.ToInt16(sqlReader["ProgramAccess"]);
                // Unlike the Convert calls above, a NULL Note becomes an empty string instead of
                // throwing.
                Note = sqlReader["Note"].ToString();
            }
        }
        catch (Exception ex)
        {
            // Errors are shown through ErrorCatch rather than rethrown; the caller only sees the
            // false return.
            ErrorCatch.ShowErrorMessage("TableUserRoles", Utils.IdErrorMsg, ex.Message);
            success = false;
        }

        return success;
    }

    /// <summary>
    ///     Store permissions into the database
    /// </summary>
    /// <param name="valueRole">Role value</param>
    /// <returns>True on success</returns>
    public bool StoreData(string valueRole)
    {
        // The row is keyed by valueRole, not by the Role property, so passing a different name
        // writes the current permissions under that name.
        Table table = new Table();
        
        var newRole = StringFunctions.ConvertToDoubleQuotes(valueRole);

        // convert to integer
        var permissionValue = Convert.ToInt16(HidePartsFlag);

        // Same condition shape as in GetData, used bare for the count and after Where for the
        // delete.
        var whereClause = Utils.ValueSql + newRole + Utils.ValueSqlEnd;

        // if it already exists then delete it first
        var roleExists = table.GetSqlCount("TableUserRoles", whereClause) > 0;

        // Values are formatted straight into the statement: {0} gets newRole exactly as
        // ConvertToDoubleQuotes returned it, with no quotes added here, the numbers appear as
        // digits, and Note is wrapped in single quotes with each inner quote doubled, so it's
        // becomes 'it''s'.
        var sqlStatement = string.Format(@"Insert Into TableUserRoles (Role, UserType, HidePartsFlag, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuilder, SecurityStandard, " +
                                         @"SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock, SecurityMaterialSpeedFeed, " +
                                         @"SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess, Note) " +
                                         @"Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, '{25}')", newRole,

            UserType, permissionValue, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuilder, SecurityStandard,
            SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling,
            SecurityMaterialStock, SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering,
            SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess, Note?.Replace("'", "''"));

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            connection.Open();

            // Delete and insert share one transaction; if the insert throws, disposing the
            // uncommitted transaction rolls the delete back and the old row survives.
            using var transaction = connection.BeginTransaction();

            // roleExists was counted before the connection opened, outside this transaction.
            if (roleExists)
            {
                using var deleteCommand = new SqlCommand(@"Delete From TableUserRoles Where " + whereClause, connection, transaction);
                deleteCommand.ExecuteNonQuery();
            }

            using var insertCommand = new SqlCommand(sqlStatement, connection, transaction);
            insertCommand.ExecuteNonQuery();

            // Commit is the last step, so any exception before it leaves the table unchanged.
            transaction.Commit();
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableUserRoles", Utils.IdErrorMsg, ex.Message);
            return false;
        }

        return true;
    }

    /// <summary>
    ///     Delete a role from the database table
    /// </summary>
    /// <param name="setRoleName">Role name</param>
    /// <returns>True on success</returns>
    public bool DeleteItem(string setRoleName)
    {
        // Overwrites the convRoleName that a later GetData on this object will use.
        Table table = new Table();
        
        // set searchable single double quotes 
        convRoleName = StringFunctions.ConvertToDoubleQuotes(setRoleName);

        var whereClause = Utils.ValueSql + convRoleName + Utils.ValueSqlEnd;

        // A role that is not present counts as success, so deleting the same role twice returns
        // true both times.
        if (table.GetSqlCount("TableUserRoles", whereClause) == 0) { return true; }

        // The row removal itself is done by Table.DeleteFromDatabase with the same bare condition
        // used for the count.
        if (!table.DeleteFromDatabase("TableUserRoles", whereClause)) { return false; }

        return true;
    }

    /// <summary>
    ///     TRUE if the role is in the database
    /// </summary>
    public bool IsRoleValid()
    {
        // Reports only whether a GetData call has found the role; it does not query the database.
        return isRoleValid;
    }

    #endregion
    /// <summary>
    ///     Fill in all the database roles
    /// </summary>
    public bool FillList(AdvTree advTree1)
    {
        var success = true;

        Table table = new Table();

        // The tree is cleared before the count, so an empty table leaves it empty and returns
        // false.
        advTree1.Nodes.Clear();

        // An empty condition makes the count cover the whole table.
        if (table.GetSqlCount("TableUserRoles", "") == 0) { return false; }

        var sqlQuery = @"Select * From TableUserRoles";

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand(sqlQuery, connection);

            connection.Open();

            using var sqlReader = sqlCommand.ExecuteReader();

            // One node per row in the order the server returns them, since the query has no Order
            // By; duplicate role names appear as separate nodes.
            while (sqlReader.Read())
            {
                var role = Convert.ToString(sqlReader["Role"]);

                var itemNode = new Node
                {
                    Text = role
                };

                advTree1.Nodes.Add(itemNode);
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableUserRoles", "FillList", ex.Message);
            success = false;
        }

        return success;
    }

    /// <summary>
    ///     Get the rights for this table
    /// </summary>
    /// <param name="setDatabase">Database table type</param>
    /// <returns>Database rights</returns>
    public int GetDatabaseRights(int setDatabase)
    {
        // Any table type without a case below returns 0.
        var setRights = 0;

        // Each of the 19 cases returns one property; for example (int)DatabaseTableType.TableNote
        // returns SecurityNotes, while TableQuote returns SecurityQuote.
        switch (setDatabase)
        {
            case (int)DatabaseTableType.TablePart:

                setRights = SecurityPart;

                break;

            case (int)DatabaseTableType.TableQuote:

                setRights = SecurityQuote;

                break;

            case (int)DatabaseTableType.TableWorkCenter:

                setRights = SecurityWorkCenter;

                break;

            case (int)DatabaseTableType.TableIqBuilder:

                setRights = SecurityIqBuilder;

                break;

            case (int)DatabaseTableType.TableStandard:

                setRights = SecurityStandard;

                break;

            case (int)DatabaseTableType.TableCustomer:

                setRights = SecurityCustomer;

                break;

            case (int)DatabaseTableType.TableVendor:

                setRights = SecurityVendor;

                break;

            case (int)DatabaseTableType.TableFixture:

                setRights = SecurityFixture;

                break;

            case (int)DatabaseTableType.TableGage:

                setRights = SecurityGage;

                break;

            case (int)DatabaseTableType.TableGageFrequency:

                setRights = SecurityGageFrequency;

                break;

            case (int)DatabaseTableType.TableMaterialHandling:

                setRights = SecurityMaterialHandling;

                break;

            case (int)DatabaseTableType.TableMaterialStock:

                setRights = SecurityMaterialStock;

                break;

            case (int)DatabaseTableType.TableMaterialSpeedFeed:

                setRights = SecurityMaterialSpeedFeed;

                break;

            case (int)DatabaseTableType.TablePurchased:

                setRights = SecurityPurchased;

                break;

            case (int)DatabaseTableType.TableService:

                setRights = SecurityService;

                break;

            case (int)DatabaseTableType.TableNote:

                setRights = SecurityNotes;

                break;

            case (int)DatabaseTableType.TableEngineering:

                setRights = SecurityEngineering;

                break;

            case (int)DatabaseTableType.TableUtility:

                setRights = SecurityUtility;

                break;

            case (int)DatabaseTableType.TableCostModeler:

                setRights = SecurityCostModeler;

                break;
        }

        return setRights;
    }

    /// <summary>
    ///     Set the rights for this database
    /// </summary>
    /// <param name="setDatabase">Database table type</param>
    /// <param name="setRights">Database rights</param>
    public void SetDatabaseRights(int setDatabase, int setRights)
    {
        // An unmatched table type changes nothing and gives no error; changes stay in memory until
        // StoreData writes them.
        switch (setDatabase)
        {
            case (int)DatabaseTableType.TablePart:

                SecurityPart = setRights;

                break;

            case (int)DatabaseTableType.TableQuote:

                SecurityQuote = setRights;

                break;

            case (int)DatabaseTableType.TableWorkCenter:

                SecurityWorkCenter = setRights;

                break;

            case (int)DatabaseTableType.TableIqBuilder:

                SecurityIqBuilder = setRights;

                break;

            case (int)DatabaseTableType.TableStandard:

                SecurityStandard = setRights;

                break;

            case (int)DatabaseTableType.TableCustomer:

                SecurityCustomer = setRights;

                break;

            case (int)DatabaseTableType.TableVendor:

                SecurityVendor = setRights;

                break;

            case (int)DatabaseTableType.TableFixture:

                SecurityFixture = setRights;

                break;

            case (int)DatabaseTableType.TableGage:

                SecurityGage = setRights;

                break;

            case (int)DatabaseTableType.TableGageFrequency:

                SecurityGageFrequency = setRights;

                break;

            case (int)DatabaseTableType.TableMaterialHandling:

                SecurityMaterialHandling = setRights;

                break;

            case (int)DatabaseTableType.TableMaterialStock:

                SecurityMaterialStock = setRights;

                break;

            case (int)DatabaseTableType.TableMaterialSpeedFeed:

                SecurityMaterialSpeedFeed = setRights;

                break;

            case (int)DatabaseTableType.TablePurchased:

                SecurityPurchased = setRights;

                break;

            case (int)DatabaseTableType.TableService:

                SecurityService = setRights;

                break;

            case (int)DatabaseTableType.TableNote:

                SecurityNotes = setRights;

                break;

            case (int)DatabaseTableType.TableEngineering:

                SecurityEngineering = setRights;

                break;

            case (int)DatabaseTableType.TableUtility:

                SecurityUtility = setRights;

                break;

            case (int)DatabaseTableType.TableCostModeler:

                SecurityCostModeler = setRights;

                break;
        }
    }
    /// <summary>
    ///     Fill in a combo box with all the database roles
    /// </summary>
    /// <param name="comboBox">Combo Box control</param>
    /// <returns>True on success</returns>
    public bool FillCombo(ComboBoxEx comboBox)
    {
        var success = true;

        Table table = new Table();

        // Cleared before the count, so with no roles the combo box ends up empty and the method
        // returns false.
        comboBox.Items.Clear();

        if (table.GetSqlCount("TableUserRoles", "") == 0) { return false; }

        var sqlQuery = @"Select * From TableUserRoles";

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand(sqlQuery, connection);

            connection.Open();

            using var sqlReader = sqlCommand.ExecuteReader();

            while (sqlReader.Read())
            {
                var role = Convert.ToString(sqlReader["Role"]);

                // Items are the plain role strings, so the selected item's text is a role name
                // that can be passed to the constructor, StoreData or DeleteItem.
                comboBox.Items.Add(role);
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableUserRoles", "FillList", ex.Message);
            success = false;
        }

        return success;
    }
}
