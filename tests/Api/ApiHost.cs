using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalviNor;
using Microsoft.Data.SqlClient;

namespace Tests.Api
{
    /// <summary>
    /// Runs the cost API as the CAD host does (stubs/CadHost: settings, costimator_cs.costimator,
    /// EldaFen.Interop.Costimator), on rows the test puts in the database.
    /// </summary>
    public sealed class ApiHost
    {
        static ApiHost() => CadHost.Program.SetDatabaseFromSettings();

        private readonly CadHost.Program host = new CadHost.Program();

        /// <summary>Types of the windows that opened during the calls, in order.</summary>
        public readonly List<string> Windows = new List<string>();

        /// <summary>The texts of the message boxes shown during the calls (Mono's message box form).</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Calls a member as the CadHost command line does and returns what it printed. A window
        /// that opens is handed to onWindow (which may fill it and close it); one left open is closed.
        /// </summary>
        public string Call(string member, params string[] args) => Call(null, member, args);

        public string Call(Action<Form> onWindow, string member, params string[] args)
        {
            var output = new StringWriter();
            var seen = new HashSet<Form>();
            // A thread-pool timer: 002 runs some calls on a worker thread and joins it, so the
            // calling thread pumps no messages while a dialog of the worker's is open.
            using (new System.Threading.Timer(_ => Sweep(onWindow, seen), null, 300, 300))
                host.Call(member, args, output);
            return output.ToString();
        }

        private void Sweep(Action<Form> onWindow, HashSet<Form> seen)
        {
            lock (seen)
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && f.Visible).ToList())
                {
                    if (!seen.Add(form))
                    {
                        form.BeginInvoke((Action)form.Close);
                        continue;
                    }
                    Windows.Add(form.GetType().Name);
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        Messages.Add((string)text.GetValue(form));
                    if (onWindow != null)
                        form.BeginInvoke(onWindow, form);
                }
            }
        }

        /// <summary>The value printed for name ("name = value") in a call's output, or null.</summary>
        public static string Value(string output, string name) =>
            output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => l.StartsWith(name + " = ", StringComparison.Ordinal))
                .Select(l => l.Substring(name.Length + 3)).FirstOrDefault();

        public static void Sql(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
                command.ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
                return command.ExecuteScalar();
        }

        /// <summary>The rows a query returns: columns joined by ",", rows by ";".</summary>
        public static string Rows(string sql, params object[] values)
        {
            var rows = new List<string>();
            using (var command = Command(sql, values))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(string.Join(",", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader[i], System.Globalization.CultureInfo.InvariantCulture))));
            return string.Join(";", rows);
        }

        /// <summary>Inserts one row: columns and values in pairs.</summary>
        public static void Insert(string table, params object[] pairs)
        {
            var columns = Enumerable.Range(0, pairs.Length / 2).Select(i => (string)pairs[2 * i]).ToList();
            Sql("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" +
                string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")",
                Enumerable.Range(0, pairs.Length / 2).Select(i => pairs[2 * i + 1]).ToArray());
        }

        private static SqlCommand Command(string sql, object[] values)
        {
            var connection = new SqlConnection(new DatabaseInit().BuildDatabaseConnectionSql());
            var command = new SqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            connection.Open();
            command.Disposed += (s, e) => connection.Dispose();
            return command;
        }
    }
}
