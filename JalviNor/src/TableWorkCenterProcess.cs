/*
 * Reads a work center's process rows from SQL Server into an in-memory list and shows them in
 * DevComponents AdvTree controls, either grouped by process family or as a flat list. It also
 * counts matching rows. Every tree builder first calls FillArray, which empties and refills the
 * shared myProcessArray, and then reads from that list. TableName is looked up on first use and
 * kept for all later calls on the same instance, including the count methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;
using DevComponents.AdvTree;

namespace JalviNor
{
	public class TableWorkCenterProcess
	{
		private readonly DatabaseInit databaseInit = new DatabaseInit();
		private readonly string sqlConnectString = string.Empty;
		/// <summary>
		/// Holds the rows from the latest FillArray call. It is emptied at the start of every fill,
		/// so the tree builders see only the work center they asked for.
		/// </summary>
		private readonly List<Process> myProcessArray = new List<Process>();

		public TableWorkCenterProcess()
		{
			sqlConnectString = databaseInit.BuildDatabaseConnectionSql("Database");
		}

		/// <summary>
		/// Used as-is in the FROM clause. When empty, it is looked up from tblWorkCenter and
		/// wrapped as dbo.[name].
		/// </summary>
		public string TableName { get; set; }

		public void FillTreeFamily(AdvTree advTree, int displayType, string workCenterNumber, string search)
		{
			// Clearing happens before loading, so the tree is left empty if FillArray fails.
			advTree.ClearAndDisposeAllNodes();

            if (!FillArray(workCenterNumber, string.Empty, search))
			{
				return;
			}

			ArrayList myArray = GetDistinctFamily();
			bool addNoFamily = false;

			// GetDistinctFamily keeps null and "" as two separate entries. Both count as empty
			// here, so only the first becomes the single "No Family" node and the second is
			// skipped.
			foreach (object s in myArray)
			{
				bool addNode = true;
				string name = s.ToString();

				if (string.IsNullOrEmpty(name))
				{
					if (!addNoFamily)
					{
						name = "No Family";
						addNoFamily = true;
					}
					else
					{
						addNode = false;
					}
				}

				if (addNode)
				{
					// The expand button shows even though the node has no children yet.
					// FillTreeFamilySub adds the children for a given family node.
					Node newNode = new Node
					{
						Name = string.Empty,
						Text = name,
						ExpandVisibility = eNodeExpandVisibility.Visible,
					};

					int returnCode = advTree.Nodes.Add(newNode);
				}

			}

		}

		public void FillTreeFamilySub(AdvTree advTree, int displayType, string workCenterNumber, string search, Node parentNode)
		{
			string parentName = parentNode.Text;

			// Turns the "No Family" label back into the empty name, so it matches rows that have
			// no process name.
			if (string.Compare(parentName, "No Family", StringComparison.OrdinalIgnoreCase) == 0)
			{
				parentName = string.Empty;
			}


			// FillArray does not filter by family, so the loop below picks out this family's rows
			// with a case-insensitive match.
			if (!FillArray(workCenterNumber, parentName, search))
            {
				return;
            }

			foreach (Process process in myProcessArray)
            {
				if (string.Compare(parentName, process.ProcessName, StringComparison.OrdinalIgnoreCase) == 0)
                {
					string name = process.DetailName;
					string description = process.Description;

					Node newNode = new Node();
					{
						newNode.Name = name;
						newNode.Text = name;

						// FillArray always stores an empty Description, so this second column
						// stays blank.
						int retun01 = newNode.Cells.Add(new Cell(description));

						int returnCode = parentNode.Nodes.Add(newNode);
                    }
                }
           }
		}

		public void FillTreeAlpha(AdvTree advTree, string workCenterNumber, string setSearch)
		{
			//this looks better when not expanded
			advTree.ExpandWidth = 3;
			advTree.Nodes.Clear();
            if (!FillArray(workCenterNumber, string.Empty, setSearch))
            {
				return;
            }

			// Nodes are added in the list's order; the visible order comes from the ascending sort
			// set on the first column below.
			var sortedProcesses = myProcessArray.OrderBy(s => s.DetailName);

			//list the processes and details
			foreach (Process process in myProcessArray)
			{
				string name = process.DetailName;
				string description = process.Description;

				Node newNode = new Node();
				{
					newNode.Name = name;
					newNode.Text = name;

					int retun01 = newNode.Cells.Add(new Cell(description));

					int returnCode = advTree.Nodes.Add(newNode);
				}
			}
			advTree.Columns[0].SortDirection = eSortDirection.Ascending;
		}

		/// <summary>
		/// Returns 0 if no work center number is given or its table cannot be found. For example,
		/// process 103 and detail 5 give the filter "(WorkCenterNumber = X) AND (ProcessCode = 103)
		/// AND (DetailCode = 5)", where X is the converted work center number.
		/// </summary>
		public int GetSqlCount(string setWorkCenterNumber, int setProcessCode, int setDetailCode)
		{
			if (string.IsNullOrEmpty(setWorkCenterNumber))
			{
				return 0;
			}

			Table table = new Table();

			if (string.IsNullOrEmpty(TableName))
			{
				TableName = table.InDatabaseOrLibrary("Database", "dbo", "tblWorkCenter", setWorkCenterNumber, true);

				if (string.IsNullOrEmpty(TableName))
				{
					return 0;
				}

				TableName = string.Format("dbo.[{0}]", TableName);
			}

			string searchWorkCenterNumber = StringFunctions.ConvertToDoubleQuotes(setWorkCenterNumber);

			string sqlSearch = string.Format(@"(WorkCenterNumber = {0}) AND (ProcessCode = {1}) AND (DetailCode = {2})",
												searchWorkCenterNumber, setProcessCode, setDetailCode);

			return table.GetSqlCount(TableName, sqlSearch);
		}

		/// <summary>
		/// Same as the overload above, but matches on DetailName. An empty detail name also returns
		/// 0.
		/// </summary>
		public int GetSqlCount(string setWorkCenterNumber, int setProcessCode, string setDetailName)
		{
			if ((string.IsNullOrEmpty(setWorkCenterNumber)) || (string.IsNullOrEmpty(setDetailName)))
			{
				return 0;
			}

			Table table = new Table();

			if (string.IsNullOrEmpty(TableName))
			{
				TableName = table.InDatabaseOrLibrary("Database", "dbo", "tblWorkCenter", setWorkCenterNumber, true);

				if (string.IsNullOrEmpty(TableName))
				{
					return 0;
				}

				TableName = string.Format("dbo.[{0}]", TableName);
			}

			string searchWorkCenterNumber = StringFunctions.ConvertToDoubleQuotes(setWorkCenterNumber);
			string searchDetailName = StringFunctions.ConvertToDoubleQuotes(setDetailName);

			string sqlSearch = string.Format(@"(WorkCenterNumber = {0}) AND (ProcessCode = {1}) AND (DetailName = {2})",
												searchWorkCenterNumber, setProcessCode, searchDetailName);

			return table.GetSqlCount(TableName, sqlSearch);
		}

		/// <summary>
		/// Returns false if the table cannot be found, or if anything in the query or reading
		/// throws. In that case the error is shown and the list may be only partly filled.
		/// </summary>
		private bool FillArray(string setWorkCenterNumber, string setProcessName, string setSearch, int setTemplateMethod = 1)
		{
			Table table = new Table();

			if (string.IsNullOrEmpty(TableName))
			{
				TableName = table.InDatabaseOrLibrary("Database", "dbo", "tblWorkCenter", setWorkCenterNumber, true);

				if (string.IsNullOrEmpty(TableName))
				{
					return false;
				}

				TableName = string.Format("dbo.[{0}]", TableName);
			}

			myProcessArray.Clear();

			string searchWorkCenterNumber = StringFunctions.ConvertToDoubleQuotes(setWorkCenterNumber);
			string sqlString = string.Format("SELECT * FROM {0} WHERE (WorkCenterNumber = {1})", TableName, searchWorkCenterNumber);

			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConnection))
					{
						sqlConnection.Open();
						using (SqlDataReader reader = sqlCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								// Convert.ToInt16 throws on a null column or on a value outside
								// the short range. The catch below turns that into a failed fill.
								int processCode = Convert.ToInt16(reader["ProcessCode"]);
								int detailCode = Convert.ToInt16(reader["DetailCode"]);
								string processName = Convert.ToString(reader["ProcessName"]);
								string detailName = Convert.ToString(reader["DetailName"]);

								// Codes 208 and 209 keep the names stored in the database. With
								// template method 1, other codes take their process name from
								// MyDatabaseConstants, and only drill (103) and mill (104) also
								// get a looked-up detail name. Any other template method blanks
								// both names, so the empty-detail check drops those rows.
								if ((processCode != 208) & (processCode != 209))
								{
									//Templates before
									//      "QC", "SPIN", "MILL", "DRILL", "PRESS", "PACK"   
									//That was just storage process does not work for detailine
									if (setTemplateMethod == 1)
                                    {
										processName = MyDatabaseConstants.ProcessName(processCode);

										if (processCode == 103)
										{		
											detailName = MyDatabaseConstants.GetDetailName_Drill(detailCode);
										}
										else if (processCode == 104)
										{
											detailName = MyDatabaseConstants.GetDetailName_Mill(detailCode);
										}
									}

									if (setTemplateMethod != 1)
									{
										processName = string.Empty;
										detailName = string.Empty;
									}
								}

								// Only codes 209, 103, 104 and 105 are kept, so 208 rows are never
								// listed. A 105 row keeps its stored detail name next to the
								// looked-up process name.
								if ((processCode == 209) || (processCode == 103) || (processCode == 104) || (processCode == 105))
                                {
									bool add = true;

									if (!string.IsNullOrEmpty(setSearch))
									{
										// Search is a case-insensitive substring test, so "abc"
										// matches "xABCy".
										int index = detailName.IndexOf(setSearch, StringComparison.OrdinalIgnoreCase);
										add = index >= 0;
									}

									//empty detail is not allowed
									if (string.IsNullOrEmpty(detailName))
                                    {
										add = false;
                                    }
									
									if (add)
                                    {
										myProcessArray.Add(new Process(processCode, detailCode, processName, detailName, string.Empty));
									}
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorCatch.ShowErrorMessage("Fill work center process array", string.Empty, exception.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Keeps family names in first-seen order. Contains compares strings exactly, so names that
		/// differ only in case become separate entries.
		/// </summary>
		private ArrayList GetDistinctFamily()
		{
			ArrayList myArray = new ArrayList();

			foreach (Process process in myProcessArray)
				if (!myArray.Contains(process.ProcessName))
					myArray.Add(process.ProcessName);

			return myArray;

		}

		/// <summary>
		/// A value type, so copies taken from the list are independent of the list's own entries.
		/// </summary>
		public struct Process
		{
			public Process(int setProcessCode, int setDetailCode, string setProcessName, string setDetailName, string setDescription)
				: this()
			{
				ProcessCode = setProcessCode;
				DetailCode = setDetailCode;
				ProcessName = setProcessName;
				DetailName = setDetailName;
				Description = setDescription;
			}

			public int ProcessCode { get; set; }
			public int DetailCode { get; set; }
			public string ProcessName { get; set; }
			public string DetailName { get; set; }
			public string Description { get; set; }
		}
	}
}
