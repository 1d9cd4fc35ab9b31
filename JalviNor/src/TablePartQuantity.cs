/*
 * Reads, writes and deletes rows of the tblPartQuantity table, keyed by part number, alternate
 * key, part version and part state, narrowed further by plant with either run quantity or
 * quantity. A TablePartQuantity object holds one row's values in its properties and the rows of a
 * whole part in a list of PartQuantityArray entries. GetData, FillQuantityArray and GetData's row
 * read use their own SqlConnection; the other methods go through Table. FillQuantityArray and
 * GetData set the key properties that StoreData, DeleteQuantity and StoreArray later read, so
 * those calls come first.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace JalviNor
  {
  public class TablePartQuantity
    {
    /// <summary>
    /// Built once in the constructor and used only by GetData and FillQuantityArray, which open
    /// their own connections.
    /// </summary>
    private readonly string sqlConnectString;
    private readonly DatabaseInit databaseInit = new();
    /// <summary>
    /// Filled by FillQuantityArray and AddQuantityArray and written by StoreArray; MyQuantityArray
    /// hands out this same list, so callers' edits to it are what StoreArray stores.
    /// </summary>
    private readonly List<PartQuantityArray> partQuantityArray = [];

    /// <summary>
    /// These defaults are what StoreData writes when a caller sets only the key, plant and
    /// quantity: route "default", learning curve 100, visible.
    /// </summary>
    public TablePartQuantity()
      {
      sqlConnectString = databaseInit.BuildDatabaseConnectionSql ( "sqlCommonServer" );

      AlternateKey = "PRIMARY";
      State = 1;
      Route = "default";
      IsVisible = true;
      LearningCurvePercent = 100;
      }

    public string PartNumber { get; set; }

    public string AlternateKey { get; set; }

    public long Version { get; set; }

    public int State { get; set; }

    public double Quantity { get; set; }

    public string Plant { get; set; }

    public double RunQuantity { get; set; }

    public string Route { get; set; }

    public double ScrapRate { get; set; }

    public short Setups { get; set; }

    public double PartMarkup { get; set; }

    public double SalesCommission { get; set; }

    public bool IncludeOneTimeCosts { get; set; }

    public double LearningCurvePercent { get; set; }

    public double SGA { get; set; }

    public double Profit { get; set; }

    public double TargetPrice { get; set; }

    public bool IsVisible { get; set; }

    /// <summary>
    /// Returns the field itself, not a copy.
    /// </summary>
    public List<PartQuantityArray> MyQuantityArray => partQuantityArray;

    /// <summary>
    /// Returns false only when no row exists for the four-part key. Once that count is positive it
    /// returns true even if the narrower query finds nothing or throws, and in either case the
    /// properties keep their earlier values.
    /// </summary>
    public bool GetData ( string setPartNumber, string setAlternateKey, long setPartVersion, int setPartState, string setPlant,
      double setRunQuantity )
      {
      string myPartNumber = StringFunctions.ConvertToDoubleQuotes ( setPartNumber );
      string myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( setAlternateKey );
      string myPlant = StringFunctions.ConvertToDoubleQuotes ( setPlant );

      Table aTable = new ();

      string mySelectQuery = string.Format ( "SELECT * FROM tblPartQuantity WHERE partnumber={0} AND alternatekey={1} AND partversion={2} "
        + "AND partstate={3}", myPartNumber, myAlternateKey, setPartVersion, setPartState );

      // This count ignores plant and run quantity, so it only confirms that the part has some
      // quantity rows.
      if ( aTable.GetSqlCount ( "tblPartQuantity", mySelectQuery ) <= 0 )
        {
        return false;
        }

      // InvariantCulture makes a run quantity of 2.5 format as 2.5 rather than 2,5, which would
      // split the SQL value under a comma-decimal culture.
      string mySelectQuery1 = string.Format ( CultureInfo.InvariantCulture, "SELECT * FROM tblPartQuantity WHERE partnumber={0} AND alternatekey={1} AND partversion={2} "
        + "AND partstate={3} AND plant={4} AND runquantity={5}", myPartNumber, myAlternateKey, setPartVersion,
        setPartState, myPlant, setRunQuantity );

      try
        {
        using SqlConnection myConnection = new ( sqlConnectString );
        using SqlCommand myCommand = new ( mySelectQuery1, myConnection );
        myConnection.Open ();
        using SqlDataReader myReader = myCommand.ExecuteReader ();
        // If several rows match, each one overwrites the properties, so the last row read wins.
        while ( myReader.Read () )
          {
          // The key properties are assigned inside the loop, so they change only when a row is
          // actually read.
          PartNumber = setPartNumber;
          AlternateKey = setAlternateKey;
          Version = setPartVersion;
          State = setPartState;
          Quantity = Convert.ToDouble ( myReader["quantity"] );
          Plant = Convert.ToString ( myReader["plant"] );
          RunQuantity = Convert.ToDouble ( myReader["runquantity"] );
          Route = Convert.ToString ( myReader["route"] );
          ScrapRate = Convert.ToDouble ( myReader["scraprate"] );
          Setups = Convert.ToInt16 ( myReader["setups"] );
          PartMarkup = Convert.ToDouble ( myReader["partmarkup"] );
          SalesCommission = Convert.ToDouble ( myReader["salescommission"] );
          IncludeOneTimeCosts = Convert.ToBoolean ( myReader["includeonetimecosts"] );
          LearningCurvePercent = Convert.ToDouble ( myReader["learningcurvepercentage"] );
          SGA = Convert.ToDouble ( myReader["SGA"] );
          Profit = Convert.ToDouble ( myReader["profit"] );
          TargetPrice = Convert.ToDouble ( myReader["targetprice"] );
          IsVisible = Convert.ToBoolean ( myReader["isvisible"] );
          }
        }
      catch ( Exception myException )
        {
        // After the message is shown, control falls through to the return true below.
        ErrorCatch.ShowErrorMessage ( "Unable to load the part quantity", "Part Quantity Load", myException.Message );
        }

      return true;
      } // GetData

    /// <summary>
    /// Reads the single column named by setField for the full key including plant and run quantity.
    /// It returns 0 whenever GetSqlDouble reports failure, so a missing row and a stored 0 look the
    /// same to the caller.
    /// </summary>
    public double GetDouble ( string setPartNumber, string setAlternateKey, long setVersion, int setState, string setPlant,
      double setRunQuantity, string setField )
      {
      var myPartNumber = StringFunctions.ConvertToDoubleQuotes ( setPartNumber );
      var myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( setAlternateKey );
      var myPlant = StringFunctions.ConvertToDoubleQuotes ( setPlant );

      // setField goes into the query as column text, so it must be a real column name of
      // tblPartQuantity.
      string mySelectQuery = string.Format ( CultureInfo.InvariantCulture, "SELECT {0} FROM tblPartQuantity WHERE partnumber={1} AND alternatekey={2} AND " +
        "partversion={3} AND partstate={4} AND plant={5} AND runquantity={6}", setField, myPartNumber, myAlternateKey,
        setVersion, setState, myPlant, setRunQuantity );

      Table aTable = new ();

      if ( ! aTable.GetSqlDouble ( mySelectQuery, out double myDouble ) )
        {
        return 0;
        }

      return myDouble;
      } // GetDouble

    /// <summary>
    /// Works as an upsert. It counts rows matching the key plus quantity and plant, inserts a bare
    /// key row if there are none, and then always runs the update to write the remaining columns.
    /// Rows are matched on quantity here, while GetData and DeleteQuantity select on run quantity.
    /// </summary>
    public bool StoreData ()
      {
      string myPartNumber = StringFunctions.ConvertToDoubleQuotes ( PartNumber );
      string myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( AlternateKey );
      string myRoute = StringFunctions.ConvertToDoubleQuotes ( Route );
      string myPlant = StringFunctions.ConvertToDoubleQuotes ( Plant );
      // The bit columns are written as 1 or 0 in the query text.
      int myIncludeOneTimeCosts = IncludeOneTimeCosts ? 1 : 0;
      int myIsVisible = IsVisible ? 1 : 0;

      bool isNew = true;
      Table aTable = new ();

      string myInsertQuery = string.Format ( CultureInfo.InvariantCulture, "INSERT INTO tblPartQuantity ([partnumber],[alternatekey],[partversion], " +
        "[partstate],[plant],[runquantity],[quantity]) VALUES ({0},{1},{2},{3},{4},{5},{6})", myPartNumber, myAlternateKey, Version,
        State, myPlant, RunQuantity, Quantity );

      if ( aTable.GetSqlCount ( "tblPartQuantity", string.Format ( CultureInfo.InvariantCulture, "partnumber={0} AND alternatekey={1} AND partversion={2} " +
        "AND partstate={3} AND quantity={4} AND plant={5}", myPartNumber, myAlternateKey, Version, State, Quantity,
        myPlant ) ) > 0 )
        {
        // With an existing row, the && below skips the insert, and only the update runs.
        isNew = false;
        }

      // A new row is inserted with its key first; the update below then fills in the rest.
      if ( isNew && ! aTable.StoreData ( "tblPartQuantity", string.Empty, myInsertQuery ) )
        {
        // Returns false only when an insert was attempted and failed; in that case the update is
        // not tried.
        return false;
        }

      // The WHERE clause repeats the quantity and plant from the count, so the update hits either
      // the row just inserted or the one already there. The SGA and Profit properties are not
      // among the columns set here.
      string myUpdateQuery = string.Format ( CultureInfo.InvariantCulture, "UPDATE tblPartQuantity SET [quantity]={0},[plant]={1},[runquantity]={2},[route]={3},[scraprate]={4},[setups]={5}," +
          "[partmarkup]={6},[salescommission]={7},[includeonetimecosts]={8},[learningcurvepercentage]={9},[targetprice]={10}," +
          "[isvisible]={11} " +
          "WHERE partnumber={12} AND alternatekey={13} AND partversion={14} AND partstate={15} AND quantity={16} AND plant={17}",
          Quantity, myPlant, RunQuantity, myRoute, ScrapRate, Setups, PartMarkup,
          SalesCommission, myIncludeOneTimeCosts, LearningCurvePercent, TargetPrice, myIsVisible, myPartNumber,
          myAlternateKey, Version, State, Quantity, myPlant );

      if ( ! aTable.StoreData ( "tblPartQuantity", string.Empty, myUpdateQuery ) )
        {
        return false;
        }

      return true;
      } // StoreData

    /// <summary>
    /// Part number, alternate key and version come from the object's properties, which GetData or
    /// FillQuantityArray set. Only plant and run quantity are passed in.
    /// </summary>
    public bool DeleteQuantity ( string setPlant, double setRunQuantity )
      {
      string myPartNumber = StringFunctions.ConvertToDoubleQuotes ( PartNumber );
      string myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( AlternateKey );
      string myPlant = StringFunctions.ConvertToDoubleQuotes ( setPlant );

      string deleteQuery = string.Format ( CultureInfo.InvariantCulture, "DELETE FROM tblPartQuantity WHERE partnumber={0} AND alternatekey={1} AND partversion={2} " +
        "AND partstate={3} AND plant={4} AND runquantity={5}", myPartNumber, myAlternateKey, Version, 1, myPlant, setRunQuantity );

      Table aTable = new ();

      if ( ! aTable.DeleteFromDatabase ( "tblPartQuantity", deleteQuery ) )
        {
        return false;
        }

      return true;
      } // DeleteQuantity

    /// <summary>
    /// Sets the key properties before querying, so a later StoreArray or DeleteQuantity uses the
    /// same key. Each row read adds one entry through AddQuantityArray.
    /// </summary>
    public bool FillQuantityArray ( string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState )
      {
      PartNumber = setPartNumber;
      AlternateKey = setAlternateKey;
      Version = setPartVersion;
      State = setPartState;

      // Clearing first keeps repeated calls from accumulating entries from earlier loads.
      partQuantityArray.Clear ();

      var myPartNumber = StringFunctions.ConvertToDoubleQuotes ( PartNumber );
      var myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( AlternateKey );

      // No ORDER BY is given, so the order of entries follows whatever order the server returns.
      string mySelectQuery = string.Format ( "SELECT * FROM tblPartQuantity WHERE partnumber={0} AND alternatekey={1} AND " +
        "partversion={2} AND partstate={3}", myPartNumber, myAlternateKey, setPartVersion, setPartState );

      try
        {
        using SqlConnection myConnection = new ( sqlConnectString );
        using SqlCommand myCommand = new ( mySelectQuery, myConnection );
        myConnection.Open ();
        using SqlDataReader myReader = myCommand.ExecuteReader ();

        while ( myReader.Read () )
          {
          double tempQuantity = Convert.ToDouble ( myReader["quantity"] );
          // ToString turns a NULL plant or route into an empty string rather than throwing.
          string tempPlant = myReader["plant"].ToString ();
          double tempRunQuantity = Convert.ToDouble ( myReader["runquantity"] );
          string tempRoute = myReader["route"].ToString ();
          double tempScrapRate = Convert.ToDouble ( myReader["scraprate"] );
          // The value is read as a short and then widened, so values beyond the short range throw,
          // even though PartQuantityArray.Setups is an int.
          int tempSetups = Convert.ToInt16 ( myReader["setups"] );
          double tempMarkup = Convert.ToDouble ( myReader["partmarkup"] );
          double tempCommission = Convert.ToDouble ( myReader["salescommission"] );
          bool tempIncludeOTC = Convert.ToBoolean ( myReader["includeonetimecosts"] );
          double tempLearningCurve = Convert.ToDouble ( myReader["learningcurvepercentage"] );
          double tempSGA = Convert.ToDouble ( myReader["SGA"] );
          double tempProfit = Convert.ToDouble ( myReader["profit"] );
          double tempTargetPrice = Convert.ToDouble ( myReader["targetprice"] );
          bool tempIsVisible = Convert.ToBoolean ( myReader["isvisible"] );

          AddQuantityArray ( tempQuantity, tempPlant, tempRunQuantity, tempRoute, tempScrapRate, tempSetups, tempMarkup,
            tempCommission, tempIncludeOTC, tempLearningCurve, tempSGA, tempProfit, tempTargetPrice, tempIsVisible );
          }
        }
      catch ( Exception myException )
        {
        ErrorCatch.ShowErrorMessage ( "Unable to load the part quantity list", "Part Quantity List Load", myException.Message );
        // Entries added before the failure stay in the list.
        return false;
        }

      return true;
      } // FillQuantityArray

    /// <summary>
    /// Appends without checking for duplicates. The LearningCurve value is later written to the
    /// learningcurvepercentage column by StoreArray.
    /// </summary>
    public void AddQuantityArray ( double setQuantity, string setPlant, double setRunQuantity, string setRoute, double setScrapRate,
      int setSetups, double setPartMarkup, double setSalesCommission, bool setIncludeOneTimeCosts, double setLearningCurve,
      double setSGA, double setProfit, double setTargetPrice, bool setIsVisible )
      {
      partQuantityArray.Add ( new PartQuantityArray () {
        Quantity = setQuantity, Plant = setPlant, RunQuantity = setRunQuantity, Route = setRoute, ScrapRate = setScrapRate,
        Setups = setSetups, PartMarkup = setPartMarkup, SalesCommission = setSalesCommission,
        IncludeOneTimeCosts = setIncludeOneTimeCosts, LearningCurve = setLearningCurve, SGA = setSGA, Profit = setProfit,
        TargetPrice = setTargetPrice, IsVisible = setIsVisible
        });
      } // AddQuantityArray

    /// <summary>
    /// Writes every list entry under the object's key, using the same insert-then-update pattern as
    /// StoreData. Entries are matched on quantity and plant, so two entries sharing both land on
    /// the same row, and the later entry's values win.
    /// </summary>
    public bool StoreArray ()
      {
      string myPartNumber = StringFunctions.ConvertToDoubleQuotes ( PartNumber );
      string myAlternateKey = StringFunctions.ConvertToDoubleQuotes ( AlternateKey );

      Table aTable = new ();

      // Delete if there are records for this record key
      string deleteQuery = string.Format ( "SELECT * FROM tblPart WHERE partnumber={0} AND alternatekey={1} AND partversion={2} " +
        "AND partstate={3}", myPartNumber, myAlternateKey, Version, State );

      if ( aTable.GetSqlCount ( "tblPartQuantity", deleteQuery ) > 0 )
        {
        _ = aTable.DeleteFromDatabase ( "tblPartQuantity", deleteQuery );
        }

      // A failed insert or update returns false at once, leaving earlier entries written and later
      // ones not.
      foreach ( PartQuantityArray myQuantityArray in partQuantityArray )
        {
        string myRoute = StringFunctions.ConvertToDoubleQuotes ( myQuantityArray.Route );
        string myPlant = StringFunctions.ConvertToDoubleQuotes ( myQuantityArray.Plant );
        int myIncludeOneTimeCosts = myQuantityArray.IncludeOneTimeCosts ? 1 : 0;
        int myIsVisible = myQuantityArray.IsVisible ? 1 : 0;

        bool isNew = true;

        // The bare row carries quantity, plant and route with the key; the update below fills the
        // other columns.
        string myInsertQuery = string.Format ( CultureInfo.InvariantCulture, "INSERT INTO tblPartQuantity ([partnumber],[alternatekey],[partversion]," +
          "[partstate],[quantity],[plant],[route]) VALUES ({0},{1},{2},{3},{4},{5},{6})", myPartNumber, myAlternateKey,
          Version, State, myQuantityArray.Quantity, myPlant, myRoute );

        if ( aTable.GetSqlCount ( "tblPartQuantity", string.Format ( CultureInfo.InvariantCulture, "partnumber={0} AND alternatekey={1} AND partversion={2} " +
          "AND partstate={3} AND quantity={4} AND plant={5}", myPartNumber, myAlternateKey, Version, State,
          myQuantityArray.Quantity, myPlant ) ) > 0 )
          {
          // The row already exists, so the && below skips the insert for this entry.
          isNew = false;
          }

        // A new row is inserted with its key first; the update below then fills in the rest.
        if ( isNew && ! aTable.StoreData ( "tblPartQuantity", string.Empty, myInsertQuery ) )
          {
          return false;
          }

        // Unlike StoreData's update, this one writes sga and profit but leaves quantity and plant
        // as matched.
        string myUpdateQuery = string.Format ( CultureInfo.InvariantCulture, "UPDATE tblPartQuantity SET [runquantity]={0},[scraprate]={1},[setups]={2}," +
            "[partmarkup]={3},[salescommission]={4},[includeonetimecosts]={5},[learningcurvepercentage]={6},[sga]={7}," +
            "[profit]={8},[targetprice]={9},[isvisible]={10} " +
            "WHERE partnumber={11} AND alternatekey={12} AND partversion={13} AND partstate={14} AND quantity={15} AND plant={16}",
            myQuantityArray.RunQuantity, myQuantityArray.ScrapRate, myQuantityArray.Setups, myQuantityArray.PartMarkup,
            myQuantityArray.SalesCommission, myIncludeOneTimeCosts, myQuantityArray.LearningCurve, myQuantityArray.SGA,
            myQuantityArray.Profit, myQuantityArray.TargetPrice, myIsVisible, myPartNumber, myAlternateKey, Version, State,
            myQuantityArray.Quantity, myPlant, myRoute );

        if ( ! aTable.StoreData ( "tblPartQuantity", string.Empty, myUpdateQuery ) )
          {
          return false;
          }
        }

      return true;
      } // StoreArray
    }

  /// <summary>
  /// Holds one row's non-key columns. The key lives on the owning TablePartQuantity, and Setups is
  /// an int here where the owner's property is a short.
  /// </summary>
  public class PartQuantityArray
    {
    public double Quantity { get; set; }

    public string Plant { get; set; }

    public double RunQuantity { get; set; }

    public string Route { get; set; }

    public double ScrapRate { get; set; }

    public int Setups { get; set; }

    public double PartMarkup { get; set; }

    public double SalesCommission { get; set; }

    public bool IncludeOneTimeCosts { get; set; }

    public double LearningCurve { get; set; }

    public double SGA { get; set; }

    public double Profit { get; set; }

    public double TargetPrice { get; set; }

    public bool IsVisible { get; set; }
    }

  }
