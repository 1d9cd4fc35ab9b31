/*
 * Saves one tooling item for an assembly operation in two steps: a detail record through
 * TablePartDetail, then a row built from a SQL template through Table. The detail number taken
 * from the first save becomes part of the key of the second, so the second only runs after the
 * first succeeds. Before writing, the second step counts rows with the same key and picks an
 * update template if one exists, otherwise an insert template.
 */
using System;
using System.Globalization;

namespace JalviNor
{
    /// <summary>
    /// Callers set the key and item properties, then call StoreData; the constructor gives
    /// AlternateKey, State and Route their defaults.
    /// </summary>
    public class TablePartDetailAssembly
    {
        public TablePartDetailAssembly()
        {
            AlternateKey = "AltManualToolingManagement";
            State = 1;
            Route = "Assembly";
        }
        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int Operation { get; set; }
        /// <summary>
        /// Overwritten by StoreData with the number read from the detail record, or 0 when that
        /// save fails.
        /// </summary>
        public int DetailNumber { get; set; }
        /// <summary>
        /// StoreData always sets this to 421, whatever the caller gave.
        /// </summary>
        public int RecordCode { get; set; }
        public int DetailCode { get; set; }
        public string ItemNumber { get; set; }
        public string ItemNumberExt { get; set; }
        public string ItemName { get; set; }
        public double ItemsPerAssembly { get; set; }
        public double Markup { get; set; }
        public double StockedQuantity { get; set; }
        public bool InclSGA { get; set; }
        public bool InclProfit { get; set; }
        public string Plant { get; set; }
        public string Note { get; set; }

        public bool StoreData()
        {
            TablePartDetail tpd = new TablePartDetail();

            #region Write to Table_Part_Detail

            tpd.PartNumber = PartNumber;
            tpd.AlternateKey = AlternateKey;
            tpd.Version = Version;
            tpd.State = State;
            tpd.Route = Route;
            tpd.Operation = Operation;
            // Passed as 0; the number actually used is read back from tpd after its save.
            tpd.DetailNumber = 0;
            tpd.RecordCode = 421;

            tpd.ProcessCode = 102;
            tpd.DetailCode = 0;
            tpd.DetailText = ItemNumber;
            tpd.DetailDescription = ItemName;
            tpd.DetailTextOverride = string.Empty;
            tpd.DetailDescriptionOverride = string.Empty;

            if (!tpd.StoreData())
            {
                DetailNumber = 0;
                return false;
            }

            // Must be taken before the key filter below is built, since it is the last key value
            // formatted into it.
            DetailNumber = tpd.DetailNumber;
            #endregion

            #region Store the details
            RecordCode = 421;

            // Any single quotations must be changed to string.char(34)
            // The input data has 0123456789.- for that reason no need to sanitize it
            string sPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string sAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string sRoute = StringFunctions.ConvertToDoubleQuotes(Route);
            string sItemNumber = StringFunctions.ConvertToDoubleQuotes(ItemNumber);
            string sItemNumberExt = StringFunctions.ConvertToDoubleQuotes(ItemNumberExt);
            string sItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            string sPlant = StringFunctions.ConvertToDoubleQuotes(Plant);
            string sNote = StringFunctions.ConvertToDoubleQuotes(Note);
            // Booleans are written as 1 or 0.
            int iInclSGA = InclSGA ? 1 : 0;
            int iInclProfit = InclProfit ? 1 : 0;

            string sqlw;
            string sqlts;

            Table tb = new Table();
            bool bInsert = true;
            // Formats the seven key values, PartNumber through DetailNumber, into the filter put
            // together from Constants pieces.
            sqlts = string.Format(Constants.cWhere1 + Constants.cUICS + Constants.cCommaSpace + Constants.cWhere2 + Constants.cSingleQuote +
                    Constants.cWhere3 + Constants.cAND + Constants.cWhere4 + Constants.cAND + Constants.cWhere5 + Constants.cAND
                    + Constants.cWhere6 + Constants.cAND + Constants.cWhere7 + Constants.cAND + Constants.cWhere10,
                sPartNumber, sAlternateKey, Version, State, sRoute, Operation, DetailNumber);

            // A count above zero means a row with this key exists, so the update template is used
            // instead of the insert one.
            if (tb.GetSqlCount(Constants.cUIDN, sqlts) > 0) bInsert = false;

            // If we are inserting a new record
            sqlts = Constants.cSQLTableManualToolingManagement;
            if (!bInsert) sqlts = Constants.cSQLTableManualToolingManagementSetClause;

            // Both templates take the same nineteen arguments; InvariantCulture writes
            // ItemsPerAssembly, Markup and StockedQuantity with a period as decimal separator
            // whatever the machine's culture.
            sqlw = string.Format(CultureInfo.InvariantCulture, sqlts,
                sPartNumber, sAlternateKey, Version, State, sRoute, Operation, DetailNumber, RecordCode, DetailCode, sItemNumber,
                sItemNumberExt, sItemName, ItemsPerAssembly, Markup, StockedQuantity, iInclSGA, iInclProfit, sPlant, sNote);

            // On failure this returns false, and nothing here removes the detail record saved in
            // the first step.
            if (!tb.StoreData(Constants.cUIDN, string.Empty, sqlw)) return false;
            #endregion

            return true;
        }
    }
}
