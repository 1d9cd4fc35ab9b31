/*
 * Loads and saves one purchased-item detail line of a part in the PartDetailPurchased table, keyed
 * by seven values: part number, alternate key, version, state, route, operation and detail number.
 * The constructor builds the connection string once and sets defaults for some key fields and
 * flags. GetData fills the item fields from the row matching the key it is given. StoreData first
 * stores a matching base detail record through TablePartDetail, takes the detail number that
 * record ends up with, and then inserts or updates the purchased row under that key. Both methods
 * use AddKeyParameters for the key, and both report failures through ErrorCatch and return false.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace JalviNor
{
    public class TablePartDetailPurchased
    {
        /// <summary>
        /// Set once in the constructor from DatabaseInit for Database.Nyad; each method opens and
        /// disposes its own connection with it.
        /// </summary>
        private readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new();

        public TablePartDetailPurchased()
        {

            this.sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Database.Nyad);
            // AlternateKey, State and Route are key columns, so a caller that sets only
            // PartNumber, Version, Operation and DetailNumber addresses the row stored under these
            // defaults.
            AlternateKey = "NONE";
            State = 1;
            Route = "DEFAULT";
            InclSGA = false;
            InclProfit = false;
            // Stays null unless GetData reads a non-null date, and StoreData writes SQL NULL for
            // an update when it is null.
            DateChangedDatabase = null;
            UpdatePriceFlag = false;
        }

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public string Route { get; set; }

        public int Operation { get; set; }

        public int DetailNumber { get; set; }

        public string ItemNumber { get; set; }

        public string ItemName { get; set; }

        public double QuantityPerPart { get; set; }

        public string MeasureSell { get; set; }

        public double ItemWeight { get; set; }

        public int ItemWeightUnit { get; set; }

        public bool InclSGA { get; set; }

        public bool InclProfit { get; set; }

        public DateTime? DateChangedDatabase { get; set; }

        public string Note { get; set; }

        public bool UpdatePriceFlag { get; set; }


        // Methods ************************************************************

        public bool GetData(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperationNumber, int setDetailNumber)
        {
            string cmdText = "SELECT * FROM PartDetailPurchased WHERE PartNumber=@PartNumber AND AlternateKey=@AlternateKey AND Version=@Version AND State=@State AND Route=@Route AND Operation=@Operation AND DetailNumber=@DetailNumber";
            
            try
            {
                using (SqlConnection myConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand myCommand = new SqlCommand(cmdText, myConnection))
                    {
                        AddKeyParameters(myCommand, setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationNumber, setDetailNumber);
                        // Open the connection and execute the reader.
                        myConnection.Open();
                        using SqlDataReader myDataReader = myCommand.ExecuteReader();            
                        // When no row matches, every field keeps its earlier value and the method
                        // still returns true; when several rows match, the last row read wins.
                        while (myDataReader.Read())
                        {
                            // Convert.ToString turns a database NULL into an empty string, while
                            // the numeric and boolean conversions below throw on NULL, which lands
                            // in the catch block.
                            ItemNumber = Convert.ToString(myDataReader["ItemNumber"]);
                            this.ItemName = Convert.ToString(myDataReader["ItemName"]);
                            this.QuantityPerPart = Convert.ToDouble(myDataReader["QuantityPerPart"]);
                            this.MeasureSell = Convert.ToString(myDataReader["MeasureSell"]);
                            this.ItemWeight = Convert.ToDouble(myDataReader["ItemWeight"]);
                            // Read through Int16 and widened to int, so a stored value outside the
                            // short range throws OverflowException.
                            this.ItemWeightUnit = Convert.ToInt16(myDataReader["ItemWeightUnit"]);
                            this.InclSGA = Convert.ToBoolean(myDataReader["InclSGA"]);
                            this.InclProfit = Convert.ToBoolean(myDataReader["InclProfit"]);
                            this.Note = Convert.ToString(myDataReader["Note"]);
                            this.UpdatePriceFlag = Convert.ToBoolean(myDataReader["UpdatePriceFlag"]);
                            // A NULL column gives an empty string from ToString, so the date is
                            // skipped and DateChangedDatabase keeps whatever value it already had.
                            if (!string.IsNullOrEmpty(myDataReader["DateChangedDatabase"].ToString()))
                                this.DateChangedDatabase = Convert.ToDateTime(myDataReader["DateChangedDatabase"]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a conversion error partway through a row, returns false,
                // and the fields already assigned from that row keep their new values.
                ErrorCatch.ShowErrorMessage("TablePartDetailPurchased.GetData", "Failed to open StoredProcedure GetPartOperation.", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when both the base detail record and the purchased row were written.
        /// </summary>
        public bool StoreData()
        {
            // Call Store Data for Base Table (Base Table sets new Detail Number if it is zero):
            TablePartDetail myTablePartDetail = new()
            {
                PartNumber = this.PartNumber,
                AlternateKey = this.AlternateKey,
                Version = this.Version,
                State = this.State,
                Route = this.Route,
                Operation = this.Operation,
                DetailNumber = this.DetailNumber,
                IsNew = false,
                RecordCode = 420,
                ProcessCode = 420,
                DetailCode = 0,
                DetailText = this.ItemNumber,
                DetailDescription = this.ItemName,
                DetailTextOverride = string.Empty,
                DetailDescriptionOverride = string.Empty
            };
            // The base detail record is stored in place under this line's DetailNumber; a zero goes through
            // the base table's numbering path, and the number it sets is used as the key
            // below.
            if (!myTablePartDetail.StoreData())
            {
                // After a failed base store the caller sees DetailNumber as 0 and no purchased row
                // is written.
                DetailNumber = 0;
                return false;
            }
            // The purchased row is keyed with the base record's number, so if DetailNumber was 0
            // and the base table assigns 5, the row below is stored and looked up under 5.
            DetailNumber = myTablePartDetail.DetailNumber;
            // Continue with Table Specific Variables:
            int iUpdatePriceFlag = UpdatePriceFlag ? 1 : 0;
            // The flags are sent to the database as 1 or 0 integers rather than as booleans.
            int iInclSGA = InclSGA ? 1 : 0;
            int iInclProfit = InclProfit ? 1 : 0;
            // An insert is assumed until the count query below finds an existing row with the same
            // seven key values.
            bool addFlag = true;
            string sqlExist = "SELECT COUNT(PartNumber) FROM PartDetailPurchased WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = @Version AND State = @State AND Route = @Route AND Operation = @Operation AND DetailNumber = @DetailNumber";
            string sqlText = @"INSERT INTO PartDetailPurchased (PartNumber,AlternateKey,Version,State,Route,Operation,DetailNumber,ItemNumber,ItemName,QuantityPerPart,MeasureSell,ItemWeight,ItemWeightUnit,InclSGA,InclProfit,Note,UpdatePriceFlag,DateChangedDatabase) VALUES(@PartNumber,@AlternateKey,@Version,@State,@Route,@Operation,@DetailNumber,@ItemNumber,@ItemName,@QuantityPerPart,@MeasureSell,@ItemWeight,@ItemWeightUnit,@InclSGA,@InclProfit,@Note,@UpdatePriceFlag,@DateChangedDatabase)";
            string sqlUpdate = @"UPDATE PartDetailPurchased SET ItemNumber=@ItemNumber,ItemName=@ItemName,QuantityPerPart=@QuantityPerPart,MeasureSell=@MeasureSell,ItemWeight=@ItemWeight,ItemWeightUnit=@ItemWeightUnit,InclSGA=@InclSGA,InclProfit=@InclProfit,Note=@Note,UpdatePriceFlag=@UpdatePriceFlag,DateChangedDatabase=@DateChangedDatabase  WHERE PartNumber=@PartNumber AND AlternateKey=@AlternateKey AND Version=@Version AND State=@State AND Route=@Route AND Operation=@Operation AND DetailNumber=@DetailNumber";
            try
            {
                using SqlConnection myConnection = new(sqlConnectString);
                {
                    // One open connection serves both the existence check and the following insert
                    // or update, which run as two separate statements.
                    myConnection.Open();
                    using (SqlCommand existCommand = new(sqlExist, myConnection))
                    {
                        AddKeyParameters(existCommand, this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation, DetailNumber);
                        // COUNT returns 0 for a new key, which keeps the insert; any positive
                        // count switches to the update.
                        if (Convert.ToInt32(existCommand.ExecuteScalar()) > 0)
                            addFlag = false;
                    }
                    // The UPDATE changes only the non-key columns and matches on the same seven
                    // key values used in the count query.
                    if (!addFlag)
                        sqlText = sqlUpdate;
                    using SqlCommand myCommand = new(sqlText, myConnection);
                    {
                        // A new command needs its own parameter collection, so the key parameters
                        // are added again; INSERT and UPDATE use the same parameter names, so one
                        // parameter set serves whichever text was chosen.
                        AddKeyParameters(myCommand, this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation, DetailNumber);
                        myCommand.Parameters.AddWithValue("@ItemNumber", this.ItemNumber ?? string.Empty);
                        myCommand.Parameters.AddWithValue("@ItemName", this.ItemName ?? string.Empty);
                        myCommand.Parameters.AddWithValue("@QuantityPerPart", this.QuantityPerPart);
                        myCommand.Parameters.AddWithValue("@MeasureSell", this.MeasureSell ?? string.Empty);
                        myCommand.Parameters.AddWithValue("@ItemWeight", this.ItemWeight);
                        myCommand.Parameters.AddWithValue("@ItemWeightUnit", this.ItemWeightUnit);
                        myCommand.Parameters.AddWithValue("@InclSGA", iInclSGA);
                        myCommand.Parameters.AddWithValue("@InclProfit", iInclProfit);
                        myCommand.Parameters.AddWithValue("@Note", this.Note ?? string.Empty);
                        myCommand.Parameters.AddWithValue("@UpdatePriceFlag", iUpdatePriceFlag);
                        // A newly inserted row always gets a NULL change date whatever the
                        // property holds; an update writes the property's value, or NULL when it
                        // is null.
                        if (addFlag)
                        {
                            myCommand.Parameters.AddWithValue("@DateChangedDatabase", SqlDateTime.Null);
                        }
                        else
                        {
                            if (DateChangedDatabase != null)
                                _ = myCommand.Parameters.AddWithValue("@DateChangedDatabase", DateChangedDatabase);
                            else
                                _ = myCommand.Parameters.AddWithValue("@DateChangedDatabase", SqlDateTime.Null);
                        }
                        _ = myCommand.ExecuteNonQuery();
                        // The connection would also be closed when the using declaration disposes
                        // it at the end of the try block.
                        myConnection.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here comes after the base detail record has already been stored, so
                // that record remains and DetailNumber keeps the number it was given.
                ErrorCatch.ShowErrorMessage("TablePartDetailPurchased.StoreData", "Failed to Add/Update Record in Table Part Detail Purchased.", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by the select, count, insert and update commands so the seven key parameters
        /// always have the same names. A null string key is sent as an empty string, so it matches
        /// rows with empty text rather than SQL NULL.
        /// </summary>
        private static void AddKeyParameters(SqlCommand command, string partNumber, string alternateKey, int version, int state, string route, int operation, int detailNumber)
        {
            command.Parameters.AddWithValue("@PartNumber", partNumber ?? string.Empty);
            command.Parameters.AddWithValue("@AlternateKey", alternateKey ?? string.Empty);
            command.Parameters.AddWithValue("@Version", version);
            command.Parameters.AddWithValue("@State", state);
            command.Parameters.AddWithValue("@Route", route ?? string.Empty);
            command.Parameters.AddWithValue("@Operation", operation);
            command.Parameters.AddWithValue("@DetailNumber", detailNumber);
        }
    }
}
