using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// Writes one row per part or quote copy, rename or delete to the DatabaseLog table.
    /// </summary>
    public class TableDatabaseLog
    {
        public enum TransactionTypes
        {
            Part = 0,
            Quote = 1
        }

        public string ErrorMessage { get; set; }

        public bool AddEntry(string setUserName, int setTransactionType, string setItem1, string setItem2, string setDescription)
        {
            const string sql = "INSERT INTO DatabaseLog (UserName, TransactionType, Item1, Item2, Description, DateChanged) VALUES (@UserName, @TransactionType, @Item1, @Item2, @Description, @DateChanged)";
            try
            {
                using (SqlConnection connection = new SqlConnection(new Table().SqlConnectString))
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@UserName", setUserName ?? string.Empty);
                    command.Parameters.AddWithValue("@TransactionType", setTransactionType);
                    command.Parameters.AddWithValue("@Item1", setItem1 ?? string.Empty);
                    command.Parameters.AddWithValue("@Item2", setItem2 ?? string.Empty);
                    command.Parameters.AddWithValue("@Description", setDescription ?? string.Empty);
                    command.Parameters.AddWithValue("@DateChanged", DateTime.Now);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            return true;
        }
    }
}
