/*
 * Deletes every EngineeringPartOperation row that matches one part's number, alternate key,
 * version and state, whatever its other columns hold. The private method passes on the success
 * flag from Table.MyExecuteNonQuery.
 */
namespace JalviNor
{
    public class TablePartTotalEngineering
    {
        private bool DeleteEngineering(string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState)
        {
            var myTable = new Table();

            var sqlPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            var sqlAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            var mySqlDelete = $"DELETE FROM [EngineeringPartOperation] WHERE PartNumber = {sqlPartNumber} AND AlternateKey = {sqlAlternateKey} AND Version = {setPartVersion} AND State = {setPartState}";
            if (!myTable.MyExecuteNonQuery(mySqlDelete))
            {
                return false;
            }

            return true;
        }
    }
}
