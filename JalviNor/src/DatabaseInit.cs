/*
 * Builds SQL Server connection strings, tests them, lists servers and databases, and decides
 * whether start-up may go on with a working database setup. The settings live in the instance
 * properties. They are filled either from the registry through GetValuesFromRegistry or from
 * explicit arguments, and BuildDatabaseConnectionSql turns them into the connection string that
 * the test and listing methods open. ValidateDatabaseSetup runs the start-up sequence: a
 * connection test, the external setup program on failure, then version, licence and subscription
 * checks, stopping at the first failure. The explicit-argument overloads overwrite the properties,
 * so a later BuildDatabaseConnectionSql(subkey) call reuses those values while ServerName is
 * non-empty.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// Database Connection Initialization
    /// </summary>
    public class DatabaseInit
    {
        /// <summary>
        /// Thirty seconds is the connect timeout until the registry or an explicit argument
        /// replaces it.
        /// </summary>
        public DatabaseInit()
        {
            ConnectTimeout = 30;
        }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// 1 selects Windows integrated security and 2 a SQL login from UserName and UserPassword.
        /// Any other value sets neither, which leaves the builder defaults.
        /// </summary>
        public int AuthenticationMode { get; set; }
        /// <summary>
        /// Only BuildDatabaseConnectionSql reads this, and it applies only a value above zero.
        /// </summary>
        public int ConnectTimeout { private get; set; }
        public bool TrustServerCertificate { private get; set; }
        /// <summary>
        /// 1 maps to Mandatory and 2 to Strict; anything else gives Optional encryption.
        /// </summary>
        public int Encrypt { private get; set; }
        /// <summary>
        /// Holds the message of the last failed connection test. It is not cleared on success, and
        /// LaunchDatabaseSetup shows it in its prompts.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Test Database Connection
        /// </summary>
        /// <param name="showMessage"></param>
        /// <param name="subkey"></param>
        /// <returns></returns>
        public bool TestDatabaseConnectionSql(bool showMessage = true, string subkey = "Database")
        {
            // Clearing ServerName forces BuildDatabaseConnectionSql to reload every setting from
            // the registry under subkey, instead of reusing values left by an earlier
            // explicit-argument call.
            ServerName = string.Empty;
            // When the registry holds no server name this is an empty string. SqlConnection.Open
            // then throws, so the method reports failure through the catch below.
            string sqlConnection = BuildDatabaseConnectionSql(subkey);
            try
            {
                using (SqlConnection connection = new SqlConnection(sqlConnection))
                {
                    // Opening and disposing the connection is the whole test; no query runs.
                    // Success means the server accepted the login for the configured database.
                    connection.Open();
                }
            }
            catch (Exception ex)
            {
                // The failure text is kept even when showMessage is false, so a silent caller can
                // still display it later.
                ErrorMessage = ex.Message;
                if (showMessage)
                {
                    ErrorCatch.ShowMessageBox(ex.Message, "Database Connection", MessageBoxIcon.Asterisk);
                }
                return false;
            }

            return true;
        }

        public bool TestDatabaseConnectionSql(string setServerName, string setDatabaseName, string setUserName, string setUserPassword, int setUseWinAuth, int setConnectTimeout, bool setTrustServerCertificate, int setEncrypt, bool showMessage = true)
        {
            // Unlike the registry overload, this one leaves the given values in the instance
            // properties after the test.
            string sqlConnection = BuildDatabaseConnectionSql(setServerName, setDatabaseName, setUserName, setUserPassword, setUseWinAuth, setConnectTimeout, setTrustServerCertificate, setEncrypt);
            try
            {
                using (SqlConnection connection = new SqlConnection(sqlConnection))
                {
                    connection.Open();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                if (showMessage)
                {
                    ErrorCatch.ShowMessageBox(ex.Message, "Database Connection", MessageBoxIcon.Asterisk);
                }
                return false;
            }

            return true;
        }

        public string BuildDatabaseConnectionSql(string subkey = "Database")
        {
            // A non-empty ServerName means the properties are already filled, by the
            // explicit-argument overload or an earlier load. The registry is read only when
            // ServerName is empty.
            if (string.IsNullOrEmpty(ServerName))
            {
                GetValuesFromRegistry(subkey);

                // If ServerName is still empty after the registry read, nothing is configured, and
                // the caller gets an empty string rather than a partial connection string.
                if (string.IsNullOrEmpty(ServerName))
                {
                    return string.Empty;
                }
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = ServerName,
                InitialCatalog = DatabaseName
            };

            // Example: mode 1 adds Integrated Security=True and ignores UserName and UserPassword;
            // mode 2 adds User ID and Password; mode 0 adds neither.
            if (AuthenticationMode == 1)
            {
                builder.IntegratedSecurity = true;
            }
            else if (AuthenticationMode == 2)
            {
                builder.UserID = UserName;
                builder.Password = UserPassword;
            }

            // A timeout of 0 or below keeps the SqlConnectionStringBuilder default rather than
            // meaning wait forever.
            if (ConnectTimeout > 0)
            {
                builder.ConnectTimeout = ConnectTimeout;
            }

            builder.TrustServerCertificate = TrustServerCertificate;
            // Example: Encrypt 2 gives Strict, while 0, 3 or -1 all fall through to Optional.
            if (Encrypt == 1)
            {
                builder.Encrypt = SqlConnectionEncryptOption.Mandatory;
            }
            else if (Encrypt == 2)
            {
                builder.Encrypt = SqlConnectionEncryptOption.Strict;
            }
            else
            {
                builder.Encrypt = SqlConnectionEncryptOption.Optional;
            }

            return builder.ConnectionString;
        }

        public string BuildDatabaseConnectionSql(string setServerName, string setDatabaseName, string setUserName, string setUserPassword, int setAuthenticationMode, int setConnectTimeout, bool setTrustServerCertificate, int setEncrypt)
        {
            // Every argument overwrites the matching property before the build. These values
            // therefore persist in the instance and are reused by later calls that do not reload
            // the registry.
            ServerName = setServerName;
            DatabaseName = setDatabaseName;
            UserName = setUserName;
            UserPassword = setUserPassword;
            AuthenticationMode = setAuthenticationMode;
            ConnectTimeout = setConnectTimeout;
            Encrypt = setEncrypt;
            TrustServerCertificate = setTrustServerCertificate;

            // If setServerName is empty, the delegated call reloads all settings from the registry
            // Database subkey and replaces the values just assigned.
            return BuildDatabaseConnectionSql("Database");
        }

        /// <summary>
        /// Get a list of all Database Servers in the network.
        /// </summary>
        /// <returns></returns>
        public List<string> GetSqlServersList()
        {
            List<string> sources = new List<string>();

            // The factory's enumerator looks for SQL Server instances on the network. If the
            // factory cannot create one, the list comes back empty.
            var instance = Microsoft.Data.SqlClient.SqlClientFactory.Instance;
            if (instance.CanCreateDataSourceEnumerator)
            {
                var dt = instance.CreateDataSourceEnumerator().GetDataSources();
                foreach (DataRow row in dt.Rows)
                {
                    // A default instance has an empty InstanceName and is listed by server name
                    // alone. A named instance becomes "SERVER\INSTANCE", the form DataSource
                    // expects.
                    if (string.IsNullOrEmpty(row["InstanceName"].ToString()))
                    {
                        sources.Add(string.Format("{0}", row["ServerName"]));
                    }
                    else
                    {
                        sources.Add(string.Format("{0}\\{1}", row["ServerName"], row["InstanceName"]));
                    }
                }
            }

            // Sorting with the default string comparer makes the order independent of the order in
            // which instances answered.
            sources.Sort();
            return sources;
        }

        /// <summary>
        /// Get a list of all Databases in the server.
        /// </summary>
        /// <param name="setServerName"></param>
        /// <param name="setUserName"></param>
        /// <param name="setUserPassword"></param>
        /// <param name="setAuthenticationMode"></param>
        /// <param name="timeout"></param>
        /// <param name="setTrustServerCertificate"></param>
        /// <param name="setEncrypt"></param>
        /// <returns></returns>
        public List<string> GetDatabaseList(string setServerName, string setUserName, string setUserPassword, int setAuthenticationMode, int timeout, bool setTrustServerCertificate, int setEncrypt)
        {
            List<string> servers = new List<string>();
            // Without a server name the empty list is returned at once, so
            // BuildDatabaseConnectionSql never falls back to registry settings here.
            if (string.IsNullOrEmpty(setServerName)) { return servers; }

            // Connecting to master lets the catalog be read before any user database is chosen. It
            // also leaves DatabaseName set to master on the instance.
            string connection = BuildDatabaseConnectionSql(setServerName, "master", setUserName, setUserPassword, setAuthenticationMode, timeout, setTrustServerCertificate, setEncrypt);
            try
            {
                using (SqlConnection con = new SqlConnection(connection))
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT d.name FROM sys.databases d ORDER BY 1", con))
                    {
                        con.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                servers.Add(rdr[0].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown, not thrown, and any names read before the failure are still
                // returned.
                ErrorCatch.ShowErrorMessage("DatabaseInit.cs", "FormDatabaseConnection.getDatabaseList", ex.Message);
            }

            // Sorting again with the .NET comparer makes the order follow the same rule as
            // GetSqlServersList instead of the server's collation.
            servers.Sort();

            return servers;
        }

        /// <summary>
        /// Validate the Database Setup has been completed.
        /// </summary>
        /// <returns></returns>
        public bool ValidateDatabaseSetup(string subkey = "Database")
        {
            // RegistryClone.Clone11to12 runs before the connection test, so the test reads the
            // registry after it has finished.
            RegistryClone rc = new RegistryClone();
            rc.Clone11to12();

            if (!TestDatabaseConnectionSql(false, subkey))
            {
                // In terminal-server mode the setup program is not offered; the user is told to
                // contact an administrator instead.
                if (!MyRegistry.DatabaseTerminalServer)
                {
                    if (!LaunchDatabaseSetup())
                    {
                        return false;
                    }
                }
                else
                {
                    ErrorCatch.ShowMessageBox("Unable to connect to Database server." + Environment.NewLine + "Please contact administrator.", "", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // The remaining checks run in a fixed order: database version, licence key, library
            // version, subscription. The first one that fails ends start-up with false, and none
            // of them is reached without a working connection.
            TableVersion tv = new TableVersion();
            if (!tv.CheckVersionDatabase(true))
            {
                return false;
            }

            LicenseKey14 lk = new LicenseKey14(string.Empty, true);
            if (!lk.IsKeyValid())
            {
                ErrorCatch.ShowMessageBox("Program is not setup properly." + Environment.NewLine + "PROGRAM WILL CLOSE", "", MessageBoxIcon.Asterisk);
                return false;
            }

            if (!tv.CheckVersionLibrary(true))
            {
                return false;
            }

            if (!tv.CheckSubscription())
            {
                return false;
            }

            return true;
        }

        public bool LaunchDatabaseSetup(bool showMessage = true, string subkey = "Database", string setModuleName = "Costimator", string setFormTitle = "Costimator Database Connection", string setModuleKey = "")
        {
            if (showMessage)
            {
                ErrorCatch.ShowMessageBox("There is not a Database specified." + Environment.NewLine + "ERROR: " + ErrorMessage + Environment.NewLine + Environment.NewLine + "Do you want to attempt to ADD a Database?" + Environment.NewLine + "Error: ", setModuleName, MessageBoxIcon.Asterisk);
            }

            // The setup executable is expected in the program folder returned by
            // MyRegistry.GetPathProgram.
            string pathFile = System.IO.Path.Combine(MyRegistry.GetPathProgram(false), "DatabaseSetup.exe");
            string argument;
            // Example: with title Setup and no module key the arguments are "[T]Setup" " and with
            // key ABC they become "[T]Setup" "ABC. The key therefore always follows an opening
            // quote.
            if (string.IsNullOrEmpty(setModuleKey))
            {
                argument = @"""[T]" + setFormTitle + @""" """;
            }
            else
            {
                argument = @"""[T]" + setFormTitle + @""" """ + setModuleKey;
            }

            try
            {
                using (System.Diagnostics.Process setup = new System.Diagnostics.Process())
                {
                    setup.StartInfo.FileName = pathFile;
                    setup.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    setup.StartInfo.Arguments = argument;
                    setup.Start();
                    // Must wait for exit, otherwise your process will not have databaseisconnceted updated before query
                    // again.
                    setup.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("DatabaseInit.cs", "LaunchDatabaseSetup", ex.Message);
                return false;
            }

            // Check Connection Again
            if (!TestDatabaseConnectionSql(false, subkey))
            {
                // Answering Yes relaunches setup without the opening message. This repeats until
                // the connection succeeds, the user answers No, or the launch throws.
                if (!ErrorCatch.ShowMessageBoxYesNo("Unable to connect to Database. Do you want to enter database manually?" + Environment.NewLine + "Error: " + ErrorMessage, setModuleName, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
                else
                {
                    if (!LaunchDatabaseSetup(false, subkey, setModuleName))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void GetValuesFromRegistry(string subkey = "Database")
        {
            // The terminal-server flag selects which registry location each getter reads.
            bool inTerminalServerMode = MyRegistry.DatabaseTerminalServer;
            ServerName = MyRegistry.GetDatabaseServerName(inTerminalServerMode, subkey);
            DatabaseName = MyRegistry.GetDatabaseCurrentDatabaseName(inTerminalServerMode, subkey);
            UserName = MyRegistry.GetDatabaseUserName(inTerminalServerMode, subkey);
            UserPassword = MyRegistry.GetDatabaseUserPassword(inTerminalServerMode, subkey);
            AuthenticationMode = MyRegistry.GetDatabaseAuthenticationMode(inTerminalServerMode, subkey);
            // The timeout is read without the subkey. The trust-certificate and encryption
            // settings that follow always come from the Database subkey, whatever subkey was
            // passed.
            ConnectTimeout = MyRegistry.GetDatabaseQueryTimeout(inTerminalServerMode);
            TrustServerCertificate = MyRegistry.GetDatabaseTrustServerCertificate(inTerminalServerMode, "Database");
            Encrypt = MyRegistry.GetDatabaseEncrypt(inTerminalServerMode, "Database");
        }
    }
}
