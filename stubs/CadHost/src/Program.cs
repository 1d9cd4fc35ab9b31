// Stand-in for the CAD system that hosts the add-in (not rebuilt here). It does only the host's
// part: it points the cost engine at the database named in its own settings (CadHost.exe.config),
// stores the site's part-lock policy there (see SetUserLockPolicy),
// creates costimator_cs.costimator (and EldaFen.Interop.Costimator for the members that 002 does
// not wrap), and calls the members named on its command line.
//
//   CadHost.exe Member [arg ...] [+ Member [arg ...]] ...
//
// A member is looked up on costimator_cs.costimator first, then on EldaFen.Interop.Costimator;
// "Costimator.Member" calls the latter directly. The two are separate engine instances, each with
// its own open part. "null" passes a null string. Each call prints its result, its out values and
// GetErrorMessage(); a call that throws prints the exception.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using JalviNor;

namespace CadHost
{
    public class Program
    {
        private readonly costimator_cs.costimator costimator;
        private readonly EldaFen.Interop.Costimator api;

        public Program()
        {
            costimator = new costimator_cs.costimator();
            api = new EldaFen.Interop.Costimator();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: CadHost.exe Member [arg ...] [+ Member [arg ...]] ...");
                return 2;
            }

            SetDatabaseFromSettings();
            var program = new Program();
            int exitCode = 0;
            var call = new List<string>();
            foreach (string arg in args.Concat(new[] { "+" }))
            {
                if (arg != "+")
                {
                    call.Add(arg);
                    continue;
                }

                if (call.Count > 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(program.Call(call[0], call.Skip(1).ToArray(), Console.Out)))
                            exitCode = 1;
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine(call[0] + " threw " + e.InnerException);
                        exitCode = 1;
                    }
                }
                call.Clear();
            }

            return exitCode;
        }

        /// <summary>
        /// Reads the database settings from CadHost.exe.config, wherever CadHost is loaded from.
        /// </summary>
        public static void SetDatabaseFromSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location).AppSettings.Settings;
            SetDatabase(settings["DatabaseServer"].Value, settings["DatabaseName"].Value, settings["DatabaseUser"].Value,
                settings["DatabasePassword"].Value);
            SetUserLockPolicy();
        }

        /// <summary>
        /// Stores the site's company policy UserAccount / ForceUniqueForEachUserFlag = Yes, under which
        /// the engine locks an opened part per user instead of per drive serial (read through WMI,
        /// which Mono lacks). A site's own setting, not a licence.
        /// </summary>
        public static void SetUserLockPolicy()
        {
            using var connection = new Microsoft.Data.SqlClient.SqlConnection(new DatabaseInit().BuildDatabaseConnectionSql());
            using var command = new Microsoft.Data.SqlClient.SqlCommand("DELETE FROM device_company_policy WHERE Family = @Family AND ValueName = @ValueName; " +
                "INSERT INTO device_company_policy (Family, ValueName, ItemType, SavedValue) VALUES (@Family, @ValueName, 'YesNo', 'Yes')", connection);
            command.Parameters.AddWithValue("@Family", "UserAccount");
            command.Parameters.AddWithValue("@ValueName", "ForceUniqueForEachUserFlag");
            connection.Open();
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Points the engine's database settings at the given server for this process, as the
        /// add-in's host does before it creates the engine.
        /// </summary>
        public static void SetDatabase(string setServerName, string setDatabaseName, string setUserName, string setUserPassword)
        {
            MyRegistry.SetDatabaseSkipRegistry();
            MyRegistry.SetDatabaseServerName(setServerName, false);
            MyRegistry.SetDatabaseCurrentDatabaseName(setDatabaseName, false);
            MyRegistry.SetDatabaseUserName(setUserName, false);
            MyRegistry.SetDatabaseUserPassword(setUserPassword, false);
            MyRegistry.SetDatabaseAuthenticationMode(MyRegistry.AuthenticationMode_SqlServer, false);
            // The installer's registry migrations are done, as on an installed machine.
            MyRegistry.MigrateRegUpdate8to11 = MyRegistry.MigrateRegUpdate11to12 = MyRegistry.MigrateRegUpdate12to14 = true;
        }

        /// <summary>
        /// Calls one member, writes its result, out values and error message, and returns the
        /// error message (empty on success).
        /// </summary>
        public string Call(string setMember, string[] setArguments, TextWriter output)
        {
            object target = costimator;
            string name = setMember;
            if (name.StartsWith("Costimator.", StringComparison.Ordinal))
            {
                target = api;
                name = name.Substring("Costimator.".Length);
            }

            MethodInfo method = Find(target, name, setArguments.Length);
            if (method == null && target == costimator)
                method = Find(target = api, name, setArguments.Length);
            if (method == null)
                throw new ArgumentException("No member " + setMember + " takes " + setArguments.Length + " argument(s).");

            ParameterInfo[] parameters = method.GetParameters();
            var values = new object[parameters.Length];
            int next = 0;
            for (int i = 0; i < parameters.Length; i++)
            {
                if (!parameters[i].IsOut)
                    values[i] = Convert(setArguments[next++], parameters[i].ParameterType);
            }

            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void))
                output.WriteLine(name + " = " + Show(result));
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut)
                    output.WriteLine(parameters[i].Name + " = " + Show(values[i]));
            }

            string error = target == costimator ? costimator.GetErrorMessage() : api.GetErrorMessage();
            output.WriteLine("GetErrorMessage() = " + error);
            return error;
        }

        private static MethodInfo Find(object target, string name, int argumentCount) =>
            target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                m.Name == name && m.GetParameters().Count(p => !p.IsOut) == argumentCount);

        private static object Convert(string value, Type type)
        {
            if (value == "null" && !type.IsValueType)
                return null;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static string Show(object value)
        {
            if (value is Array array)
                return "[" + string.Join(", ", array.Cast<object>()) + "]";
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
