/*
 * Builds a SQL Server connection string from per-user registry values and runs queries and stored
 * procedures over it. Each call makes a new connection from GetConnectionString, so registry
 * changes apply to the next call. ExecuteQuery and the single-argument ExecuteStoredProcedure pass
 * failures on to the caller. The overload that fills a DataTable returns -1 on failure instead,
 * and shows a message box for error number 229. Both stored-procedure methods add a @ReturnVal
 * return-value parameter to the caller's command, which changes its parameter collection.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Data;


namespace ManagedHelper
{
    public class AssemblyResolver
    {
        private Assembly m_ExecutingAssembly;
        public AssemblyResolver(Assembly iExecutingAssembly)
        {
            this.m_ExecutingAssembly = iExecutingAssembly;
            
        }
    }

    public class DBHelper
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public DBHelper()
        {
            new AssemblyResolver(Assembly.GetExecutingAssembly());
        }
       
        #endregion
        #region Public Methods
        /// <summary>
        /// Gets Current Connection string from Registry
        /// </summary>
        /// <returns>Connetion String</returns>
        public static string GetConnectionString()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.Registry.LORRIRIAPath);
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();

            // When the subkey is missing, no properties are set and the builder yields an empty
            // string, which is the same result as the catch path.
            if (key != null)
            {
                try
                {
                    // A value stored with a non-string registry type makes the cast throw, and the
                    // method returns an empty string.
                    sb.DataSource = (string)key.GetValue(Constants.Registry.LoginServerKey);
                    sb.InitialCatalog = (string)key.GetValue(Constants.Registry.CurrentDatabaseNameKey);
                    // The comparison ignores case, so "Yes" and "YES" also select Windows
                    // authentication. A missing value is null, so ToLower throws and the catch
                    // returns an empty string.
                    if (((string)key.GetValue(Constants.Registry.IsTrustedConnectionKey)).ToLower() == "yes")
                    {
                        sb.IntegratedSecurity = true;
                    }
                    else
                    {
                        // These are used only for SQL Server authentication, when the trusted flag
                        // is anything other than "yes".
                        sb.UserID = (string)key.GetValue(Constants.Registry.LoginNameKey);
                        sb.Password = (string)key.GetValue(Constants.Registry.LoginPasswordKey);
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
            return sb.ToString();
        }

        public static System.Data.DataTable ExecuteQuery(string iQuery)
        {
            DataTable dTable = new DataTable();
            try
            {
                // An empty connection string from GetConnectionString makes the fill throw, and
                // the catch rethrows it.
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter(iQuery, conn);
                    // Fill opens the closed connection itself and closes it again afterwards.
                    da.Fill(dTable);
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTable;
        }

        public static int ExecuteStoredProcedure(SqlCommand iCmd)
        {
            int ret = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(DBHelper.GetConnectionString()))
                {
                    iCmd.Connection = conn;
                    iCmd.CommandType = CommandType.StoredProcedure;
                    // Receives the integer from the procedure's RETURN statement. Because the
                    // parameter is added on every call, the command's parameter collection grows
                    // each time it is passed in.
                    SqlParameter returnVal = iCmd.Parameters.Add("@ReturnVal", SqlDbType.Int);
                    returnVal.Direction = ParameterDirection.ReturnValue;

                    conn.Open();
                    iCmd.ExecuteNonQuery();
                    // close the connection
                    conn.Close();
                    // The return value is read only after the command has finished executing.
                    ret = Int32.Parse(returnVal.Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ret = -1;
                throw ex;
            }
            return ret;
        }
        /// <summary>
        /// The caller must supply a non-null table. Any failure, including a null table, ends in a
        /// return of -1.
        /// </summary>
        public static int ExecuteStoredProcedure(SqlCommand iCmd, ref DataTable oDataTable)
        {
            int ret = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(DBHelper.GetConnectionString()))
                {
                    iCmd.Connection = conn;
                    iCmd.CommandType = CommandType.StoredProcedure;
                    SqlParameter returnVal = iCmd.Parameters.Add("@ReturnVal", SqlDbType.Int);
                    returnVal.Direction = ParameterDirection.ReturnValue;
                    SqlDataAdapter adapter = new SqlDataAdapter();
                    adapter.SelectCommand = iCmd;
                    // Fill opens and closes the connection and finishes reading the results before
                    // the return-value parameter is read.
                    adapter.Fill(oDataTable);
                    if (returnVal.Value != null)
                    {
                        ret = Int32.Parse(returnVal.Value.ToString());
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // Only error number 229 produces the permissions message box. Every other SQL
                // error returns -1 without any message.
                if (sqlEx != null && sqlEx.Number == Constants.SQL_ERROR_CODE_DB_ROLES)
                {
                    MessageBox.Show("You do not have required permissions for Cost database. Please contact your database administrator.", "Cost Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ret = -1;
            }
            catch (Exception)
            {
                ret = -1;
            }
            return ret;
        }
        #endregion

    }
}
