/*
 * Keeps each user's list of recently opened items and their saved part and quote search rows,
 * reading and writing tables in the offline SQL Server database. Each Fill method clears its list,
 * runs one SELECT filtered by user name and database type, and copies each row into that list.
 * AddItem and DeleteItem change the in-memory recent list, renumber and trim it through Reindex,
 * then persist it with SaveRecentSearchList, which deletes the user's stored rows and inserts the
 * current ones again. DeleteAll and RenameItem change stored rows for every user and leave the
 * in-memory list as it is. Each failure sets ErrorMessage and rethrows it as a plain Exception.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalviNor.Tables.User
{
    /// <summary>
    /// One instance holds one user's recent list in memory. AddItem and DeleteItem fetch it from
    /// the database on first use, so FillRecentFileList is optional before them.
    /// </summary>
    public class TableUserRecentFileList
    {
        public const int DataType_Part = 1;
        public const int DataType_Quote = 2;

        // String to connect to database
        readonly string sqlConnectString;

        readonly Table table = new Table();
        /// <summary>
        /// Used only by the constructor to build the connection string.
        /// </summary>
        readonly DatabaseInit databaseInit = new DatabaseInit();

        // Local storage of current data   (Note:  Local storage is 1 based and list is 0 based;  easy way to make it work correctly)
        private struct RecentFileStruct
        {
            public RecentFileStruct(int setIndex, string setPartNumber, string setAlternateKey)
            {
                Index = setIndex;
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
            }

            public int Index { get; set; }
            public string PartNumber { get; set; }
            public string AlternateKey { get; set; }
        }
        /// <summary>
        /// Holds the recent list in display order. After Reindex, position i holds Index i + 1, and
        /// the list never holds more than 20 entries.
        /// </summary>
        private readonly List<RecentFileStruct> myRecentFileList = new();

        /// <summary>
        /// The field is readonly but the list contents are not. Callers read the rows after the
        /// matching Fill method, and each Fill clears the list before it reloads.
        /// </summary>
        public readonly List<SearchResultsPart> mySearchResultsPart = new();
        public readonly List<SearchResultsQuote> mySearchResultsQuote = new();

        /// <summary>
        /// One row from the SEARCHPART table. Estimator is filled from the ASSIGNEDTOUSER column.
        /// </summary>
        public struct SearchResultsPart
        {
            public SearchResultsPart(int setIndex, string setPartNumber, string setAlternateKey, string setPartName, string setCustomerNumber,
                string setCustomerName, string setEstimator, DateTime? setDateCreated, DateTime? setDateChanged)
            {
                Index = setIndex;
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                PartName = setPartName;
                CustomerNumber = setCustomerNumber;
                CustomerName = setCustomerName;
                Estimator = setEstimator;
                DateCreated = setDateCreated;
                DateChanged = setDateChanged;
            }

            public int Index { get; set; }
            public string PartNumber { get; set; }
            public string AlternateKey { get; set; }
            public string PartName { get; set; }
            public string CustomerNumber { get; set; }
            public string CustomerName { get; set; }
            public string Estimator { get; set; }
            public DateTime? DateCreated { get; set; }
            public DateTime? DateChanged { get; set; }
        }

        /// <summary>
        /// One row from the SEARCHQUOTE table.
        /// </summary>
        public struct SearchResultsQuote
        {
            public SearchResultsQuote(int setIndex, string setQuoteNumber, string setCustomerNumber, string setCustomerName, DateTime? setDateDue)
            {
                Index = setIndex;
                QuoteNumber = setQuoteNumber;
                CustomerNumber = setCustomerNumber;
                CustomerName = setCustomerName;
                DateDue = setDateDue;
            }

            public int Index { get; set; }
            public string QuoteNumber { get; set; }
            public string CustomerNumber { get; set; }
            public string CustomerName { get; set; }
            public DateTime? DateDue { get; set; }
        }

        /// <summary>
        /// Set just before each exception thrown here and never cleared on success, so it holds the
        /// most recent failure message.
        /// </summary>
        public string ErrorMessage { get; private set; }


        /// <summary>
        /// Every method here uses the offline database connection string, whatever database type
        /// the caller passes in.
        /// </summary>
        public TableUserRecentFileList()
        {
            // Build the SQL connection string for the current database
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DataStores.DatabaseCodeOffline);        // Always used offline
        }

        /// <summary>
        /// Replaces the in-memory recent list with the stored rows for this user and database type.
        /// The SELECT has no ORDER BY, so the list follows the order in which the database returns
        /// the rows.
        /// </summary>
        public void FillRecentFileList(string setUserName, int setDatabaseType)
        {
            Cursor.Current = Cursors.WaitCursor;    // Change cursor to an hour glass
            // The list is cleared before the blank-name check, so a blank user name leaves the
            // list empty and then throws.
            myRecentFileList.Clear();

            //  Check for data
            if (string.IsNullOrEmpty(setUserName))
            {
                ErrorMessage = "UserName passed in is blank";
                throw new Exception(ErrorMessage);
            }

            // The database type is an int and is formatted straight into the SQL text, while the
            // user name goes in as a parameter.
            string selectSql = string.Format("SELECT [INDEX], [PARTNO], [ALTERNATEKEY] FROM [RECENTFILE] WHERE USERNAME = @UserName AND DATABASEID = {0}", setDatabaseType);

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cm = new SqlCommand(selectSql, conn))
                    {
                        cm.Parameters.AddWithValue("@UserName", setUserName);
                        conn.Open();

                        // The using declaration disposes the reader at the end of the inner block,
                        // before the command and the connection are disposed.
                        using var reader = cm.ExecuteReader();
                        while (reader.Read())
                        {
                            // Convert.ToInt16 throws an OverflowException when a stored index is
                            // outside the Int16 range. The catch below then wraps that exception.
                            int index = Convert.ToInt16(reader["INDEX"]);
                            string partNo = reader["PARTNO"].ToString();
                            string alternateKey = reader["ALTERNATEKEY"].ToString();

                            myRecentFileList.Add(new RecentFileStruct(index, partNo, alternateKey));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception type and stack are lost; callers get a plain Exception
                // whose message is the original text plus this section label.
                ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.FillRecentFileList'";
                throw new Exception(ErrorMessage);
            }

            Cursor.Current = Cursors.Default;    // Back to the default cursor
        }

        /// <summary>
        /// Fills mySearchResultsPart with the user's saved part search rows for this database type.
        /// The list is cleared first, so on failure it stays empty or holds only the rows read
        /// before the error.
        /// </summary>
        /// <summary>
        /// The list filled by FillRecentFileList, most recent first, as part number and alternate key pairs.
        /// </summary>
        public List<KeyValuePair<string, string>> GetRecentFileList() =>
            myRecentFileList.ConvertAll(x => new KeyValuePair<string, string>(x.PartNumber, x.AlternateKey));

        /// <summary>
        /// Loads the user's saved part search rows for the database type into mySearchResultsPart.
        /// </summary>
        public void FillSearchList_Part(string setUserName, int setDatabaseType)
        {
            Cursor.Current = Cursors.WaitCursor;    // Change cursor to an hour glass

            // Cleared first, so after a failure the list holds only the rows read before the
            // error.
            mySearchResultsPart.Clear();

            //  Check for data to perform search
            if (string.IsNullOrEmpty(setUserName))
            {
                ErrorMessage = "UserName passed in is blank";
                throw new Exception(ErrorMessage);
            }

            string selectSql = string.Format("SELECT [INDEX], [PARTNO], [ALTERNATEKEY], [PARTNAME], [CUSTOMERNO], [CUSTOMERNAME], "
              + "[ASSIGNEDTOUSER], [DATECREATED], [DATECHANGED] FROM [SEARCHPART] WHERE DATABASEID = {0} AND USERNAME = @UserName", setDatabaseType);

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cm = new SqlCommand(selectSql, conn))
                    {
                        cm.Parameters.AddWithValue("@UserName", setUserName);
                        conn.Open();

                        using var reader = cm.ExecuteReader();
                        while (reader.Read())
                        {
                            int index = Convert.ToInt16(reader["INDEX"]);
                            string partNo = reader["PARTNO"].ToString();
                            string alternateKey = reader["ALTERNATEKEY"].ToString();
                            string partName = reader["PARTNAME"].ToString();
                            string customerNo = reader["CUSTOMERNO"].ToString();
                            string customerName = reader["CUSTOMERNAME"].ToString();
                            // The ASSIGNEDTOUSER value becomes the Estimator field of the result.
                            string estimator = reader["ASSIGNEDTOUSER"].ToString();
                            object testDateCreated = reader["DATECREATED"];
                            object testDateChanged = reader["DATECHANGED"];

                            // A NULL date becomes today's date, so DateCreated and DateChanged
                            // loaded here are never null.
                            DateTime? dateCreated = DateTime.Today;
                            if (testDateCreated != DBNull.Value)
                            {
                                dateCreated = Convert.ToDateTime(testDateCreated);

                            }

                            DateTime? dateChanged = DateTime.Today;
                            if (testDateChanged != DBNull.Value)
                            {
                                dateChanged = Convert.ToDateTime(testDateChanged);
                            }

                            // Rows are added in the order the reader returns them. The stored
                            // INDEX value is copied as it is and is not renumbered.
                            mySearchResultsPart.Add(new SearchResultsPart(index, partNo, alternateKey, partName, customerNo, customerName,
                                estimator, dateCreated, dateChanged));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.FillSearchList_Part'";
                throw new Exception(ErrorMessage);
            }

            Cursor.Current = Cursors.Default;    // Back to the default cursor
        }

        /// <summary>
        /// Loads the user's saved quote search rows into mySearchResultsQuote, in the same way
        /// FillSearchList_Part loads part rows.
        /// </summary>
        public void FillSearchList_Quote(string setUserName, int setDatabaseType)
        {
            Cursor.Current = Cursors.WaitCursor;    // Change cursor to an hour glass

            mySearchResultsQuote.Clear();

            //  Check for data to perform search
            if (string.IsNullOrEmpty(setUserName))
            {
                ErrorMessage = "UserName passed in is blank";
                throw new Exception(ErrorMessage);
            }

            string selectSql = string.Format("SELECT [INDEX], [QUOTENO], [CUSTOMERNO], [CUSTOMERNAME], "
              + "[DATEDUE]FROM [SEARCHQUOTE] WHERE DATABASEID = {0} AND USERNAME = @UserName", setDatabaseType);

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cm = new SqlCommand(selectSql, conn))
                    {
                        cm.Parameters.AddWithValue("@UserName", setUserName);
                        conn.Open();

                        using var reader = cm.ExecuteReader();
                        while (reader.Read())
                        {
                            int index = Convert.ToInt16(reader["INDEX"]);
                            // This variable holds the quote number, which becomes QuoteNumber in
                            // the result.
                            string partNo = reader["QUOTENO"].ToString();
                            string customerNo = reader["CUSTOMERNO"].ToString();
                            string customerName = reader["CUSTOMERNAME"].ToString();
           
                            object testDateCreated = reader["DATEDUE"];

                            // As with the part dates, a NULL due date becomes today's date.
                            DateTime? dateDue = DateTime.Today;
                            if (testDateCreated != DBNull.Value)
                            {
                                dateDue = Convert.ToDateTime(testDateCreated);
                            }

                            mySearchResultsQuote.Add(new SearchResultsQuote(index, partNo, customerNo, customerName, dateDue));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.FillSearchList_Part'";
                throw new Exception(ErrorMessage);
            }

            Cursor.Current = Cursors.Default;    // Back to the default cursor
        }

        /// <summary>
        /// Rewrites the stored recent list from memory. It first deletes every stored row for this
        /// user and database type, then inserts one row for each entry in myRecentFileList.
        /// </summary>
        public void SaveRecentSearchList(string setUserName, int setDatabaseType)
        {
            // Delete all recent files for this user and database
            try
            {
                // The delete has to finish before the inserts. Otherwise the entries that are
                // still in the list would be stored twice.
                using var conn = new SqlConnection(sqlConnectString);
                using var cm = new SqlCommand(string.Format("DELETE FROM [RECENTFILE] WHERE USERNAME = @UserName AND DATABASEID = {0}", setDatabaseType), conn);
                cm.Parameters.AddWithValue("@UserName", setUserName);
                conn.Open();

                cm.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception)
            {
                // The database error text is dropped here and only this fixed message reaches the
                // caller.
                ErrorMessage = "Unable to Delete all recent files pior to adding these back";
                throw new Exception(ErrorMessage);
            }

            // Add all the resulst back in 
            foreach (RecentFileStruct entry in myRecentFileList)
            {
                // The entry's 1-based Index, set by Reindex, is stored in the INDEX column. The
                // part number and the alternate key go in as parameters.
                string tempSqlCommand = string.Format("INSERT INTO [RECENTFILE] (USERNAME,DATABASEID,[INDEX],PARTNO,ALTERNATEKEY) " +
                                        "VALUES (@UserName,{0},{1},@PartNo, @AlternateKey)", setDatabaseType, entry.Index);

                // Save the data to the database
                try
                {
                    // Each insert opens its own connection and runs outside any transaction.
                    using var conn = new SqlConnection(sqlConnectString);
                    using var cm = new SqlCommand(tempSqlCommand, conn);
                    cm.Parameters.AddWithValue("@UserName", setUserName);
                    cm.Parameters.AddWithValue("@PartNo", entry.PartNumber);
                    cm.Parameters.AddWithValue("@AlternateKey", entry.AlternateKey);
                    conn.Open();

                    int numberRowAffected = cm.ExecuteNonQuery();
                    conn.Close();

                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.FillSearchList_Part'";
                    throw new Exception(ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Moves an item to the top of the recent list, or adds it there, and persists the list.
        /// Example: stored [A,B,C] and B is added; DeleteItem leaves [A,C] (indexes 1,2) and saves;
        /// B is then inserted at 0, giving [B,A,C] with indexes 1,2,3, and the list is saved again.
        /// </summary>
        public void AddItem(string setUserName, int setDatabaseType, string setItemNumber, string setAlternateKey)
        {
            // If this is the first thing being add we need to load the complete recent list
            if (myRecentFileList.Count == 0)
            {
                // An empty list is taken to mean it was never loaded. A user with no stored rows
                // is therefore queried again on every call.
                FillRecentFileList(setUserName, setDatabaseType);
            }

            // Delete the item if it exists as we just want it at the top of the list;  must be unique
            DeleteItem(setUserName, setDatabaseType, setItemNumber, setAlternateKey);

            // Insert at the top of the list
            RecentFileStruct recentPart = default;
            // The placeholder Index of 0 is replaced when Reindex numbers the list.
            recentPart.Index = 0;
            recentPart.PartNumber = setItemNumber;
            recentPart.AlternateKey = setAlternateKey;

            // Inserting at position 0 puts the newest item first. If the list already holds 20
            // entries, Reindex then drops the oldest entry.
            myRecentFileList.Insert(0, recentPart);

            // Reindex list (1 relation)
            Reindex(setUserName, setDatabaseType);

            // Save the file
            SaveRecentSearchList(setUserName, setDatabaseType);
        }

        /// <summary>
        /// Removes every entry that matches both the item number and the alternate key, then
        /// renumbers the list and saves it. When nothing matches, the list is still renumbered and
        /// written back.
        /// </summary>
        public void DeleteItem(string setUserName, int setDatabaseType, string setItemNumber, string setAlternateKey)
        {
            // If this is the first thing being add we need to load the complete recent list
            if (myRecentFileList.Count == 0)
            {
                // DeleteItem loads the list for the same reason AddItem does. When AddItem calls
                // it, the list is already loaded, so it does not query again.
                FillRecentFileList(setUserName, setDatabaseType);
            }

            // Delete the it if it exists
            for (int index = myRecentFileList.Count - 1; index >= 0; index--)
            {
                // The loop runs from the end of the list, so RemoveAt does not shift entries that
                // have not been checked yet. Both keys must match with ordinal, case-sensitive
                // string equality.
                if (myRecentFileList[index].PartNumber == setItemNumber)
                {
                    if (myRecentFileList[index].AlternateKey == setAlternateKey)
                    {
                        myRecentFileList.RemoveAt(index);
                    }
                }
            }

            // Reindex list (1 relation)
            Reindex(setUserName, setDatabaseType);

            // Save the file
            SaveRecentSearchList(setUserName, setDatabaseType);
        }

        /// <summary>
        /// Deletes matching stored rows for every user of this database type, and not only this
        /// instance's user. myRecentFileList is not changed, so a later save from this instance
        /// writes its copy of the entry back.
        /// </summary>
        public void DeleteAll(int setDatabaseType, string setItemNumber, string setAlternateKey)
        {
            string tempSqlCommand = string.Format("DELETE FROM [RECENTFILE] WHERE DATABASEID = {0} AND PARTNO = @PartNo AND ALTERNATEKEY = @AlternateKey", 
                setDatabaseType);

            try
            {
                using var conn = new SqlConnection(sqlConnectString);
                using var cm = new SqlCommand(tempSqlCommand, conn);
                cm.Parameters.AddWithValue("@PartNo", setItemNumber);
                cm.Parameters.AddWithValue("@AlternateKey", setAlternateKey);
                conn.Open();

                cm.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.DeleteAll'";
                throw new Exception(ErrorMessage);
            }
        }

        /// <summary>
        /// Renames matching stored rows for every user of this database type. The in-memory list
        /// keeps the old values until FillRecentFileList runs again.
        /// </summary>
        public void RenameItem(int setDatabaseType, string setItemNumberOld, string setAlternateKeyOld, string setItemNumberNew, string setAlternateKeyNew)
        {
            string tempSqlCommand = string.Format("UPDATE [RECENTFILE] SET PARTNO = @PartNoNew,ALTERNATEKEY = @AlternateKeyNew" + 
                " WHERE DATABASEID = {0} AND PARTNO = @PartNoOld AND ALTERNATEKEY = @AlternateKeyOld", 
                setDatabaseType);

            try
            {
                using var conn = new SqlConnection(sqlConnectString);
                using var cm = new SqlCommand(tempSqlCommand, conn);
                cm.Parameters.AddWithValue("@PartNoNew", setItemNumberNew);
                cm.Parameters.AddWithValue("@AlternateKeyNew", setAlternateKeyNew);
                cm.Parameters.AddWithValue("@PartNoOld", setItemNumberOld);
                cm.Parameters.AddWithValue("@AlternateKeyOld", setAlternateKeyOld);
                conn.Open();

                cm.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + "\r\nCode Section: 'TableUserRecentFileList.RenameItem'";
                throw new Exception(ErrorMessage);
            }
        }

        /// <summary>
        /// Numbers entries 1..n in list order, then trims the list to 20 entries. The parameters
        /// are not read.
        /// </summary>
        private void Reindex(string setUserName, int setDatabaseType)
        {
            for (int i = 0; i < myRecentFileList.Count; i++)
            {
                // List<T> returns a copy of a struct element, so the copy is changed and written
                // back; changing the Index of myRecentFileList[i] directly does not compile.
                var temp = myRecentFileList[i];
                temp.Index = i + 1;
                myRecentFileList[i] = temp;
            }

            // Limit results to 20
            if (myRecentFileList.Count > 20)
            {
                // Trimming after numbering keeps indexes 1..20. Example: with 23 entries, the
                // entries numbered 21, 22 and 23 are removed, and the next save removes them from
                // the database as well.
                myRecentFileList.RemoveRange(20, myRecentFileList.Count - 20);
            }
        }



    }
}
