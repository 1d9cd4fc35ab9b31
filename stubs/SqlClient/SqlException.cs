// Stand-in for Microsoft.Data.SqlClient.SqlException: carries a MariaDB error with its number.
using System;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlException : DbException
    {
        private SqlException(MySqlException inner) : base(inner.Message, inner)
        {
            Number = inner.Number;
            HResult = inner.HResult;
        }

        /// <summary>The server's error number (MariaDB numbering).</summary>
        public int Number { get; }

        internal static T Wrap<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }
    }
}
