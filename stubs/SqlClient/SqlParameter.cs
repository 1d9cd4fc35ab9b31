// Stand-in for Microsoft.Data.SqlClient.SqlParameter and its collection: hold the values that
// SqlCommand hands on to MySqlConnector as MySqlParameter; a table-valued parameter goes as JSON text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlParameter : DbParameter
    {
        private SqlDbType? sqlDbType;
        private DbType? dbType;

        public SqlParameter() { }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size = 0)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
            Size = size;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
            : this(parameterName, dbType, size)
        {
            Direction = direction;
            IsNullable = isNullable;
            SourceColumn = sourceColumn ?? string.Empty;
            SourceVersion = sourceVersion;
            Value = value;
        }

        public override string ParameterName { get; set; } = string.Empty;
        public override object Value { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override int Size { get; set; }
        public override bool IsNullable { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public string TypeName { get; set; } = string.Empty;

        public SqlDbType SqlDbType
        {
            get => sqlDbType ?? SqlDbType.NVarChar;
            set => sqlDbType = value;
        }

        public override DbType DbType
        {
            get => dbType ?? DbType.String;
            set => dbType = value;
        }

        public override void ResetDbType()
        {
            sqlDbType = null;
            dbType = null;
        }

        internal MySqlParameter ToMySql()
        {
            object value = Value;
            if (value is INullable nullable && nullable.IsNull) { value = DBNull.Value; }
            else if (value is SqlDateTime date) { value = date.Value; }
            if (value is DataTable table) { value = ToJson(table); }
            var result = new MySqlParameter { ParameterName = ParameterName, Direction = Direction, Size = Size, Value = value };
            if (value is string && sqlDbType == SqlDbType.Structured) { result.MySqlDbType = MySqlDbType.LongText; }
            else if (sqlDbType.HasValue) { result.MySqlDbType = Map(sqlDbType.Value); }
            else if (dbType.HasValue) { result.DbType = dbType.Value; }
            return result;
        }

        /// <summary>
        /// A table-valued parameter has no MariaDB counterpart: its rows go as a JSON array of
        /// objects (column name: value), which the procedure reads with JSON_TABLE.
        /// </summary>
        private static string ToJson(DataTable table)
        {
            var json = new StringBuilder("[");
            foreach (DataRow row in table.Rows)
            {
                json.Append(json.Length > 1 ? ",{" : "{");
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    json.Append(i > 0 ? "," : string.Empty).Append(Quote(table.Columns[i].ColumnName)).Append(':');
                    object v = row[i];
                    if (v == null || v is DBNull) { json.Append("null"); }
                    else if (v is bool b) { json.Append(b ? "true" : "false"); }
                    else if (v is DateTime d) { json.Append(Quote(d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture))); }
                    else if (v.GetType().IsPrimitive && !(v is char) || v is decimal) { json.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); }
                    else { json.Append(Quote(Convert.ToString(v, CultureInfo.InvariantCulture))); }
                }
                json.Append('}');
            }
            return json.Append(']').ToString();
        }

        private static string Quote(string text)
        {
            var quoted = new StringBuilder("\"");
            foreach (char ch in text)
            {
                if (ch == '"' || ch == '\\') { quoted.Append('\\').Append(ch); }
                else if (ch < ' ') { quoted.Append("\\u").Append(((int)ch).ToString("x4")); }
                else { quoted.Append(ch); }
            }
            return quoted.Append('"').ToString();
        }

        private static MySqlDbType Map(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Bit: return MySqlDbType.Bool;
                case SqlDbType.TinyInt: return MySqlDbType.UByte;
                case SqlDbType.SmallInt: return MySqlDbType.Int16;
                case SqlDbType.Int: return MySqlDbType.Int32;
                case SqlDbType.BigInt: return MySqlDbType.Int64;
                case SqlDbType.Real: return MySqlDbType.Float;
                case SqlDbType.Float: return MySqlDbType.Double;
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return MySqlDbType.Decimal;
                case SqlDbType.Date: return MySqlDbType.Date;
                case SqlDbType.DateTime:
                case SqlDbType.DateTime2:
                case SqlDbType.SmallDateTime: return MySqlDbType.DateTime;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image: return MySqlDbType.Blob;
                case SqlDbType.UniqueIdentifier: return MySqlDbType.Guid;
                default: return MySqlDbType.VarChar;
            }
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        public new SqlParameter this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public new SqlParameter this[string parameterName]
        {
            get => items[IndexOf(parameterName)];
            set => items[IndexOf(parameterName)] = value;
        }

        public SqlParameter Add(SqlParameter value)
        {
            items.Add(value);
            return value;
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType) => Add(new SqlParameter(parameterName, sqlDbType));

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size) => Add(new SqlParameter(parameterName, sqlDbType, size));

        public SqlParameter AddWithValue(string parameterName, object value) => Add(new SqlParameter(parameterName, value));

        public override int Add(object value)
        {
            items.Add((SqlParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) { Add(value); }
        }

        public override int Count => items.Count;
        public override object SyncRoot => ((ICollection)items).SyncRoot;
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as SqlParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as SqlParameter);

        public override int IndexOf(string parameterName)
        {
            string name = Bare(parameterName);
            return items.FindIndex(p => string.Equals(Bare(p.ParameterName), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) => items.Insert(index, (SqlParameter)value);
        public override void Remove(object value) => items.Remove(value as SqlParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => this[parameterName] = (SqlParameter)value;

        private static string Bare(string name) => (name ?? string.Empty).TrimStart('@');
    }
}
