/*
 * Reads purchased-part records from SQL Server, from either a layer table or a library table. The
 * connection string is built once in the constructor. Each method then opens its own connection
 * and runs a parameterized query. GetData copies one record into the instance's properties, while
 * FillTreeFamily and FillTreeFamilySub build a two-level tree of families and their parts.
 * FillSearchResults refills the shared result list. Errors are caught and shown through
 * ErrorCatch, and the method then returns false or leaves its result unchanged or partly filled.
 */
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalviNor.Tables
{
public class TablePurchased
{
private readonly DatabaseInit databaseInit = new();
private readonly string sqlConnectString;
/// <summary>
/// FillSearchResults clears and refills this list, and MySearchResults exposes the same instance.
/// </summary>
public readonly List<SearchResults> mySearchResults = new();

public TablePurchased()
{
  sqlConnectString = databaseInit.BuildDatabaseConnectionSql("mtextra");
  ErrorMessage = "";
}

public List<SearchResults> MySearchResults => mySearchResults;

public string ItemNumber { get; set; }

public string ItemName { get; set; }

public string Description { get; set; }

public string Family { get; set; }

public int MeasureSell { get; set; }

public double Markup { get; set; }

public string Source { get; set; }

public string Note { get; set; }

public DateTime DateChanged { get; set; }

public string ErrorMessage { get; private set; }

public bool GetData(string setItemNumber)
{
  var dbSource = new Table();
  // The table name comes from Table.InDatabaseOrLibrary and is concatenated into the SQL, while
  // the part number itself goes in as a parameter.
  var findDatabase = dbSource.InDatabaseOrLibrary("Layer.Purchased", "Library.Purchased",
    "Part_number", setItemNumber, true);
  // ItemNumber is set before the query, so it holds the requested number even when no row matches
  // or the query fails.
  ItemNumber = setItemNumber;
  var mySqlCommon = "SELECT * " +
                    " FROM " + findDatabase +
                    " WHERE Part_number=@ItemNumber;";
  try
  {
    using (var sqlConnection = new SqlConnection(sqlConnectString))
    {
      using (var command = new SqlCommand(mySqlCommon, sqlConnection))
      {
        command.Parameters.AddWithValue("@ItemNumber", (object)setItemNumber ?? DBNull.Value);
        sqlConnection.Open();

        using (var sqlReader = command.ExecuteReader())
        {
          // Each row overwrites the properties, so the last matching row wins. With no match,
          // every property but ItemNumber keeps its earlier value and the method still returns
          // true.
          while (sqlReader.Read())
          {
            ItemName = Convert.ToString(sqlReader["Name"]);
            Description = Convert.ToString(sqlReader["Description"]);
            Family = Convert.ToString(sqlReader["Family"]);
            // The value is converted to a 16-bit integer before being widened into the int
            // property, so values outside -32768..32767 throw and end in the catch.
            MeasureSell = Convert.ToInt16(sqlReader["Measure_sell"]);
            Markup = Convert.ToDouble(sqlReader["Markup"]);
            Source = Convert.ToString(sqlReader["SourceDetail"]);
            Note = Convert.ToString(sqlReader["Note"]);
            DateChanged = Convert.ToDateTime(sqlReader["DateChanged"]);
          }
        }
      }
    }
  }
  catch (Exception ex)
  {
    ErrorCatch.ShowErrorMessage("TablePurchased", "GetData", ex.Message);
    return false;
  }

  return true;
}

/// <summary>
/// A displayType of 1 reads the library table and any other value reads the layer table. A
/// non-empty search adds a Name LIKE filter, and the caller supplies any wildcards.
/// </summary>
public void FillTreeFamily(AdvTree advTree, int displayType, string search)
{
  var nullFirst = false;
  var newSearch = string.Empty;
  if (!string.IsNullOrEmpty(search))
  {
    newSearch = " AND Name LIKE @Search ";
  }

  var findDatabase = "Layer.Purchased";
  if (displayType == 1)
  {
    findDatabase = "Library.Purchased";
  }

  var mySqlCommon =
    "SELECT DISTINCT Family FROM " + findDatabase + " WHERE " +
    " Family IS NOT NULL " + newSearch + " ORDER BY Family;";
  try
  {
    using (var sqlConnection = new SqlConnection(sqlConnectString))
    {
      using (var command = new SqlCommand(mySqlCommon, sqlConnection))
      {
        command.Parameters.AddWithValue("@Search", search ?? string.Empty);
        sqlConnection.Open();

        using (var sqlReader = command.ExecuteReader())
        {
          // An empty family string is shown as ControlText.FamilyNone the first time it appears
          // and later ones are skipped, so at most one such node is added.
          while (sqlReader.Read())
          {
            var addItem = true;
            var familyString = sqlReader["Family"].ToString();
            if (string.IsNullOrEmpty(familyString))
            {
              if (!nullFirst)
              {
                familyString = ControlText.FamilyNone;
                nullFirst = true;
              }
              else
              {
                addItem = false;
              }
            }

            if (addItem)
            {
              // Each node gets a visible expand button even though no children are added here,
              // because FillTreeFamilySub later fills the node using its Text.
              var advNode = new Node { Name = string.Empty, Text = familyString, ExpandVisibility = eNodeExpandVisibility.Visible };
              advTree.Nodes.Add(advNode);
            }
          }
        }
      }
    }
  }
  catch (Exception ex)
  {
    ErrorCatch.ShowErrorMessage("TablePurchased", "FillTreeFamily", ex.Message);
  }
}

/// <summary>
/// Uses the same table choice and search filter as FillTreeFamily, then adds one child per matching
/// part under parentNode, sorted by name.
/// </summary>
public void FillTreeFamilySub(AdvTree advTree, int displayType, string search, Node parentNode)
{
  var parentFamily = parentNode.Text;
  string mySqlFamily;
  // The FamilyNone node is matched by a NULL or empty family, not by its text.
  if (string.CompareOrdinal(parentFamily, ControlText.FamilyNone) == 0)
  {
    mySqlFamily = " (Family IS NULL OR Family = '') ";
  }
  else
  {
    mySqlFamily = " Family = @Family ";
  }

  var newSearch = string.Empty;
  if (!string.IsNullOrEmpty(search))
  {
    newSearch = " AND Name LIKE @Search ";
  }

  var findDatabase = "Layer.Purchased";
  if (displayType == 1)
  {
    findDatabase = "Library.Purchased";
  }

  var mySql = "SELECT * FROM " + findDatabase + " WHERE" + mySqlFamily + newSearch + " ORDER BY Name;";
  try
  {
    using (var sqlConnection = new SqlConnection(sqlConnectString))
    {
      using (var command = new SqlCommand(mySql, sqlConnection))
      {
        command.Parameters.AddWithValue("@Family", (object)parentFamily ?? DBNull.Value);
        command.Parameters.AddWithValue("@Search", search ?? string.Empty);
        sqlConnection.Open();

        using (var sqlReader = command.ExecuteReader())
        {
          while (sqlReader.Read())
          {
            var itemNumber = sqlReader["Part_number"].ToString();
            var itemName = sqlReader["Name"].ToString();
            var itemDescription = sqlReader["Description"].ToString();
            var advNode = new Node();
            // The part number serves as both Name and Text, and the name and description go into
            // extra cells.
            advNode.Name = itemNumber;
            advNode.Text = itemNumber;
            _ = advNode.Cells.Add(new Cell(itemName));
            _ = advNode.Cells.Add(new Cell(itemDescription));
            _ = parentNode.Nodes.Add(advNode);
          }
        }
      }
    }
  }
  catch (Exception ex)
  {
    ErrorCatch.ShowErrorMessage("TablePurchased", "FillTreeFamilySub", ex.Message);
  }
}

/// <summary>
/// Counts matches in the layer table only, whatever table GetData would pick. Returns true for one
/// or more rows, and false for none or when the query fails.
/// </summary>
public bool DoesPurchasedExist(string setItemNumber) //Always check the layer table
{
  var rowCount = 0;
  const string mySqlCommon = "SELECT COUNT(*) FROM Layer.Purchased WHERE Part_number=@ItemNumber;";
  try
  {
    using (var sqlConnection = new SqlConnection(sqlConnectString))
    {
      using (var command = new SqlCommand(mySqlCommon, sqlConnection))
      {
        command.Parameters.AddWithValue("@ItemNumber", (object)setItemNumber ?? DBNull.Value);
        sqlConnection.Open();
        rowCount = Convert.ToInt32(command.ExecuteScalar());
      }
    }
  }
  catch (Exception ex)
  {
    ErrorCatch.ShowErrorMessage("TablePurchased", "DoesPurchasedExist", ex.Message);
    return false;
  }

  if (rowCount > 0)
  {
    return true;
  }

  return false;
}

public bool FillSearchResults(string setSearch, bool setSearchExact)
{
  // The cursor is reset after the catch, so it is restored on failure too.
  Cursor.Current = Cursors.WaitCursor;
  // The list is cleared first, so a failed query leaves it empty or partly filled, yet the method
  // returns true either way.
  mySearchResults.Clear();
  string mySqlCommon;
  // Both branches use the same LIKE filter over part number, name and description. A non-exact
  // search sorts by part number and an exact one by name.
  if (!setSearchExact)
  {
    mySqlCommon = "SELECT Part_number, Name, Description FROM Layer.Purchased WHERE" +
                  " Part_number LIKE @Search" +
                  " OR Name LIKE @Search" +
                  " OR Description LIKE @Search" +
                  " ORDER BY Part_number;";
  }
  else
  {
    mySqlCommon = "SELECT Part_number, Name, Description FROM Layer.Purchased WHERE" +
                  " Part_number LIKE @Search" +
                  " OR Name LIKE @Search" +
                  " OR Description LIKE @Search" +
                  " ORDER BY Name;";
  }

  try
  {
    using (var sqlConnection = new SqlConnection(sqlConnectString))
    {
      using (var command = new SqlCommand(mySqlCommon, sqlConnection))
      {
        command.Parameters.AddWithValue("@Search", setSearch ?? string.Empty);
        sqlConnection.Open();

        using (var sqlReader = command.ExecuteReader())
        {
          while (sqlReader.Read())
          {
            var itemNumber = sqlReader["Part_number"].ToString();
            var itemName = sqlReader["Name"].ToString();
            var itemDescription = sqlReader["Description"].ToString();
            mySearchResults.Add(new SearchResults(itemNumber, itemName,
              itemDescription));
          }
        }
      }
    }
  }

  catch (Exception ex)
  {
    ErrorCatch.ShowErrorMessage("LayerCpd", "GetData", ex.Message);
  }

  Cursor.Current = Cursors.Default;
  return true;
}

/// <summary>
/// Holds one search hit; FillSearchResults adds one per returned row.
/// </summary>
public struct SearchResults
{
  public SearchResults(string setItemNumber, string setItemName, string setDescription)
  {
    ItemNumber = setItemNumber;
    ItemName = setItemName;
    Description = setDescription;
  }

  public string ItemNumber { get; set; }

  public string ItemName { get; set; }

  public string Description { get; set; }
}
}
}
