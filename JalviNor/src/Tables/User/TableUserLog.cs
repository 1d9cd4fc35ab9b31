/*
 * Appends audit rows to the UserLog table, each holding a user name, a status code, today's date
 * and the event text.
 */
using System;
using System.Globalization;

namespace JalviNor.Tables.User
{
    public class TableUserLog
    {
        public const int StatusCodeClose = 0;
        public const int StatusCodeOpen = 1;
        public const int StatusCodeReject = 3;
        public const int StatusCodeSystem = 4;



        public TableUserLog()
        {
        }

        public int GetStatusCodeSystem()
        {
            return StatusCodeSystem;
        }

        public bool AddEntry(string userName, int statusCode, string eventText)
        {
            string todayText;
            string sql;

            // Midnight of the current day in invariant-culture format, so entries carry the date
            // only.
            todayText = DateTime.Today.ToString(CultureInfo.InvariantCulture);

            sql = string.Format("{0},{1},'{2}',{3}", StringFunctions.ConvertToDoubleQuotes(userName), statusCode, todayText, StringFunctions.ConvertToDoubleQuotes(eventText));

            Table table = new Table();

            // The store result is ignored, so AddEntry returns true even when the insert fails.
            table.StoreData("UserLog", string.Empty, sql);

            return true;
        }

    }
}
