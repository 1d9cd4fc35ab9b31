/*
 * Loads, saves and checks application users held in a SQL Server [Security] table, and turns their
 * stored numeric security values into boolean rights. GetLocalData is the main read path:
 * IsExpressLogin may swap in the OS login name or the shared PUBLIC row, GetDataUser fills the
 * fields from that row, role values from TableUserRoles then replace them for non-custom users,
 * and the bitmasks are decoded into the Rights* flags. StoreData and StoreDataNewUser write the
 * fields back, and VerifyCredentials compares a typed password with the decrypted stored one
 * before optionally calling GetLocalData. Every method shares one instance's fields, so the order
 * of calls decides which user and which values each one sees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using DevComponents.DotNetBar;

namespace JalviNor.Tables.User
{
    public class TableUser
    {
        /// <summary>
        /// Built once in the constructor and used by the methods that open their own SqlConnection
        /// (FillList, UpdatePassword, VerifyCredentials, GetDataUser); the other queries go through
        /// Table instead.
        /// </summary>
        private readonly string sqlConnectString;
        /// <summary>
        /// Held only so the constructor can ask it for the connection string of the
        /// "MTApplications" database.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableUser()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MTApplications");
            // Set defaults
            RightsPartCreate = false;
            RightsPartRead = false;
            RightsPartModify = false;
            RightsPartDelete = false;
            RightsPartPrint = false;
            RightsQuoteCreate = false;
            RightsQuoteRead = false;
            RightsQuoteModify = false;
            RightsQuoteDelete = false;
            RightsQuotePrint = false;
        }

        /// <summary>
        /// The Rights* flags are never read from the database; GetLocalData derives the program,
        /// part and quote flags, and SetDatabaseRights(string, string) derives the RightsDatabase*
        /// flags, both from the integer values below.
        /// </summary>
        public bool RightsAdminTools { get; set; }
        public bool RightsImportUtility { get; set; }
        public bool RightsExportDesigner { get; set; }
        public bool Rights3Dfx { get; set; }
        public bool Rights3DfxEditor { get; set; }
        public bool RightsDatabaseCreate { get; set; }
        public bool RightsDatabaseRead { get; set; }
        public bool RightsDatabaseModify { get; set; }
        public bool RightsDatabaseDelete { get; set; }
        public bool RightsDatabasePrint { get; set; }
        public bool RightsDatabaseLibrary { get; set; }
        public bool RightsPartCreate { get; set; }
        public bool RightsPartRead { get; set; }
        public bool RightsPartModify { get; set; }
        public bool RightsPartDelete { get; set; }
        public bool RightsPartPrint { get; set; }
        public bool RightsQuoteCreate { get; set; }
        public bool RightsQuoteRead { get; set; }
        public bool RightsQuoteModify { get; set; }
        public bool RightsQuoteDelete { get; set; }
        public bool RightsQuotePrint { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Role { get; set; }
        public bool IsCustom { get; set; }
        public int UserType { get; set; }
        public bool HidePartsFlag { get; set; }
        /// <summary>
        /// Each Security* value is a bitmask decoded with the same layout: bit 1 grants everything,
        /// 2 create, 4 read, 8 modify, 16 delete, 32 print, and SetDatabaseRights(string, string)
        /// also reads 64 as library.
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
        public int SecurityFeature { get; set; }
        public int SecurityFeatureEstimate { get; set; }
        /// <summary>
        /// Bitmask of program features: 1 import utility, 2 export designer, 4 admin tools, 16
        /// 3Dfx, 32 3Dfx editor, as decoded in GetLocalData.
        /// </summary>
        public int ProgramAccess { get; set; }
        public bool ExpressLogin { get; set; }
        public bool UsePublicUser { get; set; } // If Express = 1 but user does not exist

        /// <summary>
        /// Cleared at the start of GetLocalData and set only when that method reaches its end with
        /// every step having succeeded.
        /// </summary>
        private bool isUserValid;

        /// <summary>
        /// Returns false when the user row cannot be loaded or, for a non-custom user, when the
        /// role is not valid; in both cases the Rights* flags keep their earlier values.
        /// </summary>
        public bool GetLocalData(string setUserName = "")
        {
            isUserValid = false;

            // An empty argument leaves the current UserName in place, so a caller may set UserName
            // first and call with no argument.
            if (!string.IsNullOrEmpty(setUserName))
            {
                UserName = setUserName;
            }

            // Passes the argument rather than UserName, so with server login on and an empty
            // argument UserName is replaced by the OS login name, and it may also set
            // UsePublicUser or clear UserName before GetDataUser runs.
            IsExpressLogin(setUserName);

            if (!GetDataUser())
            {
                return false;
            }

            // For a role-based user the role's values overwrite the per-user values just read from
            // the Security row; custom users keep their own row values.
            if (!IsCustom)
            {
                var tableUserRoles = new TableUserRoles(Role);
                if (!tableUserRoles.IsRoleValid())
                {
                    return false;
                }

                UserType = tableUserRoles.UserType;
                HidePartsFlag = tableUserRoles.HidePartsFlag;
                SecurityPart = tableUserRoles.SecurityPart;
                SecurityQuote = tableUserRoles.SecurityQuote;
                SecurityWorkCenter = tableUserRoles.SecurityWorkCenter;
                SecurityIqBuilder = tableUserRoles.SecurityIqBuilder;
                SecurityStandard = tableUserRoles.SecurityStandard;
                SecurityCustomer = tableUserRoles.SecurityCustomer;
                SecurityVendor = tableUserRoles.SecurityVendor;
                SecurityFixture = tableUserRoles.SecurityFixture;
                SecurityGage = tableUserRoles.SecurityGage;
                SecurityGageFrequency = tableUserRoles.SecurityGageFrequency;
                SecurityMaterialHandling = tableUserRoles.SecurityMaterialHandling;
                SecurityMaterialStock = tableUserRoles.SecurityMaterialStock;
                SecurityMaterialSpeedFeed = tableUserRoles.SecurityMaterialSpeedFeed;
                SecurityPurchased = tableUserRoles.SecurityPurchased;
                SecurityService = tableUserRoles.SecurityService;
                SecurityNotes = tableUserRoles.SecurityNotes;
                SecurityEngineering = tableUserRoles.SecurityEngineering;
                SecurityUtility = tableUserRoles.SecurityUtility;
                SecurityCostModeler = tableUserRoles.SecurityCostModeler;
                SecurityFeature = tableUserRoles.SecurityFeature;
                SecurityFeatureEstimate = tableUserRoles.SecurityFeatureEstimate;
                ProgramAccess = tableUserRoles.ProgramAccess;
            }

            // Program Access
            byte bProgramAccess = Convert.ToByte(ProgramAccess);
            RightsImportUtility = (bProgramAccess & 1) == 1;
            RightsExportDesigner = (bProgramAccess & 2) == 2;
            RightsAdminTools = (bProgramAccess & 4) == 4;
            Rights3Dfx = (bProgramAccess & 16) == 16;
            Rights3DfxEditor = (bProgramAccess & 32) == 32;

            //Part Database Security
            byte bSecurityPart = Convert.ToByte(SecurityPart);
            // Create is also granted to every user with UserType 0 whatever the mask says; the
            // other four rights need bit 1 or their own bit. Example: SecurityPart 12 (4 + 8) with
            // UserType 1 gives read and modify only, while with UserType 0 it adds create.
            RightsPartCreate = false;
            if ((UserType == 0) || (bSecurityPart & 1) == 1 || (bSecurityPart & 2) == 2)
            {
                RightsPartCreate = true;
            }

            RightsPartRead = false;
            if ((bSecurityPart & 1) == 1 || (bSecurityPart & 4) == 4)
            {
                RightsPartRead = true;
            }

            RightsPartModify = false;
            if ((bSecurityPart & 1) == 1 || (bSecurityPart & 8) == 8)
            {
                RightsPartModify = true;
            }

            RightsPartDelete = false;
            if ((bSecurityPart & 1) == 1 || (bSecurityPart & 16) == 16)
            {
                RightsPartDelete = true;
            }

            RightsPartPrint = false;
            if ((bSecurityPart & 1) == 1 || (bSecurityPart & 32) == 32)
            {
                RightsPartPrint = true;
            }

            // Quote Database Security
            byte bSecurityQuote = Convert.ToByte(SecurityQuote);
            RightsQuoteCreate = false;
            if ((UserType == 0) || (bSecurityQuote & 1) == 1 || (bSecurityQuote & 2) == 2)
            {
                RightsQuoteCreate = true;
            }

            RightsQuoteRead = false;
            if ((bSecurityQuote & 1) == 1 || (bSecurityQuote & 4) == 4)
            {
                RightsQuoteRead = true;
            }

            RightsQuoteModify = false;
            if ((bSecurityQuote & 1) == 1 || (bSecurityQuote & 8) == 8)
            {
                RightsQuoteModify = true;
            }

            RightsQuoteDelete = false;
            if ((bSecurityQuote & 1) == 1 || (bSecurityQuote & 16) == 16)
            {
                RightsQuoteDelete = true;
            }

            RightsQuotePrint = false;
            if ((bSecurityQuote & 1) == 1 || (bSecurityQuote & 32) == 32)
            {
                RightsQuotePrint = true;
            }

            // Reached only after the user row and, where needed, the role were both loaded.
            isUserValid = true;
            return true;
        }

        /// <summary>
        /// Inserts the user when no row has this name and updates it otherwise; the row is keyed by
        /// the argument, not by the UserName property.
        /// </summary>
        public bool StoreData(string valueUserName)
        {
            var tableCtrl = new Table();

            var tableCompanyPolicy = new TableCompanyPolicy();
            string storePassword;
            // Under the company policy the password is stored encrypted; VerifyCredentials and
            // GetDataUser decrypt the stored value in every case.
            if (tableCompanyPolicy.GetValueYesNo("Security", "Encrypt User Passwords"))
            {
                storePassword = Encryption.Encrypt(Password, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            else
            {
                storePassword = Password;
            }

            // The converted values are placed straight into the SQL text with no quotes added
            // here, unlike the password in the INSERT below.
            string useValue = StringFunctions.ConvertToDoubleQuotes(valueUserName);

            string useFullName = StringFunctions.ConvertToDoubleQuotes(FullName);
            string useTitle = StringFunctions.ConvertToDoubleQuotes(Title);
            string useEmail = StringFunctions.ConvertToDoubleQuotes(Email);
            string usePhone = StringFunctions.ConvertToDoubleQuotes(Phone);
            string useRole = StringFunctions.ConvertToDoubleQuotes(Role);
            // Convert.ToInt16 on a bool gives 1 or 0, which is what the IsCustom and HidePartFlag
            // columns receive.
            int useIsCustom = Convert.ToInt16(IsCustom);
            int useHidePartFlag = Convert.ToInt16(HidePartsFlag);

            DateTime dateAdded = DateTime.Now;

            string sql = "Select * From [Security] Where UserName = " + useValue + "";
            string sqlUpdate;
            // A row count above zero picks the UPDATE branch; zero picks the INSERT branch.
            if (tableCtrl.GetSqlCount("Security", sql) > 0)
            {
                // The UPDATE text carries an @UserPassword placeholder instead of the password
                // itself; storePassword travels separately as the last argument of
                // StoreDataDatePassword. The four parts are joined in order, so each part but the
                // last must end with ", ".
                string firstPart = string.Format("UPDATE Security SET UserPassword = @UserPassword, FullName = {0}, UserTitle = {1}, UserEmail = {2}, UserPhone = {3}, UserRole = {4}, IsCustom = {5}, UserType = {6}, HidePartFlag = {7}, ",
                    useFullName, useTitle, useEmail, usePhone, useRole, useIsCustom, UserType, useHidePartFlag);
                string secondPart = string.Format("SecurityPart = {0}, SecurityQuote = {1}, SecurityWorkCenter = {2}, SecurityIqBuild = {3}, SecurityStandard = {4}, SecurityCustomer = {5}, SecurityVendor = {6}, SecurityFixture = {7}, SecurityGage = {8}, SecurityGageFrequency = {9}, SecurityMaterialHandling = {10}, SecurityMaterialStock = {11}, ",
                    SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuilder, SecurityStandard, SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock);
                string thirdPart = string.Format("SecurityMaterialSpeedFeed = {0}, SecurityPurchased = {1}, SecurityService = {2}, SecurityNotes = {3}, SecurityEngineering = {4}, SecurityUtility = {5}, SecurityCostModeler = {6}, SecurityFeature = {7}, SecurityFeatureEstimate = {8}, ",
                    SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate);
                // UserName itself is never changed by the update; it only selects the row.
                string fourthPart = string.Format("ProgramAccess = {0} WHERE UserName = {1}", ProgramAccess, useValue);
                sqlUpdate = firstPart + secondPart + thirdPart + fourthPart;
            }
            else
            {
                // The password goes inside a '...' literal, so single quotes are doubled: ab'c
                // becomes 'ab''c'. A null password stays null, and string.Format renders it as an
                // empty string, giving ''.
                string useStorePassword = storePassword == null ? null : storePassword.Replace("'", "''");
                // Thirty-two columns matched by position to thirty-two arguments, so a column
                // added or moved here must be added or moved in the argument list too. The
                // SecurityIqBuilder property is written to the SecurityIqBuild column.
                sqlUpdate = string.Format("INSERT INTO Security (UserName, UserPassword, FullName, UserTitle, UserEmail, UserPhone, UserRole, IsCustom, UserType, HidePartFlag, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuild, SecurityStandard, SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock, SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess) VALUES ({0}, '{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31});",
                        useValue, useStorePassword, useFullName, useTitle, useEmail, usePhone, useRole, useIsCustom, UserType, useHidePartFlag, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuilder, SecurityStandard, SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock, SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess);
            }

            // Any failure reported by the Table helper is passed on as false.
            if (!tableCtrl.StoreDataDatePassword("Security", "", sqlUpdate, dateAdded, storePassword))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a row for a name that does not exist yet and returns false when it already does,
        /// so existing users are never overwritten here.
        /// </summary>
        public bool StoreDataNewUser(string valueUserName)
        {
            var tableCtrl = new Table();

            string useValue = StringFunctions.ConvertToDoubleQuotes(valueUserName);

            string useFullName = string.Empty;
            string useTitle = string.Empty;
            string useEmail = string.Empty;
            string usePhone = string.Empty;
            string useRole = string.Empty;

            DateTime dateAdded = DateTime.Now;

            string sql = "Select * From [Security] Where UserName = " + useValue + "";
            if (tableCtrl.GetSqlCount("Security", sql) > 0)
            {
                return false;
            }

            // Clears bit 16, which GetLocalData reads as Rights3Dfx, before storing; for example
            // 21 (1 + 4 + 16) becomes 5. The cleared value is also kept in this instance's
            // ProgramAccess.
            int updateCount = ProgramAccess;
            if ((updateCount & 16) > 0)
                updateCount -= 16;
            ProgramAccess = updateCount;

            // Positional arguments fill UserPassword and the text columns FullName through
            // UserRole with empty '' literals, and IsCustom and HidePartFlag with 0, so only the
            // name, UserType, the security values and ProgramAccess come from this instance.
            string sqlUpdate = string.Format("INSERT INTO Security (UserName, UserPassword, FullName, UserTitle, UserEmail, UserPhone, UserRole, IsCustom, UserType, HidePartFlag, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuild, SecurityStandard, SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock, SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess) VALUES ({0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31});",
                useValue, useFullName, useTitle, useEmail, usePhone, useRole, "", 0, UserType, 0, SecurityPart, SecurityQuote, SecurityWorkCenter, SecurityIqBuilder, SecurityStandard, SecurityCustomer, SecurityVendor, SecurityFixture, SecurityGage, SecurityGageFrequency, SecurityMaterialHandling, SecurityMaterialStock, SecurityMaterialSpeedFeed, SecurityPurchased, SecurityService, SecurityNotes, SecurityEngineering, SecurityUtility, SecurityCostModeler, SecurityFeature, SecurityFeatureEstimate, ProgramAccess);

            if (!tableCtrl.StoreDataDate("Security", "", sqlUpdate, dateAdded))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when no row has this name, since there is nothing to remove; UserName is
        /// set as a side effect either way.
        /// </summary>
        public bool DeleteItem(string setUserName)
        {
            UserName = setUserName;
            string useValue = StringFunctions.ConvertToDoubleQuotes(setUserName);

            var tableCtrl = new Table();
            string sql = "Select * From [Security] Where UserName = " + useValue + "";
            if (tableCtrl.GetSqlCount("Security", sql) == 0)
            {
                return true;
            }

            // Rows are removed from Security, then UserPreference, then UserLastUsed, all with the
            // same name filter; the first failure stops the sequence and earlier deletions stay
            // done.
            if (!tableCtrl.DeleteFromDatabase("Security", sql))
            {
                return false;
            }

            if (!tableCtrl.DeleteFromDatabase("UserPreference", sql))
            {
                return false;
            }

            if (!tableCtrl.DeleteFromDatabase("UserLastUsed", sql))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The out list is assigned before any check, so callers always get a list, empty when the
        /// table has no rows and possibly partly filled if reading fails.
        /// </summary>
        public bool FillList(out List<string> outUserList)
        {
            var retList = new List<string>();
            outUserList = retList;

            var tableCtrl = new Table();
            // An empty filter counts the whole Security table; zero rows returns false without
            // opening a connection.
            if (tableCtrl.GetSqlCount("Security", "") == 0)
            {
                return false;
            }

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    // Names come back sorted by UserName.
                    using (var cmd = new SqlCommand("SELECT UserName FROM Security ORDER BY UserName", conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string userName = Convert.ToString(reader["UserName"]);
                                retList.Add(userName);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage("Local Library", "Error retrieving data from [Security] table", error.Message);
                return false;
            }

            return true;
        }

        // Used to write to the database
        public int GetDatabaseRights(int databaseCode)
        {
            int rights = 0;
            switch (databaseCode)
            {
                case 1:
                    rights = SecurityPart;
                    break;
                case 2:
                    rights = SecurityQuote;
                    break;
                case 5:
                    rights = SecurityWorkCenter;
                    break;
                case 7:
                    rights = SecurityIqBuilder;
                    break;
                case 6:
                    rights = SecurityStandard;
                    break;
                case 9:
                    rights = SecurityCustomer;
                    break;
                case 10:
                    rights = SecurityVendor;
                    break;
                case 15:
                    rights = SecurityFixture;
                    break;
                case 16:
                    rights = SecurityGage;
                    break;
                case 17:
                    rights = SecurityGageFrequency;
                    break;
                case 18:
                    rights = SecurityMaterialHandling;
                    break;
                case 8:
                    rights = SecurityMaterialStock;
                    break;
                case 14:
                    rights = SecurityMaterialSpeedFeed;
                    break;
                case 11:
                    rights = SecurityPurchased;
                    break;
                case 12:
                    rights = SecurityService;
                    break;
                case 13:
                    rights = SecurityNotes;
                    break;
                case 19:
                    rights = SecurityEngineering;
                    break;
                case 23:
                    rights = SecurityUtility;
                    break;
                case 22:
                    rights = SecurityCostModeler;
                    break;
            }

            return rights;
        }

        // Used to read the user rights if stored in the database
        public void SetDatabaseRights(int databaseCode, int rights)
        {
            switch (databaseCode)
            {
                case 1:
                    SecurityPart = rights;
                    break;
                case 2:
                    SecurityQuote = rights;
                    break;
                case 5:
                    SecurityWorkCenter = rights;
                    break;
                case 7:
                    SecurityIqBuilder = rights;
                    break;
                case 6:
                    SecurityStandard = rights;
                    break;
                case 9:
                    SecurityCustomer = rights;
                    break;
                case 10:
                    SecurityVendor = rights;
                    break;
                case 15:
                    SecurityFixture = rights;
                    break;
                case 16:
                    SecurityGage = rights;
                    break;
                case 17:
                    SecurityGageFrequency = rights;
                    break;
                case 18:
                    SecurityMaterialHandling = rights;
                    break;
                case 8:
                    SecurityMaterialStock = rights;
                    break;
                case 14:
                    SecurityMaterialSpeedFeed = rights;
                    break;
                case 11:
                    SecurityPurchased = rights;
                    break;
                case 12:
                    SecurityService = rights;
                    break;
                case 13:
                    SecurityNotes = rights;
                    break;
                case 19:
                    SecurityEngineering = rights;
                    break;
                case 23:
                    SecurityUtility = rights;
                    break;
                case 22:
                    SecurityCostModeler = rights;
                    break;
            }
        }

        /// <summary>
        /// Only the password column is written, through a parameter; the name is placed in the SQL
        /// text after conversion.
        /// </summary>
        public bool UpdatePassword(string setUserName, string setPassword)
        {
            string useValue = StringFunctions.ConvertToDoubleQuotes(setUserName);
            string usePassword = setPassword;

            var tableCompanyPolicy = new TableCompanyPolicy();
            // Encrypts under the same company policy as StoreData, so a password changed here is
            // decrypted the same way by VerifyCredentials.
            if (tableCompanyPolicy.GetValueYesNo("Security", "Encrypt User Passwords"))
            {
                usePassword = Encryption.Encrypt(usePassword, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            string sql = "UPDATE [Security] SET UserPassword = @UserPassword WHERE UserName = " + useValue + "";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var command = new SqlCommand(sql, conn))
                    {
                        command.Parameters.Add("@UserPassword", System.Data.SqlDbType.NVarChar, 50).Value = usePassword;
                        conn.Open();
                        // The affected row count is not read, so a name with no row still returns
                        // true.
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage("Local Library", "Error updating data in [Security] table", error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the user (or PUBLIC under express login) exists and the decrypted
        /// stored password matches exactly. With getData set it then loads the user's data and
        /// rights, but the result of that load does not change the return value.
        /// </summary>
        public bool VerifyCredentials(string setUserName, string userPassword, bool getData = true)
        {
            UserName = setUserName;
            // May replace UserName with the OS login name, or clear it when neither that user nor
            // PUBLIC exists, which the empty check below then rejects.
            IsExpressLogin(UserName);
            if (string.IsNullOrEmpty(UserName))
            {
                return false;
            }

            string getUserName = UserName;
            // Under express login an unknown user is checked against the PUBLIC row's password.
            if (UsePublicUser)
                getUserName = "PUBLIC";

            if (UserCount(getUserName) == 0)
            {
                return false;
            }

            string useName = StringFunctions.ConvertToDoubleQuotes(getUserName);

            string sql = "SELECT UserPassword FROM [Security] WHERE UserName = " + useName + "";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var command = new SqlCommand(sql, conn))
                    {
                        conn.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The stored value is always decrypted, whatever the encryption
                                // policy says; CompareOrdinal makes the match case-sensitive.
                                // Every row read must match, or the method returns false.
                                string testPassword = Encryption.Decrypt(reader[0].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                                if (string.CompareOrdinal(testPassword, userPassword) != 0)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage("Local Library", "Error retrieving data from [Security] table", error.Message);
                return false;
            }

            if (getData)
            {
                // Passes UserName as IsExpressLogin left it, so GetLocalData loads the same user
                // whose password was checked.
                bool getLocalData = GetLocalData(UserName);
            }
            return true;
        }

        /// <summary>
        /// Sets UserName before the empty check, so even an empty name replaces the current one; an
        /// empty name returns string.Empty without querying.
        /// </summary>
        public string FindFullName(string setUserName)
        {
            UserName = setUserName;
            string useUserName = StringFunctions.ConvertToDoubleQuotes(setUserName);

            if (string.IsNullOrEmpty(UserName))
            {
                return string.Empty;
            }

            var tableCtrl = new Table();
            string sql = "SELECT FullName FROM [Security] WHERE UserName = " + useUserName + "";
            string retValue;
            // The result flag is not checked, so the returned name is whatever GetSqlString put in
            // its out value.
            bool getString = tableCtrl.GetSqlString(sql, out retValue, true);

            return retValue;
        }

        /// <summary>
        /// Decodes one module's mask into the RightsDatabase* flags. The field name is prefixed
        /// with "Security" and bracketed with any ] doubled, so "Part" reads column [SecurityPart].
        /// </summary>
        public void SetDatabaseRights(string setUserName, string setFieldName)
        {
            string useValue = StringFunctions.ConvertToDoubleQuotes(setUserName);
            // Reloads the user first so IsCustom, Role and UserType are current; the mask below is
            // then read from the user's own row or from the role's row.
            GetLocalData(setUserName);

            var tableCtrl = new Table();
            setFieldName = "Security" + setFieldName;
            string useFieldName = "[" + setFieldName.Replace("]", "]]") + "]";

            string sql;
            // Custom users, and users with no role, read the column from their Security row;
            // others read it from the UserRoles row for their role.
            if (IsCustom || string.IsNullOrEmpty(Role))
            {
                sql = "SELECT " + useFieldName + " FROM [Security] WHERE UserName = " + useValue + "";
            }
            else
            {
                sql = "SELECT " + useFieldName + " FROM [UserRoles] WHERE UserRole = " + StringFunctions.ConvertToDoubleQuotes(Role) + "";
            }

            int desiredValue;
            bool getValue = tableCtrl.GetSqlInteger(sql, out desiredValue);

            int testValue1 = desiredValue & 1;
            int testValue2 = desiredValue & 2;
            int testValue4 = desiredValue & 4;
            int testValue8 = desiredValue & 8;
            int testValue16 = desiredValue & 16;
            int testValue32 = desiredValue & 32;
            int testValue64 = desiredValue & 64;

            // Unlike GetLocalData, create and modify here both require UserType 0 as well as bit 1
            // or their own bit. Example: value 9 (1 + 8) gives read, delete, print and library;
            // create and modify only when UserType is 0.
            RightsDatabaseCreate = false;
            if (UserType == 0)
            {
                if (testValue1 == 1 || testValue2 == 2)
                {
                    RightsDatabaseCreate = true;
                }
            }

            RightsDatabaseRead = (testValue1 == 1 || testValue4 == 4);
            RightsDatabaseModify = (UserType == 0 && (testValue1 == 1 || testValue8 == 8));
            RightsDatabaseDelete = (testValue1 == 1 || testValue16 == 16);
            RightsDatabasePrint = (testValue1 == 1 || testValue32 == 32);
            RightsDatabaseLibrary = (testValue1 == 1 || testValue64 == 64);
        }

        /// <summary>
        /// Returns the number of rows counted by Table.GetSqlCount for a FullName query over the
        /// whole Security table.
        /// </summary>
        public int GetNameUsers()
        {
            var tableCtrl = new Table();
            string selectClause = "SELECT FullName FROM Security";

            return tableCtrl.GetSqlCount("Security", selectClause);
        }

        /// <summary>
        /// With a name, counts rows with that UserName; with none, counts every row in Security.
        /// </summary>
        public long UserCount(string setUserName = "")
        {
            var tableCtrl = new Table();
            long retValue;
            if (!string.IsNullOrEmpty(setUserName))
            {
                string useValue = StringFunctions.ConvertToDoubleQuotes(setUserName);
                string sql = "Select * From [Security] Where UserName = " + useValue + "";
                retValue = tableCtrl.GetSqlCount("Security", sql);
            }
            else
            {
                retValue = tableCtrl.GetSqlCount("Security", "");
            }

            return retValue;
        }

        /// <summary>
        /// Resets ExpressLogin and UsePublicUser on every call; when the "Server Login" policy is
        /// off it returns with UserName untouched.
        /// </summary>
        public void IsExpressLogin(string setUserName = "")
        {
            ExpressLogin = false;
            UsePublicUser = false;
            var tableCompanyPolicy = new TableCompanyPolicy();

            if (!tableCompanyPolicy.GetValueYesNo("Security", "Server Login"))
            {
                return;
            }

            ExpressLogin = true;
            // An empty name or the literal "PUBLIC" is replaced by the OS login name, so a PUBLIC
            // login becomes the real user whenever that user has a row.
            if (string.IsNullOrEmpty(setUserName) || (setUserName == "PUBLIC"))
            {
                UserName = Environment.UserName;
            }

            // Is this user in the database
            if (UserCount(UserName) == 0)
            {
                // The user does not exist in the database. Does the PUBLIC user exist
                if (UserCount("PUBLIC") == 0)
                {
                    // Neither the user nor PUBLIC exists, so the name is cleared; callers treat an
                    // empty UserName as a failed login.
                    UserName = string.Empty;
                    return;
                }
                // The user keeps their own UserName, but GetDataUser and VerifyCredentials read
                // the PUBLIC row in its place.
                UsePublicUser = true;
            }
        }

        /// <summary>
        /// Fills every stored field from the user's Security row, or from the PUBLIC row when
        /// UsePublicUser is set; returns false when no row matches or reading fails.
        /// </summary>
        private bool GetDataUser()
        {
            string getUserName = UserName;
            if (UsePublicUser)
                getUserName = "PUBLIC";
            string useName = StringFunctions.ConvertToDoubleQuotes(getUserName);

            var tableCtrl = new Table();
            string sql = "UserName = " + useName;
            if (tableCtrl.GetSqlCount("Security", sql) == 0)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(sql))
            {
                // Adds the RecordId > 0 condition to the name filter used for the count above.
                sql = "WHERE RecordId > 0 AND " + sql;
            }

            string getRecord = "SELECT * FROM [Security] " + sql;
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var command = new SqlCommand(getRecord, conn))
                    {
                        conn.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            // If several rows match, each overwrites the fields, so the last row
                            // read wins.
                            while (reader.Read())
                            {
                                Password = Convert.ToString(reader["UserPassword"]);
                                // The stored password is always decrypted, so Password holds plain
                                // text after loading.
                                Password = Encryption.Decrypt(Password, "ENCRYPTION_KEY_PLACEHOLDER");

                                FullName = Convert.ToString(reader["FullName"]);
                                Title = Convert.ToString(reader["UserTitle"]);
                                Email = Convert.ToString(reader["UserEmail"]);
                                Phone = Convert.ToString(reader["UserPhone"]);
                                Role = Convert.ToString(reader["UserRole"]);
                                // Convert.ToBoolean and Convert.ToInt16 throw on DBNull or on
                                // numbers outside the short range; the catch below turns that into
                                // an error message and false, leaving the fields partly filled.
                                IsCustom = Convert.ToBoolean(reader["IsCustom"]);
                                UserType = Convert.ToInt16(reader["UserType"]);
                                HidePartsFlag = Convert.ToBoolean(reader["HidePartFlag"]);
                                SecurityPart = Convert.ToInt16(reader["SecurityPart"]);
                                SecurityQuote = Convert.ToInt16(reader["SecurityQuote"]);
                                SecurityWorkCenter = Convert.ToInt16(reader["SecurityWorkCenter"]);
                                SecurityIqBuilder = Convert.ToInt16(reader["SecurityIqBuild"]);
                                SecurityStandard = Convert.ToInt16(reader["SecurityStandard"]);
                                SecurityCustomer = Convert.ToInt16(reader["SecurityCustomer"]);
                                SecurityVendor = Convert.ToInt16(reader["SecurityVendor"]);
                                SecurityFixture = Convert.ToInt16(reader["SecurityFixture"]);
                                SecurityGage = Convert.ToInt16(reader["SecurityGage"]);
                                SecurityGageFrequency = Convert.ToInt16(reader["SecurityGageFrequency"]);
                                SecurityMaterialHandling = Convert.ToInt16(reader["SecurityMaterialHandling"]);
                                SecurityMaterialStock = Convert.ToInt16(reader["SecurityMaterialStock"]);
                                SecurityMaterialSpeedFeed = Convert.ToInt16(reader["SecurityMaterialSpeedFeed"]);
                                SecurityPurchased = Convert.ToInt16(reader["SecurityPurchased"]);
                                SecurityService = Convert.ToInt16(reader["SecurityService"]);
                                SecurityNotes = Convert.ToInt16(reader["SecurityNotes"]);
                                SecurityEngineering = Convert.ToInt16(reader["SecurityEngineering"]);
                                SecurityUtility = Convert.ToInt16(reader["SecurityUtility"]);
                                SecurityCostModeler = Convert.ToInt16(reader["SecurityCostModeler"]);
                                SecurityFeature = Convert.ToInt16(reader["SecurityFeature"]);
                                SecurityFeatureEstimate = Convert.ToInt16(reader["SecurityFeatureEstimate"]);
                                ProgramAccess = Convert.ToInt16(reader["ProgramAccess"]);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage("Local Library", "Error retrieving data from [Security] table", error.Message);
                return false;
            }
            return true;
        }
    }
}
