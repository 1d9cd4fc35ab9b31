/*
 * Reads and edits template-map rows (part type, feature type, process code, detail code, detail
 * name, rule index, rule text) and loads them into lists and AdvTree controls. Each reader runs
 * twice, first against the library table and then against the local table, so library entries come
 * before local ones in the list or tree that its public wrapper cleared beforehand. Inserts,
 * updates and deletes name the TemplateMap table in their SQL and run through Table helpers. Reads
 * open their own SqlConnection on the connection string built once in the constructor. The family
 * and alphabetical tree fillers rebuild the shared process list through FillArray, which uses the
 * MethodType, PartType and FeatureType properties, so those must be set before the fillers are
 * called.
 */
namespace JalviNor.Tables
{
	using DevComponents.AdvTree;
	using Microsoft.Data.SqlClient;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics;
	using System.Reflection;

	public class TableTemplateMap
	{
		/// <summary>
		/// Built once by the constructor; each read method opens a fresh connection with it and
		/// disposes it before returning.
		/// </summary>
		private readonly string sqlConnectString;

		private readonly DatabaseInit databaseInit = new DatabaseInit();

		/// <summary>
		/// Filled by both FillRulesArray passes and handed out as the same instance through
		/// MyRulesClass, so a caller holding the reference sees the next refill, including a partly
		/// filled list when a pass fails.
		/// </summary>
		private readonly List<RulesClass> myRulesClass = new List<RulesClass>();

		/// <summary>
		/// Cleared and rebuilt by FillArray on every tree fill; FillTreeFamily, FillTreeFamilySub,
		/// FillTreeAlpha and GetDistinctFamily read only what the latest FillArray left in it.
		/// </summary>
		private readonly List<Process> myProcessArray = new List<Process>();

		public TableTemplateMap()
		{
			sqlConnectString = databaseInit.BuildDatabaseConnectionSql("Tables.TableTemplateMap");
		}

		public List<RulesClass> MyRulesClass
		{
			get
			{
				return myRulesClass;
			}
		}

		/// <summary>
		/// PartType and FeatureType are also read by the family and alphabetical tree fillers;
		/// together with ProcessCode, DetailCode, DetailName, RuleIndex and Rules they make up the
		/// row SaveData writes.
		/// </summary>
		public int PartType { get; set; }

		public int FeatureType { get; set; }

		public int ProcessCode { get; set; }

		public int DetailCode { get; set; }

		public string DetailName { get; set; }

		public int RuleIndex { get; set; }

		public string Rules { get; set; }

		/// <summary>
		/// In FillArray, 1 selects the part-create query and 2 the feature-extraction query; 0
		/// makes FillArray fail, and any other value leaves the process list empty while still
		/// reporting success.
		/// </summary>
		public int MethodType { get; set; }

		/// <summary>
		/// One rule row as read by FillRulesArray; InLibrary is true when the row came from the
		/// library table.
		/// </summary>
		public class RulesClass
		{
			public RulesClass(int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName, int setRuleIndex, string setRule, bool setInLibrary)
			{
				FeatureType = setFeatureType;
				ProcessCode = setProcessCode;
				DetailCode = setDetailCode;
				DetailName = setDetailName;
				RuleIndex = setRuleIndex;
				Rule = setRule;
				InLibrary = setInLibrary;
			}

			public int FeatureType { get; set; }

			public int ProcessCode { get; set; }

			public int DetailCode { get; set; }

			public string DetailName { get; set; }

			public int RuleIndex { get; set; }

			public string Rule { get; set; }

			public bool InLibrary { get; set; }
		}

		/// <summary>
		/// One entry of the process list used by the tree fillers. Both fill methods pass their
		/// description value into ProcessName, so FillTreeFamily groups entries by description, and
		/// both set InLibrary to false.
		/// </summary>
		public class Process
		{
			public Process(int setProcessCode, int setDetailCode, string setProcessName, string setDetailName, string setDescription, bool setInLibrary)
			{
				ProcessCode = setProcessCode;
				DetailCode = setDetailCode;
				ProcessName = setProcessName;
				DetailName = setDetailName;
				Description = setDescription;
				InLibrary = setInLibrary;
			}

			public int ProcessCode { get; set; }

			public int DetailCode { get; set; }

			public string ProcessName { get; set; }

			public string DetailName { get; set; }

			public string Description { get; set; }

			public bool InLibrary { get; set; }
		}

		/// <summary>
		/// A new row inserts all seven columns; otherwise only Rule is updated on the row matched
		/// by the other six values, so PartType, FeatureType, ProcessCode, DetailCode, DetailName
		/// and RuleIndex cannot be changed through this update. The result is whatever StoreData
		/// reports.
		/// </summary>
		public bool SaveData(bool setIsNew)
		{
			var detailForSQL = StringFunctions.ConvertToDoubleQuotes(DetailName);

			var rulesForSql = StringFunctions.ConvertToDoubleQuotes(Rules);
			// Non-ASCII characters are stripped after the quote conversion, so the stored rule can
			// differ from Rules; FillTree_Rule strips the same way on reading, keeping displayed
			// and stored text alike.
			rulesForSql = StringFunctions.RemoveNonAscii(rulesForSql);

			string sqlCommand;
			if (setIsNew)
			{
				sqlCommand = "INSERT INTO TemplateMap (PartType, FeatureType, ProcessCode, DetailCode, DetailName, RuleIndex, Rule) " +
					"VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})";
			}
			else
			{
				sqlCommand = "UPDATE TemplateMap SET Rule = {6} WHERE PartType = {0} AND FeatureType = {1} AND " +
					"ProcessCode = {2} AND DetailCode = {3} AND DetailName = {4} AND RuleIndex = {5}";
			}

			// Placeholders are filled by position: {4} gets the converted detail name and {6} the
			// converted rule text, both substituted exactly as ConvertToDoubleQuotes and
			// RemoveNonAscii return them.
			var sqlDatabaseCommand = string.Format(sqlCommand, PartType,
				FeatureType, ProcessCode, DetailCode, detailForSQL, RuleIndex, rulesForSql);

			const string myTableName = MyTableInformation.TableTemplateMap;

			var myTable = new Table();

			if (!myTable.StoreData(myTableName, string.Empty, sqlDatabaseCommand))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Appends library rules and then local rules; if the library pass fails, the local pass is
		/// not run and the list keeps whatever the library pass read before failing.
		/// </summary>
		public bool FillRulesArray(int setPartType)
		{
			myRulesClass.Clear();

			if (!FillRulesArray(setPartType, true))
			{
				return false;
			}

			if (!FillRulesArray(setPartType, false))
			{
				return false;
			}

			return true;
		}

		private bool FillRulesArray(int setPartType, bool setGetFromLibrary)
		{
			// A part type of zero is rejected before any query, so the public overload returns
			// false with an empty list.
			if (setPartType == 0)
			{
				return false;
			}

			var tableName = MyTableInformation.TableTemplateMap;
			if (setGetFromLibrary)
			{
				tableName = MyTableInformation.TableTemplateMapLibrary;
			}

			var sqlStatement = string.Format(
				"SELECT FeatureType, ProcessCode, DetailCode, DetailName, RuleIndex, Rule " +
				"FROM {0} WHERE PartType = {1} ORDER BY FeatureType, ProcessCode, DetailCode, RuleIndex",
				tableName, setPartType);

			try
			{
				using (var sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (var sqlDatabaseCommand = new SqlCommand(sqlStatement, sqlConnection))
					{
						sqlConnection.Open();

						using (var reader = sqlDatabaseCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								// Convert.ToInt16 throws for values outside -32768 to 32767; that
								// lands in the catch below, which reports the error and returns
								// false, leaving earlier rows in the list.
								int myFeatureType = Convert.ToInt16(reader["FeatureType"]);
								int myProcessCode = Convert.ToInt16(reader["ProcessCode"]);

								int myDetailCode = Convert.ToInt16(reader["DetailCode"]);
								string myDetailName = Convert.ToString(reader["DetailName"]);

								int myRuleIndex = Convert.ToInt16(reader["RuleIndex"]);
								string myRule = Convert.ToString(reader["Rule"]);

								// Hole-creation rows are kept with detail code 0 whatever the
								// table holds, so all their rules share one detail code;
								// FillArray_PartCreate applies the same rule.
								if (myProcessCode == (int)ProcessType.CreateHole)
								{
									myDetailCode = 0;
								}

								myRulesClass.Add(new RulesClass(myFeatureType, myProcessCode, myDetailCode, myDetailName, myRuleIndex, myRule, setGetFromLibrary));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error is shown to the user rather than rethrown, and the caller sees only
				// false.
				ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
				return false;
			}

			return true;
		}// FillRulesArray

		/// <summary>
		/// RuleIndex is not in the filter, so every rule row of the detail is removed at once;
		/// DeleteRule below narrows the match to one rule index.
		/// </summary>
		public bool DeleteDetail(int setPartType, int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName)
		{
			var detailForSql = StringFunctions.ConvertToDoubleQuotes(setDetailName);

			var sqlDatabaseCommand = string.Format("DELETE FROM TemplateMap WHERE " +
				"PartType = {0} AND FeatureType = {1} AND ProcessCode = {2} AND DetailCode = {3} AND " +
				"DetailName = {4}", setPartType, setFeatureType, setProcessCode, setDetailCode, detailForSql);

			const string myTableName = MyTableInformation.TableTemplateMap;

			var myTable = new Table();

			if (!myTable.DeleteFromDatabase(myTableName, sqlDatabaseCommand))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Uses the same six-value match as the update in SaveData, removing the rows that have
		/// exactly this rule index.
		/// </summary>
		public bool DeleteRule(int setPartType, int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName, int setRuleIndex)
		{
			var detailForSql = StringFunctions.ConvertToDoubleQuotes(setDetailName);

			var sqlDatabaseCommand = string.Format("DELETE FROM TemplateMap WHERE PartType = {0} AND FeatureType = {1} AND " +
				"ProcessCode = {2} AND DetailCode = {3} AND DetailName = {4} AND RuleIndex = {5}", setPartType, setFeatureType,
				setProcessCode, setDetailCode, detailForSql, setRuleIndex);

			const string myTableName = MyTableInformation.TableTemplateMap;

			var myTable = new Table();

			if (!myTable.DeleteFromDatabase(myTableName, sqlDatabaseCommand))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Clears once, then adds library details before local ones to the same tree; each pass
		/// reselects node 0, so a library node stays selected whenever the library table returned
		/// any.
		/// </summary>
		public bool FillTree_Model(int setPartType, int setFeatureType, AdvTree advTree)
		{
			advTree.Nodes.Clear();

			if (!FillTree_Model(setPartType, setFeatureType, advTree, true))
			{
				return false;
			}

			if (!FillTree_Model(setPartType, setFeatureType, advTree, false))
			{
				return false;
			}

			return true;
		}

		private bool FillTree_Model(int setPartType, int setFeatureType, AdvTree advTree, bool setGetFromLibrary)
		{
			advTree.ExpandWidth = 0;

			var tableName = MyTableInformation.TableTemplateMap;
			if (setGetFromLibrary)
			{
				tableName = MyTableInformation.TableTemplateMapLibrary;
			}


			// Stored in the third cell of each node as 1 for library rows and 0 for local rows, so
			// a node shows which table it came from.
			int myInLibrary = 0;

			if (setGetFromLibrary)
			{
				myInLibrary = 1;
			}

			// GROUP BY collapses the rule rows of a detail into one row per process code, detail
			// code and detail name, so each detail appears once per table.
			var sqlStatement = string.Format("SELECT ProcessCode, DetailCode, DetailName FROM {0} WHERE PartType = {1} AND FeatureType = {2} " +
				"GROUP BY ProcessCode, DetailCode, DetailName ORDER BY ProcessCode, DetailCode", tableName, setPartType, setFeatureType);

			try
			{
				using (var sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (var sqlDatabaseCommand = new SqlCommand(sqlStatement, sqlConnection))
					{
						sqlConnection.Open();

						using (var reader = sqlDatabaseCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								int myProcessCode = Convert.ToInt16(reader["ProcessCode"]);
								int myDetailNumber = Convert.ToInt16(reader["DetailCode"]);

								string myDetailName = Convert.ToString(reader["DetailName"]);
								// For drill, mill and turn processes the stored name is replaced
								// by the name MyDatabaseConstants returns for the detail number;
								// other processes keep the stored name.
								switch (myProcessCode)
								{
									case (int)ProcessType.Drill:
										myDetailName = MyDatabaseConstants.GetDetailName_Drill(myDetailNumber);
										break;
									case (int)ProcessType.Mill:
										myDetailName = MyDatabaseConstants.GetDetailName_Mill(myDetailNumber);
										break;
									case (int)ProcessType.Turn:
										myDetailName = MyDatabaseConstants.GetDetailName_Turn(myDetailNumber);
										break;
								}

								// A detail whose resulting name is empty, for example when the
								// lookup returns an empty string, gets no node.
								if (!string.IsNullOrEmpty(myDetailName))
								{
									var myNode = new Node
									{
										Name = myDetailName,
										Text = myDetailName
									};

									// Cells hold process code, detail number and the library flag
									// as text, in that order.
									int myCell1 = myNode.Cells.Add(new Cell(Convert.ToString(myProcessCode)));
									int myCell2 = myNode.Cells.Add(new Cell(Convert.ToString(myDetailNumber)));
									int myCell3 = myNode.Cells.Add(new Cell(Convert.ToString(myInLibrary)));

									advTree.Nodes.Add(myNode);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
				return false;
			}

			if (advTree.Nodes.Count > 0)
			{
				advTree.SelectedNode = advTree.Nodes[0];
			}

			return true;
		}

		public bool FillTree_Rule(int setPartType, int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName, AdvTree advTree)
		{
			advTree.Nodes.Clear();

			if (!FillTree_Rule(setPartType, setFeatureType, setProcessCode, setDetailCode, setDetailName, advTree, true))
			{
				return false;
			}

			if (!FillTree_Rule(setPartType, setFeatureType, setProcessCode, setDetailCode, setDetailName, advTree, false))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rows are matched on part type, feature type and detail name only; process code and
		/// detail code affect just the sort order.
		/// </summary>
		private bool FillTree_Rule(int setPartType, int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName,
			AdvTree advTree, bool setGetFromLibrary)
		{
			var tableName = MyTableInformation.TableTemplateMap;
			if (setGetFromLibrary)
			{
				tableName = MyTableInformation.TableTemplateMapLibrary;
			}

			var enterAfter = "<Enter>";

			var sqlStatement = string.Format("SELECT RuleIndex, Rule FROM {0} WHERE PartType = {1} AND FeatureType = {2} AND " +
				"DetailName = @DetailName " +
				"ORDER BY ProcessCode, DetailCode, RuleIndex", tableName, setPartType, setFeatureType);

			advTree.ExpandWidth = 0;

			try
			{
				using (var sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (var sqlDatabaseCommand = new SqlCommand(sqlStatement, sqlConnection))
					{
						// The detail name is sent as a parameter, so null becomes empty text and
						// the name needs no quote conversion here.
						sqlDatabaseCommand.Parameters.AddWithValue("@DetailName", setDetailName ?? string.Empty);

						sqlConnection.Open();

						using (var reader = sqlDatabaseCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								int myRuleIndex = Convert.ToInt16(reader["RuleIndex"]);

								string myRule = Convert.ToString(reader["Rule"]);
								bool dragDropEnabled = true;
								// Rule index 0 is shown as the "<Enter>" placeholder instead of
								// its stored text and cannot be dragged, so drag and drop can
								// never move it.
								if (myRuleIndex == 0)
								{
									myRule = enterAfter;
									dragDropEnabled = false;
								}

								myRule = StringFunctions.RemoveNonAscii(myRule);

								var myNode = new Node
								{
									Name = myRule,
									Text = myRule,
									DragDropEnabled = dragDropEnabled
								};

								// The rule index is kept as text in the first cell.
								int myCell1 = myNode.Cells.Add(new Cell(Convert.ToString(myRuleIndex)));

								int myIndex = advTree.Nodes.Add(myNode);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
				return false;
			}

			if (advTree.Nodes.Count > 0)
			{
				advTree.SelectedNode = advTree.Nodes[0];
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the process list, then adds one top-level node per distinct ProcessName with
		/// its expand button visible; children are not added here but by FillTreeFamilySub for a
		/// given parent. If FillArray fails, the tree stays empty.
		/// </summary>
		public void FillTreeFamily(AdvTree advTree, int displayType, string setWorkCenterNumber, string setSearch)
		{
			advTree.ClearAndDisposeAllNodes();

			if (!FillArray(setWorkCenterNumber, setSearch, MethodType, PartType, FeatureType))
			{
				return;
			}

			var distinctFamilyArray = GetDistinctFamily();

			bool createHoleFound = false;

			foreach (var loopValue in distinctFamilyArray)
			{
				bool useThisFamily = true;

				var myProcessName = loopValue.ToString();

				// The first empty family name is shown as Constants.MyStringEmpty and any later
				// empty entry is dropped; FillTreeFamilySub maps that text back to empty to find
				// its members.
				if (string.IsNullOrEmpty(myProcessName))
				{
					if (!createHoleFound)
					{
						myProcessName = Constants.MyStringEmpty;
						createHoleFound = true;
					}
					else
					{
						useThisFamily = false;
					}
				}

				if (useThisFamily)
				{
					var newNode = new Node
					{
						Name = string.Empty,
						Text = myProcessName,
						ExpandVisibility = eNodeExpandVisibility.Visible
					};

					advTree.Nodes.Add(newNode);
				}
			}
		}

		/// <summary>
		/// Runs FillArray again instead of reusing the list, then adds under parentNode each entry
		/// whose ProcessName equals the parent's text ignoring case, so a parent "drill" takes
		/// entries named "Drill". Existing children are not cleared first, so a second call for the
		/// same parent adds the nodes again.
		/// </summary>
		public void FillTreeFamilySub(AdvTree advTree, int displayType, string setWorkCenterNumber, string setSearch, Node parentNode)
		{
			var myName = parentNode.Text;

			if (string.Compare(myName, Constants.MyStringEmpty, StringComparison.OrdinalIgnoreCase) == 0)
			{
				myName = string.Empty;
			}

			if (!FillArray(setWorkCenterNumber, setSearch, MethodType, PartType, FeatureType))
			{
				return;
			}

			foreach (Process myTemp in myProcessArray)
			{
				if (string.Compare(myName, myTemp.ProcessName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					string myDetailName = myTemp.DetailName;

					var myNode = new Node();
					{
						myNode.Name = myDetailName;
						myNode.Text = myDetailName;

						// Cells hold description, process code and detail code, in the same order
						// as FillTreeAlpha uses.
						int myCell1 = myNode.Cells.Add(new Cell(myTemp.Description));
						int myCell2 = myNode.Cells.Add(new Cell(Convert.ToString(myTemp.ProcessCode)));
						int myCell3 = myNode.Cells.Add(new Cell(Convert.ToString(myTemp.DetailCode)));

						int myIndex = parentNode.Nodes.Add(myNode);
					}
				}
			}
		}

		/// <summary>
		/// Adds every entry as a flat list in list order: library pass first, then local, each
		/// sorted by process code and detail code.
		/// </summary>
		public void FillTreeAlpha(AdvTree advTree, string setWorkCenterNumber, string setSearch)
		{
			advTree.Nodes.Clear();

			if (!FillArray(setWorkCenterNumber, setSearch, MethodType, PartType, FeatureType))
			{
				return;
			}

			advTree.ExpandWidth = 3;

			foreach (var myTemp in myProcessArray)
			{
				var myDetailName = myTemp.DetailName;

				var myNode = new Node();
				{
					myNode.Name = myDetailName;
					myNode.Text = myDetailName;

					int myCell1 = myNode.Cells.Add(new Cell(myTemp.Description));
					int myCell2 = myNode.Cells.Add(new Cell(Convert.ToString(myTemp.ProcessCode)));
					int myCell3 = myNode.Cells.Add(new Cell(Convert.ToString(myTemp.DetailCode)));

					int myIndex = advTree.Nodes.Add(myNode);
				}
			}
		}

		/// <summary>
		/// Changes only the row matching all six values to setNewIndex in TemplateMap; other rules
		/// keep their indexes, and nothing is returned.
		/// </summary>
		public void ChangeRuleIndex(int setPartType, int setFeatureType, int setProcessCode, int setDetailCode, string setDetailName, int setRuleIndex, int setNewIndex)
		{
			var detailForSql = StringFunctions.ConvertToDoubleQuotes(setDetailName);
			var myCommand = string.Format("UPDATE TemplateMap SET RuleIndex = {6} WHERE PartType = {0} AND FeatureType = {1} " +
				"AND ProcessCode = {2} AND DetailCode = {3} AND DetailName = {4} AND RuleIndex = {5}", setPartType, setFeatureType,
				setProcessCode, setDetailCode, detailForSql, setRuleIndex, setNewIndex);
			var myTable = new Table();
			var myResult = myTable.StoreData(MyTableInformation.TableTemplateMap, string.Empty, myCommand);
		}

		private bool FillArray(string setWorkCenterNumber, string setSearch, int setMethodType, int setPartType, int setFeatureType)
		{
			myProcessArray.Clear();

			var tableName = new Table();
			// Looks up the work-center table name for setWorkCenterNumber; an empty result ends
			// the fill with an empty list and false.
			var myTableName = tableName.InDatabaseOrLibrary(Constants.MyWorkcenterTableName_Machine, Constants.MyCriteriaWorkCenterNumberField, Constants.MyLookupTableCriteriaString, setWorkCenterNumber, true);

			if (string.IsNullOrEmpty(myTableName))
			{
				return false;
			}

			// The suffix gives the work-center process table that FillArray_PartCreate joins.
			myTableName = myTableName + Constants.MyWorkcenterProcessSuffix;

			// Checked after the lookup, so a zero method, part or feature type still runs that
			// lookup and then returns false with an empty list.
			if (setMethodType == 0 || setPartType == 0 || setFeatureType == 0)
			{
				return false;
			}

			if (setMethodType == 1)
			{
				if (!FillArray_PartCreate(setWorkCenterNumber, setSearch, setPartType, setFeatureType, myTableName, true))
				{
					return false;
				}

				if (!FillArray_PartCreate(setWorkCenterNumber, setSearch, setPartType, setFeatureType, myTableName, false))
				{
					return false;
				}
			}
			else if (setMethodType == 2)
			{
				// Method type 2 ignores the work-center process table and reads names from the
				// template table alone.
				if (!FillArray_FeatureExtraction(setSearch, setPartType, setFeatureType, true))
				{
					return false;
				}

				if (!FillArray_FeatureExtraction(setSearch, setPartType, setFeatureType, false))
				{
					return false;
				}
			}

			return true;
		}

		private bool FillArray_PartCreate(string setWorkCenterNumber, string setSearch, int setPartType, int setFeatureType,
			string setWorkCenterProcessTableName, bool setGetFromLibrary)
		{
			var tableName = MyTableInformation.TableTemplateMap;
			if (setGetFromLibrary)
			{
				tableName = MyTableInformation.TableTemplateMapLibrary;
			}

			// The join supplies Description from the work-center process table, and the
			// MachineNumber condition keeps only template rows that have a process row for this
			// work center; DISTINCT removes duplicate process, detail and description
			// combinations.
			var sqlStatement = string.Format(
				"SELECT DISTINCT tm.ProcessCode, tm.DetailCode, tm.DetailName, wp.Description " +
				"FROM {0} AS tm " +
				"LEFT JOIN {1} AS wp ON tm.ProcessCode = wp.ProcessCode AND tm.DetailCode = wp.DetailCode " +
				"WHERE tm.PartType = {2} AND tm.FeatureType = {3} AND wp.MachineNumber = @MachineNumber " +
				"ORDER BY ProcessCode, DetailCode",
				tableName, setWorkCenterProcessTableName, setPartType, setFeatureType);

			try
			{
				using (var sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (var sqlDatabaseCommand = new SqlCommand(sqlStatement, sqlConnection))
					{
						sqlDatabaseCommand.Parameters.AddWithValue("@MachineNumber", setWorkCenterNumber ?? string.Empty);

						sqlConnection.Open();

						using (var reader = sqlDatabaseCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								int myProcessCode = Convert.ToInt16(reader["ProcessCode"]);

								int myDetailCode = Convert.ToInt16(reader["DetailCode"]);
								string myDescription = Convert.ToString(reader["Description"]);
								string myDetailName = Convert.ToString(reader["DetailName"]);

								if (myProcessCode == (int)ProcessType.CreateHole)
								{
									myDetailCode = 0;
								}

								// Rows other than feature or hole creation lose their description
								// and detail name here, before the filter below checks the detail
								// name.
								if (myProcessCode != (int)ProcessType.CreateFeature && myProcessCode != (int)ProcessType.CreateHole)
								{
									myDescription = string.Empty;
									myDetailName = string.Empty;
								}

								// Only hole-creation, drill, mill and turn rows are considered;
								// each needs a non-empty detail name and, with a search term, must
								// contain it ignoring case, so "slo" keeps "Slot" and drops
								// "Pocket".
								if (myProcessCode == (int)ProcessType.CreateHole || myProcessCode == (int)ProcessType.Drill ||
									myProcessCode == (int)ProcessType.Mill || myProcessCode == (int)ProcessType.Turn)
								{
									bool useThis = true;

									if (!string.IsNullOrEmpty(setSearch))
									{
										useThis = myDetailName.IndexOf(setSearch, StringComparison.OrdinalIgnoreCase) >= 0;
									}

									if (string.IsNullOrEmpty(myDetailName))
									{
										useThis = false;
									}

									if (useThis)
									{
										// The description becomes ProcessName (the family) and the
										// entry's Description cell is left empty.
										myProcessArray.Add(new Process(myProcessCode, myDetailCode, myDescription, myDetailName, string.Empty, false));
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
				return false;
			}

			return true;
		}

		private bool FillArray_FeatureExtraction(string setSearch, int setPartType, int setFeatureType,
			bool setGetFromLibrary)
		{
			var tableName = MyTableInformation.TableTemplateMap;
			if (setGetFromLibrary)
			{
				tableName = MyTableInformation.TableTemplateMapLibrary;
			}

			var sqlStatement = string.Format(
				"SELECT ProcessCode, DetailCode, ProcessName, DetailName, Description, ManualDetailName, ManualProcess FROM {2} WHERE PartType = {0} AND FeatureType = {1} " +
				"ORDER BY ProcessCode, DetailCode", setPartType, setFeatureType, tableName);

			try
			{
				using (var sqlConnection = new SqlConnection(sqlConnectString))
				{
					using (var sqlDatabaseCommand = new SqlCommand(sqlStatement, sqlConnection))
					{
						sqlConnection.Open();

						using (var reader = sqlDatabaseCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								int myProcessCode = Convert.ToInt16(reader["ProcessCode"]);
								int myDetailCode = Convert.ToInt16(reader["DetailCode"]);

								string myProcessName = Convert.ToString(reader["ProcessName"]);
								string myDetailName = Convert.ToString(reader["DetailName"]);
								string myDescription = Convert.ToString(reader["Description"]);
								string myManualDetailName = Convert.ToString(reader["ManualDetailName"]);
								string myManualProcess = Convert.ToString(reader["ManualProcess"]);

								// A blank detail name or description falls back to the manual
								// columns from the same row.
								if (string.IsNullOrEmpty(myDetailName))
								{
									myDetailName = myManualDetailName;
								}

								if (string.IsNullOrEmpty(myDescription))
								{
									myDescription = myManualProcess;
								}

								if (myProcessCode == (int)ProcessType.CreateHole || myProcessCode == (int)ProcessType.Drill ||
									myProcessCode == (int)ProcessType.Mill || myProcessCode == (int)ProcessType.Turn)
								{
									bool useThis = true;

									if (!string.IsNullOrEmpty(setSearch))
									{
										// Here the search tests the ProcessName column, which
										// becomes the entry's DetailName and so the node text,
										// just as the part-create search tests what becomes node
										// text.
										useThis = myProcessName.IndexOf(setSearch, StringComparison.OrdinalIgnoreCase) >= 0;
									}

									if (string.IsNullOrEmpty(myProcessName))
									{
										useThis = false;
									}

									if (useThis)
									{
										// Argument order maps description to ProcessName, the
										// ProcessName column to DetailName and the detail name to
										// Description.
										myProcessArray.Add(new Process(myProcessCode, myDetailCode, myDescription, myProcessName, myDetailName, false));
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Keeps each ProcessName once, in order of first appearance; ArrayList.Contains compares
		/// strings with Equals, so "Drill" and "drill" stay separate, and ["Hole", "Slot", "Hole"]
		/// gives ["Hole", "Slot"].
		/// </summary>
		private ArrayList GetDistinctFamily()
		{
			var distinctFamilyArray = new ArrayList();

			foreach (var loopValue in myProcessArray)
			{
				if (!distinctFamilyArray.Contains(loopValue.ProcessName))
				{
					int myIndex = distinctFamilyArray.Add(loopValue.ProcessName);
				}
			}

			return distinctFamilyArray;
		}
	}	// Class
}
