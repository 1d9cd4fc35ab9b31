/*
 * Manages edit locks on items, kept as rows in the UserDataLock table. Each row is keyed by a
 * database code plus one or two item names, and is owned by a user name and a drive serial number.
 * Lock and Unlock go through SetLock, which counts the matching rows with a filter from
 * BuildQueryWhere. It then adds a row with AddLock or removes one with DeleteLock, using
 * IsLockedByMe to tell the caller's own lock from someone else's. IsLocked and ManagePartOpenLock
 * read the same rows before a part is opened, and FillTree lists every lock for display.
 */
using JalviNor.Tables.Part;
using System;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace JalviNor.Tables.User
{
    public class TableUserDataLock 
    {
        /// <summary>
        /// Return codes of IsLocked; ManagePartOpenLock treats any value above zero as locked, so
        /// Locked and LockedByMe must stay positive.
        /// </summary>
        public const int NotLocked = 0;
        public const int Locked = 1;
        public const int LockedByMe = 2;
        public const int DatabaseCode_User = 100;
        public const int DatabaseCode_3Dfx = 100;
        /// <summary>
        /// Built once in the constructor and used only by FillTree, which queries through its own
        /// SqlConnection; the other methods go through Table.
        /// </summary>
        readonly string sqlConnectString;

        readonly DatabaseInit databaseInit = new DatabaseInit();

        #region Constructors

        public TableUserDataLock()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(GlobalData.DatabaseName);
        }

        #endregion

        #region Lock

        /// <summary>
        /// Returns true when the caller already holds the lock or a new lock row was added; false
        /// when another owner holds it, the insert fails or duplicate rows exist.
        /// </summary>
        public bool Lock(int setDatabaseCode, string setItemName1, string setItemName2)
        {
            bool returnValue;

            if (!SetLock(true, setDatabaseCode, setItemName1, setItemName2))
            {
                goto ErrorHandler;
            }

            returnValue = true;

            goto Exit_Lock;

        ErrorHandler:

            returnValue = false;

        Exit_Lock:   ;

            return returnValue;
        }

        /// <summary>
        /// Returns true when no lock row exists or the caller's own row was deleted; false when the
        /// lock belongs to another owner or the delete fails.
        /// </summary>
        public bool Unlock(int setDatabaseCode, string setItemName1, string setItemName2)
        {
            bool returnValue;

            if (!SetLock(false, setDatabaseCode, setItemName1, setItemName2))
            {
                goto ErrorHandler;
            }

            returnValue = true;

            goto Exit_Unlock;

        ErrorHandler:

            returnValue = false;

        Exit_Unlock:   ;

            return returnValue;
        }

        /// <summary>
        /// Counts matching rows first, so the owner check runs only when a lock exists.
        /// ShowLockedByMessage throws once it finds the owner's name, so with setShowMessage true
        /// the caller gets an exception instead of Locked in that case.
        /// </summary>
        public short IsLocked(int setDatabaseCode, string setItemName1, string setItemName2, bool setShowMessage)
        {
            string sql = BuildQueryWhere(setDatabaseCode, setItemName1, setItemName2);

            Table table = new Table();

            if (table.GetSqlCount("UserDataLock", sql) > 0)
            {
                if (IsLockedByMe(setDatabaseCode, setItemName1, setItemName2))
                {
                    return LockedByMe;
                }

                if (setShowMessage)
                {
                    ShowLockedByMessage(setDatabaseCode, setItemName1, setItemName2);
                }

                return Locked;
            }

            return NotLocked;
        }
        #endregion

        #region DeleteLock

        /// <summary>
        /// Deletes the lock row for an item; an empty setItemName1 is rejected with an error
        /// message before any SQL is built.
        /// </summary>
        public bool DeleteLock(int setDatabaseCode, string setItemName1, string setItemName2,
            bool setRemoveLockForAnyUser = false)
        {
            bool returnStatus;

            if (string.IsNullOrEmpty(setItemName1))
            {
                ErrorCatch.ShowErrorMessage(nameof(TableUserDataLock), "No ItemName1 passed", "Invalid function call");
                goto ErrorHandler;
            }

            // remove record if it was locked by current user.

            string userName = StringFunctions.ConvertToDoubleQuotes(GlobalVariables.GetUserName());

            // The drive serial number is part of ownership, so the same user name on another
            // machine does not match unless company policy replaces the serial with a fixed value.
            string driveSerialNumber = StringFunctions.ConvertToDoubleQuotes(GetDriveSerialNumber());

            string sql = BuildQueryWhere(setDatabaseCode, setItemName1, setItemName2);

            // By default the filter is narrowed to the current user and drive, so only the
            // caller's own lock is removed; setRemoveLockForAnyUser drops that narrowing and
            // clears the lock whoever owns it.
            if (!setRemoveLockForAnyUser)
            {
                sql = $"UserName = {userName} AND DriveSerialNumber = {driveSerialNumber} AND " + sql;
            }

            Table table = new Table();

            if (!table.DeleteFromDatabase("UserDataLock", sql))
            {
                goto ErrorHandler;
            }

            returnStatus = true;
            goto ExitFunction;

        ErrorHandler:

            returnStatus = false;

        ExitFunction:   ;
            return returnStatus;
        }

        #endregion


        #region GetCountByUser_UserType

        /// <summary>
        /// Counts the locks a user holds on the user database code for one user type, matching
        /// ItemName1 against the type number as quoted text, e.g. setUserType 3 gives ItemName1 =
        /// '3'.
        /// </summary>
        public int GetCountByUser_UserType(string setUserName, int setUserType)
        {
            Table table = new Table();

            string userName = StringFunctions.ConvertToDoubleQuotes(setUserName);

            string sql =
                $"UserName = { userName} AND DatabaseCode = {DatabaseCode_User} AND ItemName1 = '{ setUserType.ToString()}'";

            return table.GetSqlCount("UserDataLock", sql);
        }

        #endregion

        /// <summary>
        /// Clears the tree and adds one node per lock row, ordered by user name. Each node has the
        /// user name as text and cells for full name, title, description, timestamp and ItemName1,
        /// in that order. Returns false after showing an error if the query fails; any nodes added
        /// before the failure stay in the tree.
        /// </summary>
        public bool FillTree(AdvTree advTree)
        {
            TableUser tableUser = new TableUser();
            bool returnStatus = true;



            advTree.Nodes.Clear();


            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    // The left joins keep locks whose user or database code has no matching row;
                    // those columns read as empty strings through ToString.
                    using (SqlCommand sqlCommand = new SqlCommand("SELECT UserDataLock.UserName, UserDataLock.ItemName1, UserDataLock.TimeStamp, [User].Title, DatabaseCode.Description FROM (UserDataLock LEFT JOIN [User] ON UserDataLock.UserName = [User].UserName) LEFT JOIN DatabaseCode ON UserDataLock.DatabaseCode = DatabaseCode.DatabaseCode ORDER BY UserDataLock.UserName", sqlConnection))
                    {
                        sqlConnection.Open();

                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                
                                string userName = dataReader["UserName"].ToString();
                                string item1 = dataReader["ItemName1"].ToString();
                                string description = dataReader["Description"].ToString();
                                string timeStamp = dataReader["TimeStamp"].ToString();
                                string title = dataReader["Title"].ToString();

                                var fullName = tableUser.FindFullName(userName);

                                Node plantNode = new Node {Text = userName};

                                Cell cell0 = new Cell(fullName);
                                Cell cell1 = new Cell(title);
                                Cell cell2 = new Cell(description);
                                Cell cell3 = new Cell(timeStamp);
                                Cell cell4 = new Cell(item1);

                                var i0 = plantNode.Cells.Add(cell0);
                                var i1 = plantNode.Cells.Add(cell1);
                                var i2 = plantNode.Cells.Add(cell2);
                                var i3 = plantNode.Cells.Add(cell3);
                                var i4 = plantNode.Cells.Add(cell4);

                                var index = advTree.Nodes.Add(plantNode);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                ErrorCatch.ShowErrorMessage(nameof(TableUserDataLock), "FillTree", ex.Message);
                returnStatus = false;
            }

            // Column sizing and selection run only when at least one row was added, so an empty
            // tree keeps no selection.
            if (advTree.Nodes.Count > 0)
            {
                advTree.Columns[0].AutoSize();
                advTree.SelectedIndex = 0;

            }
            return returnStatus;
        }

        /// <summary>
        /// Despite its name, this reports the lock owner by throwing an ApplicationException that
        /// names the item, the database description and the user. It returns quietly only when no
        /// owner name can be read, so callers that expect a false return after it will instead see
        /// the exception whenever the lock row is found.
        /// </summary>
        public void ShowLockedByMessage(int setDatabaseCode, string setItemName1, string setItemName2)
        {
            string sql = BuildQueryWhere(setDatabaseCode, setItemName1, setItemName2);

            sql = "SELECT UserName FROM UserDataLock WHERE " + sql;

            Table table = new Table();

            if (!table.GetSqlString(sql, out string userName, false))
            {
                return;
            }

            string databaseDescription = MyDatabaseConstants.DatabaseName(setDatabaseCode);

            throw new ApplicationException( $"{setItemName1} is being edited in database {databaseDescription} by user {userName}");
        }

        #region ManagePartOpenLock

        /// <summary>
        /// Decides whether a part may be opened and whether its normal copy should be copied into
        /// working, from three facts: a working copy exists, a normal copy exists, and the lock
        /// state. Another owner's lock with a working copy present stops the open. The caller's own
        /// lock with a working copy keeps that copy and sets copyNormalToWorking to false. A lock
        /// with no working copy is treated as stale and deleted for any user. With no lock, any
        /// leftover working rows are deleted, unless deleteOrphanParts is false, which stops the
        /// open.
        /// </summary>
        public bool ManagePartOpenLock(string setPartNumber, string setAlternateKey, int setVersion,
            bool deleteOrphanParts, out bool copyNormalToWorking)
        {
            copyNormalToWorking = false;

            TablePart tablePart = new TablePart();

            // check for part existing in Working file
            bool foundPartInWorking = false;

            if (tablePart.GetSqlCount(setPartNumber, setAlternateKey, setVersion, GlobalData.StatusWorking) > 0)
            {
                foundPartInWorking = true;
            }

            bool foundPartInNormal = false;

            if (tablePart.GetSqlCount(setPartNumber, setAlternateKey, setVersion, GlobalData.StatusNone) > 0)
            {
                foundPartInNormal = true;
            }

            // check for part locked in UserDataLock

            int isLocked = IsLocked(MyDatabaseConstants.DatabaseCode_Part, setPartNumber, setAlternateKey, false);

            // check lock with part - make sure part is not being edited.

            if (isLocked > 0)
            {
                // Reaching here means another user or machine holds the lock on a part already in
                // working; ShowLockedByMessage throws when it finds the owner, and the catch logs
                // the exception and rethrows it.
                if (foundPartInWorking && isLocked != TableUserDataLock.LockedByMe)
                {
                    try
                    {
                        ShowLockedByMessage(MyDatabaseConstants.DatabaseCode_Part, setPartNumber, setAlternateKey);
                        return false;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        throw;
                    }
                }
            }

            // copy Normal to working - fresh copy
            copyNormalToWorking = true;

            // The caller's own lock with an existing working copy means the edit is in progress,
            // so the working copy is kept rather than overwritten.
            if (isLocked > 0 && foundPartInWorking)
            {
                copyNormalToWorking = false;
            }
            else if (isLocked > 0)
            {
                // part is locked.
                // delete lock,
                if (!DeleteLock(MyDatabaseConstants.DatabaseCode_Part, setPartNumber, setAlternateKey, true))
                {
                    return false;
                }
            }
            else
            {
                // remove working part

                if (!deleteOrphanParts && foundPartInWorking)
                {
                    // The second test repeats foundPartInWorking, already known to be true here;
                    // the two branches differ only in message text, chosen by whether a normal
                    // copy also exists.
                    if (foundPartInWorking && foundPartInNormal)
                    {
                        ErrorCatch.ShowMessageBox($"Part number {setPartNumber} was not removed from working.", "Just a friendly reminder", System.Windows.Forms.MessageBoxIcon.Information);
                        return false;
                    }

                    ErrorCatch.ShowMessageBox($"Part number {setPartNumber} was not removed from working due to company policy.", "Just a friendly reminder", System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }

                string partNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
                string alternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

                string sql = $"Part = {partNumber} AND AlternateKey = {alternateKey} AND PartVersion = {setVersion} AND Status = {GlobalData.StatusWorking}";

                Table table = new Table();

                // The result of the delete is not checked; the method returns true whether or not
                // working rows were removed.
                bool rtn = table.DeleteFromDatabase("PartJoin", sql);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// A count above one means duplicate lock rows, which is reported and fails both locking
        /// and unlocking. Locking with no row inserts one; unlocking with no row succeeds without
        /// change. Either way a row owned by someone else ends in ShowLockedByMessage, which may
        /// throw instead of returning false.
        /// </summary>
        bool SetLock(bool setLockFlag, int setDatabaseCode, string setItemName1,
            string setItemName2)
        {
            bool returnValue;

            string sql = BuildQueryWhere(setDatabaseCode, setItemName1, setItemName2);

            if (string.IsNullOrEmpty(sql))
            {
                return false;
            }

            Table table = new Table();

            long recordCount = table.GetSqlCount("UserDataLock", sql);

            if (recordCount > 1)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableUserDataLock), "Multiple records found", "This should not happen - Renvevik");
                goto ErrorHandler;
            }

            if (setLockFlag)
            {
                // add record?
                if (recordCount == 0)
                {
                    if (!AddLock(setDatabaseCode, setItemName1, setItemName2))
                    {
                        goto ErrorHandler;
                    }
                }
                else
                {
                    if (IsLockedByMe(setDatabaseCode, setItemName1, setItemName2))
                    {
                        return true;
                    }

                    ShowLockedByMessage(setDatabaseCode, setItemName1, setItemName2);
                    goto ErrorHandler;
                }
            }
            else
            {
                // remove record
                if (recordCount == 0)
                {
                    return true;
                }

                if (IsLockedByMe(setDatabaseCode, setItemName1, setItemName2))
                {
                    if (!DeleteLock(setDatabaseCode, setItemName1, setItemName2))
                    {
                        goto ErrorHandler;
                    }
                }
                else
                {
                    ShowLockedByMessage(setDatabaseCode, setItemName1, setItemName2);
                    goto ErrorHandler;
                }
            }

            returnValue = true;
            goto Exit_SetLock;

        ErrorHandler:

            returnValue = false;

        Exit_SetLock:   ;
            return returnValue;
        }

        /// <summary>
        /// Looks up the lock's owner name among rows with this machine's drive serial and compares
        /// it to the current user ignoring case. False when no such row is read or the names
        /// differ.
        /// </summary>
        bool IsLockedByMe(int setDatabaseCode, string setItemName1, string setItemName2)
        {
            string driveSerialNumber = GetDriveSerialNumber();

            string userName = GlobalVariables.GetUserName();

            string sql = BuildQueryWhere(setDatabaseCode, setItemName1, setItemName2);

            string sqlSelect = $"SELECT UserName FROM UserDataLock WHERE DriveSerialNumber = {StringFunctions.ConvertToDoubleQuotes(driveSerialNumber)} AND " + sql;


            Table table = new Table();

            if (!table.GetSqlString(sqlSelect, out string foundUserName, false))
            {
                return false;
            }

            if (String.Compare(foundUserName, userName, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ItemName2 is written only for the part database code; for any other code the row stores
        /// just ItemName1.
        /// </summary>
        bool AddLock(int setDatabaseCode, string setItemName1, string setItemName2)
        {
            if (string.IsNullOrEmpty(setItemName1))
            {
                ErrorCatch.ShowErrorMessage(nameof(TableUserDataLock), "No ItemName1 passed", "Invalid function call");
                return false;
            }

            string item1 = StringFunctions.ConvertToDoubleQuotes(setItemName1);
            string item2 = StringFunctions.ConvertToDoubleQuotes(setItemName2);
            string userName = StringFunctions.ConvertToDoubleQuotes(GlobalVariables.GetUserName());
            string driveSerialNumber = StringFunctions.ConvertToDoubleQuotes(GetDriveSerialNumber());

            string dataToStore = string.Format("INSERT INTO UserDataLock (UserName, DriveSerialNumber, DatabaseCode, ItemName1) VALUES ({0},{1},{2},{3})", userName, driveSerialNumber, setDatabaseCode, item1);

            if (setDatabaseCode == MyDatabaseConstants.DatabaseCode_Part)
            {
                dataToStore = string.Format("INSERT INTO UserDataLock (UserName, DriveSerialNumber, DatabaseCode, ItemName1, ItemName2) VALUES ({0},{1},{2},{3},{4})", userName, driveSerialNumber, setDatabaseCode, item1, item2);
            }

            Table table = new Table();

            if (!table.StoreData("UserDataLock", string.Empty, dataToStore))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// When the company policy flag is set, every machine reports the same fixed value, so lock
        /// ownership then depends on the user name alone.
        /// </summary>
        string GetDriveSerialNumber()
        {
            TableCompanyPolicy tableCompanyPolicy = new TableCompanyPolicy();

            if (tableCompanyPolicy.GetValueYesNo("UserAccount", "ForceUniqueForEachUserFlag"))
            {
                return "NotUnique";
            }

            MyOperatingSystem operatingSystem = new MyOperatingSystem();

            return operatingSystem.GetDriveSerialNumber();
        }

        /// <summary>
        /// Builds the WHERE filter shared by every lock lookup. An empty setItemName2 matches on
        /// code and ItemName1 only; otherwise ItemName2 is added, e.g. code 7 with items A and B
        /// gives DatabaseCode = 7 AND ItemName1 = A AND ItemName2 = B, each item passed through
        /// ConvertToDoubleQuotes. Both branches below build the same text.
        /// </summary>
        string BuildQueryWhere(int setDatabaseCode, string setItemName1,
            string setItemName2)
        {
            string item1 = StringFunctions.ConvertToDoubleQuotes(setItemName1);
            string item2 = StringFunctions.ConvertToDoubleQuotes(setItemName2);

            string sql = $"DatabaseCode = {setDatabaseCode} AND ItemName1 = {item1}";

            if (string.IsNullOrEmpty(setItemName2))
            {
                return sql;
            }

            if (setDatabaseCode == MyDatabaseConstants.DatabaseCode_Part)
            {
                sql = $"DatabaseCode = {setDatabaseCode} AND ItemName1 = {item1} AND ItemName2 = {item2}";
            }
            else
            {
                sql = $"DatabaseCode = {setDatabaseCode} AND ItemName1 = {item1} AND ItemName2 = {item2}";
            }

            return sql;
        }

    }
}
