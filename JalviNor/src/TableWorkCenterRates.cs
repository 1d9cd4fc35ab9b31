/*
 CREATE TABLE [tblWorkCenterRates](
	[ItemNumber] [nvarchar](100) NOT NULL,
	[Plant] [nvarchar](20) NOT NULL,
	[ShopRate1] float NOT NULL,
	[ShopRate2] float NOT NULL,
	[ShopRate3] float NOT NULL,
	[ShopRate4] float NOT NULL,
	[ShopRate5] float NOT NULL,
	[OverrideDefault] bit NOT NULL,

	[SetupBase] float NOT NULL,
	[SetupTool] float NOT NULL,
	[Allowance] float NOT NULL,
	[NumberOperators] float NOT NULL
 );
*/
using System;
using System.Data.Common;
using System.Globalization;
using Microsoft.Data.SqlClient;
using DevComponents.AdvTree;

namespace JalviNor
{
	public class TableWorkCenterRates
	{

		private readonly string sqlConnectString;
		private readonly DatabaseInit databaseInit = new DatabaseInit();

		public TableWorkCenterRates(string subkey = "Database")
        {
			sqlConnectString = databaseInit.BuildDatabaseConnectionSql(subkey);
			if (string.IsNullOrEmpty(sqlConnectString))
            {
				sqlConnectString = databaseInit.BuildDatabaseConnectionSql("Database");

			}
		}

		public string ItemNumber { get; set; }
		public string Plant { get; set; }
		public double ShopRate1 { get; set; }
		public double ShopRate2 { get; set; }
		public double ShopRate3 { get; set; }
		public double ShopRate4 { get; set; }
		public double ShopRate5 { get; set; }
		public bool OverrideDefault { get; set; }

		public double SetupBase  { get; set; }
		public double SetupTool  { get; set; }
		public double Allowance  { get; set; }
		public double NumberOperators  { get; set; }

		public string TableName { get; set; }

		public bool GetData(string setItemNumber, string setPlant)
		{
			//ready data for sql
			string searchItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
			string searchPlant = StringFunctions.ConvertToDoubleQuotes(setPlant);

			Table tempTable = new Table();
			TableName = "tblWorkCenterRates";

			string sqlSearch = @"(ItemNumber = " + searchItemNumber + ") AND (Plant = " + searchPlant + ")";

			//See if it is in the table - not empty yet.
			if (tempTable.GetSqlCount(TableName, sqlSearch) == 0)
			{
				return false;
			}

			string sqlString = @"SELECT * FROM " + TableName + @" WHERE " + sqlSearch;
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
								ShopRate1 = Convert.ToDouble(reader["ShopRate1"]);
								ShopRate2 = Convert.ToDouble(reader["ShopRate2"]);
								ShopRate3 = Convert.ToDouble(reader["ShopRate3"]);
								ShopRate4 = Convert.ToDouble(reader["ShopRate4"]);
								ShopRate5 = Convert.ToDouble(reader["ShopRate5"]);
								OverrideDefault = Convert.ToBoolean(reader["OverrideDefault"]);

								SetupBase = Convert.ToDouble(reader["SetupBase"]);
								SetupTool = Convert.ToDouble(reader["SetupTool"]);
								Allowance = Convert.ToDouble(reader["Allowance"]);
								NumberOperators = Convert.ToDouble(reader["NumberOperators"]);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorCatch.ShowErrorMessage("Get shop rates table data", string.Empty, exception.Message);
				return false;
			}
			return true;
		}

		public bool SaveData()
		{
			//ready data for sql
			string searchItemNumber = StringFunctions.ConvertToDoubleQuotes(ItemNumber);
			string searchPlant = StringFunctions.ConvertToDoubleQuotes(Plant);

			int override01 = OverrideDefault ? 1 : 0;

			string sqlValues = string.Format(CultureInfo.InvariantCulture,
@"({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11} )",
searchItemNumber, searchPlant, ShopRate1, ShopRate2, ShopRate3, ShopRate4, ShopRate5, override01,
SetupBase, SetupTool, Allowance, NumberOperators);

			//Save record to table
			Table table = new Table();
			if (!table.StoreData("tblWorkCenterRates", string.Empty, "INSERT INTO tblWorkCenterRates (ItemNumber, Plant, ShopRate1, ShopRate2, ShopRate3, ShopRate4, ShopRate5, OverrideDefault, SetupBase, SetupTool, Allowance, NumberOperators) VALUES " + sqlValues))
				return false;

			return true;
		}

		public bool FillTreeSingle(AdvTree tree , string search)
        {
			tree.Nodes.Clear();
			Table table = new Table();

			string sqlSearch = string.Empty;
			string sqlOrder = string.Empty;

			if (!string.IsNullOrEmpty(search))
            {
				string searchText = search.Replace("'", "''");
				sqlSearch = @"(ItemNumber LIKE '%" + searchText + @"%')";
				sqlOrder = @" WHERE (ItemNumber LIKE '%" + searchText + @"%')";

			}

			//See if any in table - not empty yet.
			if (table.GetSqlCount("tblWorkCenterRates", sqlSearch) == 0)
			{
				return true;
			}

			string sqlString = @"SELECT DISTINCT * FROM tblWorkCenterRates" + sqlOrder + " ORDER BY ItemNumber";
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
								//The data column order - even if specified - can change in sql server manager if there are previous records in the table
								//So it is safer if it is read by name below.
								string itemNumber = reader["ItemNumber"].ToString();

								Node newNode = new Node()
                                {
									Text = itemNumber
								};

								int returnCode = tree.Nodes.Add(newNode);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ErrorCatch.ShowErrorMessage("Fill work center shop rates tree", string.Empty, exception.Message);
			}
			return true;
		}


		public double GetShopRate2(string setItemNumber, string setPlant)
        {
			//ready data for sql
			string searchItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
			string searchPlant = StringFunctions.ConvertToDoubleQuotes(setPlant);

			double result = 0.0;

			Table table = new Table();
			TableName = "tblWorkCenterRates";

			string sqlString = @"SELECT ShopRate2 FROM " + TableName + @"  WHERE (ItemNumber = " + searchItemNumber + ") AND (Plant = " + searchPlant + ")";

			table.GetSqlDouble(sqlString, out result);

			return result;
		}
	}
}
