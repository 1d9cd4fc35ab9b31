/*
 * Loads, caches and edits the operation rows of a product-rule template's feature-rule operation
 * table in SQL Server, and keeps an in-memory list in step with the database. FillArray finds the
 * table name and fills the shared list. FillTree_Operation copies that list into an AdvTree.
 * OperationAdd, Delete, ChangeOperationIndex and SetMoveToPostProcessFlag change rows with a SQL
 * command and then change the list to match. Writes go through SaveData, which takes its values
 * from the instance properties, and ExecuteCommand, which reports any exception and turns it into
 * a false result. A FillArray call must come first, because it sets the table name that every
 * later statement uses.
 */
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace JalviNor.Tables
{
    public class TableTemplateRuleOperation
    {
        /// <summary>
        /// One cached operation row. It is a struct, so an entry read from the list is a copy, and
        /// code that changes a property must store the copy back into the list for the change to
        /// last.
        /// </summary>
        public struct RuleOperationList
        {
            public RuleOperationList(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex,
                                     string setWorkCenterNumber, int setOperationLevel, bool setMoveToPostProcess)
            {
                FeatureType = setFeatureType;
                RuleIndex = setRuleIndex;
                Method = setMethod;
                OperationIndex = setOperationIndex;
                WorkCenterNumber = setWorkCenterNumber;
                OperationLevel = setOperationLevel;
                MoveToPostProcess = setMoveToPostProcess;
            }

            public int FeatureType { get; set; }
            public int RuleIndex { get; set; }
            public int Method { get; set; }
            public int OperationIndex { get; set; }
            public string WorkCenterNumber { get; set; }
            public int OperationLevel { get; set; }
            public bool MoveToPostProcess { get; set; }
        }

        #region Variables

        /// <summary>
        /// Built once in the constructor; each command opens a new connection with it.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Rows for the current template and part type. FillArray clears and refills it, and the
        /// edit methods change it only after their SQL statement succeeds.
        /// </summary>
        private readonly List<RuleOperationList> myRuleOperationList = new List<RuleOperationList>();

        #endregion Variables

        #region Constructor/Destructor

        public TableTemplateRuleOperation()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MyStrings.resString4088);
        }

        #endregion Constructor/Destructor

        #region Properties

        /// <summary>
        /// Returns the list itself, not a copy, so changes a caller makes reach the cache directly.
        /// </summary>
        public List<RuleOperationList> MyRuleOperationList => myRuleOperationList;
        /// <summary>
        /// Set only by FillArray, as the template's table name with the _Feature_Rule_Ope suffix.
        /// SaveData, Delete and ChangeOperationIndex put it into their SQL text, so they need a
        /// FillArray call that found the template.
        /// </summary>
        private string TableName { get; set; }
        /// <summary>
        /// TemplateName and PartType are never set inside this class, yet SaveData and
        /// ChangeOperationIndex read them, so the caller has to set them.
        /// </summary>
        public string TemplateName { get; set; }
        public int PartType { get; set; }
        public int FeatureType { get; set; }
        public int RuleIndex { get; set; }
        public int Method { get; set; }
        public int OperationIndex { get; set; }
        public string WorkCenterNumber { get; set; }
        public int OperationLevel { get; set; }
        public bool MovePostProcess { get; set; }

        #endregion Properties

        #region Public

        /// <summary>
        /// Writes the current property values as one row. With setIsNew true it inserts. Otherwise
        /// it updates the row whose six key columns, TemplateName through OperationIndex, equal the
        /// properties, so an update can only change WorkCenterNumber, Level and Post_Process. The
        /// result is ExecuteCommand's.
        /// </summary>
        public bool SaveData(bool setIsNew)
        {
            // Post_Process is stored as 0 or 1.
            int flag = MovePostProcess ? 1 : 0;
            string command;

            // Insert vs. Update
            if (setIsNew == true)
                command = "insert into [" + TableName + "] " +
                          "([TemplateName], [PartType], [FeatureType], [RuleIndex], [Method], [OperationIndex], [WorkCenterNumber], [Level], [Post_Process]) " +
                          "values (@TemplateName, @PartType, @FeatureType, @RuleIndex, @Method, @OperationIndex, @WorkCenterNumber, @Level, @PostProcess)";
            else
                command = "update [" + TableName + "] " +
                          "set [TemplateName] = @TemplateName, [PartType] = @PartType, [FeatureType] = @FeatureType, [RuleIndex] = @RuleIndex, " +
                          "[Method] = @Method, [OperationIndex] = @OperationIndex, [WorkCenterNumber] = @WorkCenterNumber, [Level] = @Level, [Post_Process] = @PostProcess " +
                          "where ([TemplateName] = @TemplateName) and ([PartType] = @PartType) and ([FeatureType] = @FeatureType) and ([RuleIndex] = @RuleIndex) " +
                          "and ([Method] = @Method) and ([OperationIndex] = @OperationIndex)";
            // Null strings are passed as DBNull.Value, the ADO.NET form of a database null.
            return ExecuteCommand(command,
                                  new SqlParameter("@TemplateName", (object)TemplateName ?? DBNull.Value),
                                  new SqlParameter("@PartType", PartType),
                                  new SqlParameter("@FeatureType", FeatureType),
                                  new SqlParameter("@RuleIndex", RuleIndex),
                                  new SqlParameter("@Method", Method),
                                  new SqlParameter("@OperationIndex", OperationIndex),
                                  new SqlParameter("@WorkCenterNumber", (object)WorkCenterNumber ?? DBNull.Value),
                                  new SqlParameter("@Level", OperationLevel),
                                  new SqlParameter("@PostProcess", flag));
        }

        /// <summary>
        /// Runs one non-query statement on its own connection. The using blocks dispose the
        /// connection and the command even when Open or ExecuteNonQuery throws. Any exception is
        /// shown through ErrorCatch with this class and method name and turns into false, so
        /// callers see only success or failure. The affected-row count isn't checked, so an update
        /// or delete that matches no row still returns true.
        /// </summary>
        private bool ExecuteCommand(string commandText, params SqlParameter[] parameters)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(sqlConnectString))
                    using (SqlCommand myCommand = new SqlCommand(commandText, myConnection))
                    {
                        myCommand.Parameters.AddRange(parameters);
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
            }
            catch (Exception myException)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, myException.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the whole cache for one template and part type, ordered by FeatureType,
        /// RuleIndex, Method and OperationIndex. It returns false when the template isn't found or
        /// on any SQL or conversion error. The list is cleared first, so a failed call leaves it
        /// empty or holding only the rows read before the error.
        /// </summary>
        public bool FillArray(string setTemplateName, int setPartType)
        {
            myRuleOperationList.Clear();

            //Get Table name 
            Table myTable = new Table();
            // A null or empty name means the template wasn't found, and the load stops with the
            // list already empty.
            TableName = myTable.InDatabaseOrLibrary("Tables", "Product Rule", "Product Rule Template", setTemplateName, true);
            if (string.IsNullOrEmpty(TableName)) return false;

            //Build Table name
            TableName = TableName + "_Feature_Rule_Ope";

            //Build Sql command
            string sqlCommand = string.Format("Select * from [{0}] " +
                                              "where ([templatename] = @TemplateName) and ([PartType] = @PartType) " +
                                              "order by [FeatureType], [RuleIndex], [Method], [OperationIndex]",
                                              TableName);

            // Only the table name is formatted into the text; the template name and part type
            // travel as parameters.
            try
            {
                using (SqlConnection myConnection = new SqlConnection(sqlConnectString))
                    using (SqlCommand myCommand = new SqlCommand(sqlCommand, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@TemplateName", (object)setTemplateName ?? DBNull.Value);
                        myCommand.Parameters.AddWithValue("@PartType", setPartType);
                        myConnection.Open();
                        using (SqlDataReader myReader = myCommand.ExecuteReader())
                        {
                            while (myReader.Read())
                            {
                                // Convert.ToInt16 throws for values outside -32768 to 32767, and
                                // for a database null, so such a row ends up in the catch and the
                                // method returns false.
                                int fType = Convert.ToInt16(myReader["FeatureType"]);
                                int rIndex = Convert.ToInt16(myReader["RuleIndex"]);
                                int optIndex = Convert.ToInt16(myReader["OperationIndex"]);
                                int method = Convert.ToInt16(myReader["Method"]);
                                // ToString turns a database null into an empty string, so
                                // WorkCenterNumber is never null in entries loaded here.
                                string wcNumber = myReader["WorkCenterNumber"].ToString();
                                int level = Convert.ToInt16(myReader["Level"]);
                                // Accepts a bit column, or a number where zero gives false and any
                                // other value gives true.
                                bool flag = Convert.ToBoolean(myReader["Post_Process"]);
                                myRuleOperationList.Add(new RuleOperationList(fType, rIndex, method, optIndex, wcNumber,
                                                                              level, flag));
                            }
                        }
                    }
            }
            catch (Exception myException)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, myException.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the cache with one feature's rule only, ordered by OperationIndex. FeatureType
        /// and RuleIndex come from the arguments. Method is fixed at 1 and OperationLevel at 0 in
        /// every entry, whatever the stored row holds, so this list is narrower than the first
        /// overload's.
        /// </summary>
        public bool FillArray(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex)
        {
            myRuleOperationList.Clear();

            //Get Table name 
            Table myTable = new Table();
            TableName = myTable.InDatabaseOrLibrary("Tables", "Product Rule", "Product Rule Template", setTemplateName, true);
            if (string.IsNullOrEmpty(TableName)) return false;

            //Build Table name
            TableName = TableName + "_Feature_Rule_Ope";

            //Build Sql command
            string sqlCommand = string.Format("Select * from [{0}] where ([templatename] = @TemplateName) and " +
                                              "([PartType] = @PartType) and ([FeatureType] = @FeatureType) and ([RuleIndex] = @RuleIndex) order by [OperationIndex]",
                                              TableName);

            try
            {
                using (SqlConnection myConnection = new SqlConnection(sqlConnectString))
                    using (SqlCommand myCommand = new SqlCommand(sqlCommand, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@TemplateName", (object)setTemplateName ?? DBNull.Value);
                        myCommand.Parameters.AddWithValue("@PartType", setPartType);
                        myCommand.Parameters.AddWithValue("@FeatureType", setFeatureType);
                        myCommand.Parameters.AddWithValue("@RuleIndex", setRuleIndex);
                        myConnection.Open();
                        using (SqlDataReader myReader = myCommand.ExecuteReader())
                            while (myReader.Read())
                            {
                                int fType = setFeatureType;
                                int rIndex = setRuleIndex;
                                int optIndex = Convert.ToInt16(myReader["OperationIndex"]);
                                string wcNumber = myReader["WorkCenterNumber"].ToString();
                                bool flag = Convert.ToBoolean(myReader["Post_Process"]);
                                myRuleOperationList.Add(new RuleOperationList(fType, rIndex, 1, optIndex, wcNumber, 0, flag));
                            }
                    }
            }
            catch (Exception myException)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, myException.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds advTree with the Method 1 operations of one feature and rule, in OperationIndex
        /// order starting at 1. The cache is loaded through the first FillArray overload only when
        /// it is empty; otherwise the current list is used.
        /// </summary>
        public bool FillTree_Operation(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex,
                                       AdvTree advTree)
        {
            int method = 1;

            // Fill Array if it doesn't contain any items
            if (myRuleOperationList.Count == 0)
            {
                if (FillArray(setTemplateName, setPartType) == false) return false;
            }

            advTree.Nodes.Clear();
            // optIndex is the next operation number wanted. After each match the scan starts over
            // (index -1 becomes 0 after the increment), so nodes come out in number order whatever
            // the list order. The scan ends when a full pass finds no match, so a gap stops it:
            // entries numbered 1, 2 and 4 give nodes for 1 and 2 only.
            int optIndex = 1;

            for (int index = 0; index < myRuleOperationList.Count; index++)
            {
                RuleOperationList p = myRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        if (p.Method == method && p.OperationIndex == optIndex)
                        {
                            // Each node's name and text are the work center number, and a second
                            // cell shows the operation number.
                            Node myNode = new Node { Name = p.WorkCenterNumber, Text = p.WorkCenterNumber };
                            int cellIndex = myNode.Cells.Add(new Cell(Convert.ToString(p.OperationIndex)));
                            int nodeIndex = advTree.Nodes.Add(myNode);
                            optIndex++;
                            index = -1;
                        }
                    }
                }
            }
            if (advTree.Nodes.Count > 0)
                advTree.SelectedIndex = 0;

            return true;
        }

        /// <summary>
        /// Adds one operation to a feature's rule, in the database and in the cache, and returns
        /// its number, or -1 if the insert fails. The number is one more than the highest Method 1
        /// OperationIndex cached for that feature and rule: with 1, 2 and 5 present it returns 6;
        /// with none it returns 1.
        /// </summary>
        public int OperationAdd(int setFeatureType, int setRuleIndex, string setWorkCenterNumber)
        {
            int currentOptIndex = 0;
            int method = 1;
            foreach (RuleOperationList p in myRuleOperationList)
            {
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        switch (p.Method)
                        {
                            case 1:
                                if (p.Method == method)
                                {
                                    if (p.OperationIndex > currentOptIndex)
                                        currentOptIndex = p.OperationIndex;
                                }
                                break;
                        }
                    }
                }
            }

            // An empty or null work center switches to Method 2 and forces the number to 0 (-1 +
            // 1). Later Method 1 numbering then doesn't count this entry, and the method returns
            // 0.
            if (string.IsNullOrEmpty(setWorkCenterNumber))
            {
                currentOptIndex = -1;
                method = 2;
            }

            // SaveData reads these properties, so they are set before the call. TemplateName and
            // PartType must already hold the caller's values.
            FeatureType = setFeatureType;
            RuleIndex = setRuleIndex;
            Method = method;
            OperationIndex = currentOptIndex + 1;
            WorkCenterNumber = setWorkCenterNumber;
            OperationLevel = 0;
            MovePostProcess = false;

            if (SaveData(true) == false) return -1;

            // The cache is updated only after the insert succeeds.
            myRuleOperationList.Add(new RuleOperationList(FeatureType, RuleIndex, Method, OperationIndex, WorkCenterNumber,
                                                          OperationLevel, MovePostProcess));

            return currentOptIndex + 1;
        }

        /// <summary>
        /// Deletes every row of one feature's rule for the given template and part type. The SQL
        /// has no Method condition, but the cache loses only its Method 1 entries for that feature
        /// and rule.
        /// </summary>
        public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex)
        {
            int method = 1;

            // Delete from SQL server
            string sqlCommand = "delete from [" + TableName + "] " +
                                "where ([TemplateName] = @TemplateName) and ([PartType] = @PartType) " +
                                "and ([FeatureType] = @FeatureType) and ([RuleIndex] = @RuleIndex)";
            // This overload uses setTemplateName and setPartType for the template and part type.
            if (ExecuteCommand(sqlCommand,
                               new SqlParameter("@TemplateName", (object)setTemplateName ?? DBNull.Value),
                               new SqlParameter("@PartType", setPartType),
                               new SqlParameter("@FeatureType", setFeatureType),
                               new SqlParameter("@RuleIndex", setRuleIndex)) == false) return false;

            // Delete from array
            for (int index = myRuleOperationList.Count - 1; index >= 0; index--)
            {
                // The loop runs from the end, so RemoveAt drops an entry without shifting any
                // entry not yet checked.
                RuleOperationList p = myRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        if (p.Method == method)
                        {
                            myRuleOperationList.RemoveAt(index);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes one operation by its number within a feature's rule. The SQL matches any Method,
        /// and the cache removes only Method 1 entries with that number. The other operations keep
        /// their numbers, so deleting 2 from 1, 2, 3 leaves a gap at which FillTree_Operation
        /// stops.
        /// </summary>
        public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex,
                           int setOperationIndex)
        {
            int method = 1;

            // Delete from SQL server
            string sqlCommand = "delete from [" + TableName + "] " +
                                "where ([TemplateName] = @TemplateName) and ([PartType] = @PartType) " +
                                "and ([FeatureType] = @FeatureType) and ([RuleIndex] = @RuleIndex) " +
                                "and ([OperationIndex] = @OperationIndex)";
            if (ExecuteCommand(sqlCommand,
                               new SqlParameter("@TemplateName", (object)setTemplateName ?? DBNull.Value),
                               new SqlParameter("@PartType", setPartType),
                               new SqlParameter("@FeatureType", setFeatureType),
                               new SqlParameter("@RuleIndex", setRuleIndex),
                               new SqlParameter("@OperationIndex", setOperationIndex)) == false) return false;

            // Delete from array
            for (int index = myRuleOperationList.Count - 1; index >= 0; index--)
            {
                RuleOperationList p = myRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        if (p.Method == method)
                        {
                            if (p.OperationIndex == setOperationIndex)
                            {
                                myRuleOperationList.RemoveAt(index);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Renumbers one operation in the table and in the cache. FeatureType, RuleIndex, Method
        /// and OperationIndex are copied into the properties from the arguments, while TemplateName
        /// and PartType keep whatever the caller last set. A failed SQL statement ends the method
        /// at once, and nothing reports the failure to the caller.
        /// </summary>
        public void ChangeOperationIndex(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex,
                                         int setNewOperationIndex)
        {
            FeatureType = setFeatureType;
            RuleIndex = setRuleIndex;
            Method = setMethod;
            OperationIndex = setOperationIndex;

            for (int index = 0; index < myRuleOperationList.Count; index++)
            {
                string sqlCommand = "Update [" + TableName + "] " +
                                    "Set [OperationIndex] = @NewOperationIndex " +
                                    "where ([TemplateName] = @TemplateName) and ([PartType] = @PartType) and ([FeatureType] = @FeatureType) and ([RuleIndex] = @RuleIndex) " +
                                    "and ([Method] = @Method) and ([OperationIndex] = @OperationIndex)";
                if (ExecuteCommand(sqlCommand,
                                   new SqlParameter("@TemplateName", (object)TemplateName ?? DBNull.Value),
                                   new SqlParameter("@PartType", PartType),
                                   new SqlParameter("@FeatureType", FeatureType),
                                   new SqlParameter("@RuleIndex", RuleIndex),
                                   new SqlParameter("@Method", Method),
                                   new SqlParameter("@OperationIndex", OperationIndex),
                                   new SqlParameter("@NewOperationIndex", setNewOperationIndex)) == false) return;

                RuleOperationList p = MyRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        if (p.Method == setMethod)
                        {
                            if (p.OperationIndex == setOperationIndex)
                            {
                                p.OperationIndex = setNewOperationIndex;
                                // p is a copy of the struct, so the changed copy is written back
                                // at the same index.
                                MyRuleOperationList[index] = p;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one cached operation by its four keys. It returns true with that entry's flag,
        /// or false with the flag false when no entry matches. Only the cache is read, never the
        /// database, and the first match wins.
        /// </summary>
        public bool GetMoveToPostProcessFlag(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex,
                                             out bool getFlagState)
        {
            getFlagState = false;
            for (int index = 0; index < myRuleOperationList.Count; index++)
            {
                RuleOperationList p = MyRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if ((p.RuleIndex == setRuleIndex) && (p.Method == setMethod) && (p.OperationIndex == setOperationIndex))
                    {
                        getFlagState = p.MoveToPostProcess;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the post-process flag on each cached entry that matches the four keys and saves
        /// each one through SaveData(false). It returns false as soon as a save fails, and that
        /// entry has already been changed in the cache. It returns true when nothing matches.
        /// </summary>
        public bool SetMoveToPostProcessFlag(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex,
                                             bool setFlagState)
        {
            for (int index = 0; index < myRuleOperationList.Count; index++)
            {
                RuleOperationList p = MyRuleOperationList[index];
                if (p.FeatureType == setFeatureType)
                {
                    if (p.RuleIndex == setRuleIndex)
                    {
                        if (p.Method == setMethod)
                        {
                            if (p.OperationIndex == setOperationIndex)
                            {
                                // The edited copy is stored back because the list holds structs.
                                p.MoveToPostProcess = setFlagState;
                                MyRuleOperationList[index] = p;
                                MovePostProcess = setFlagState;
                                // SaveData(false) takes its key columns from the instance
                                // properties, so they are set from this entry. TemplateName and
                                // PartType must already describe this operation, or the UPDATE
                                // changes a different row or none at all. It also writes the
                                // entry's WorkCenterNumber and OperationLevel back.
                                FeatureType = p.FeatureType;
                                RuleIndex = p.RuleIndex;
                                Method = p.Method;
                                OperationIndex = p.OperationIndex;
                                WorkCenterNumber = p.WorkCenterNumber;
                                OperationLevel = p.OperationLevel;
                                if (SaveData(false) == false) return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion Public
    }
}
