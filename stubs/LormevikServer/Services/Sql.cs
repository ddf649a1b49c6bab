// Stand-in for the product's server: SQL Server stored procedures, played by PostgreSQL functions (Npgsql).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lormevik.SystemFramework.Exceptions;
using Npgsql;
using NpgsqlTypes;

namespace Lormevik.Server
{
    /// <summary>
    /// The add-ins send SQL Server connection strings; the database they name is a PostgreSQL
    /// database and its functions in the default schema are its stored procedures.
    /// </summary>
    internal static class Sql
    {
        /// <summary>
        /// Data Source (a local name stands for the configured server), Initial Catalog, User Id and
        /// Password carry over; Integrated Security signs in as the configured user.
        /// </summary>
        public static NpgsqlConnection Open(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Func<string[], string> get = keys => keys.Where(source.ContainsKey).Select(k => Convert.ToString(source[k])).FirstOrDefault();
            var settings = ConfigurationManager.AppSettings;
            string server = get(new[] { "Data Source", "Server", "Address" }) ?? ".";
            string[] hostAndPort = server.Split(',');
            bool local = new[] { ".", "(local)", "localhost", "127.0.0.1", Environment.MachineName }.Contains(hostAndPort[0], StringComparer.OrdinalIgnoreCase);
            string integrated = get(new[] { "Integrated Security", "Trusted_Connection" }) ?? string.Empty;
            bool windows = integrated.Equals("SSPI", StringComparison.OrdinalIgnoreCase) || integrated.Equals("true", StringComparison.OrdinalIgnoreCase) || integrated.Equals("yes", StringComparison.OrdinalIgnoreCase);
            var target = new NpgsqlConnectionStringBuilder
            {
                Host = local ? settings["PostgreSqlServer"] : hostAndPort[0],
                Port = hostAndPort.Length > 1 ? int.Parse(hostAndPort[1]) : int.Parse(settings["PostgreSqlPort"]),
                Database = get(new[] { "Initial Catalog", "Database" }),
                Username = windows ? settings["PostgreSqlUser"] : get(new[] { "User Id", "UID", "User" }),
                Password = windows ? settings["PostgreSqlPassword"] : get(new[] { "Password", "PWD" }),
            };
            var connection = new NpgsqlConnection(target.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (Exception e)
            {
                connection.Dispose();
                throw new LormevikSqlException("Cannot connect to the database " + target.Database + " on " + target.Host + ": " + e.Message);
            }
            return connection;
        }

        public static string[] Procedures(NpgsqlConnection connection)
        {
            using (var command = new NpgsqlCommand("SELECT p.proname FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = current_schema() AND p.prokind = 'f' ORDER BY p.proname", connection))
            using (var reader = command.ExecuteReader())
            {
                var names = new List<string>();
                while (reader.Read())
                    names.Add(reader.GetString(0));
                return names.ToArray();
            }
        }

        /// <summary>The procedure's input parameters in order: name, PostgreSQL type and .NET type.</summary>
        public static List<Parameter> Parameters(NpgsqlConnection connection, string procedure)
        {
            if (!Procedures(connection).Contains(procedure))
                throw new LormevikSqlException("The database has no stored procedure " + procedure + ".");
            const string query = "SELECT pa.parameter_name, pa.data_type FROM information_schema.parameters pa " +
                "JOIN information_schema.routines r ON r.specific_name = pa.specific_name AND r.specific_schema = pa.specific_schema " +
                "WHERE r.routine_schema = current_schema() AND r.routine_name = @procedure AND pa.parameter_mode = 'IN' ORDER BY pa.ordinal_position";
            using (var command = new NpgsqlCommand(query, connection))
            {
                command.Parameters.AddWithValue("procedure", procedure);
                using (var reader = command.ExecuteReader())
                {
                    var parameters = new List<Parameter>();
                    while (reader.Read())
                        parameters.Add(new Parameter(reader.GetString(0), reader.GetString(1)));
                    return parameters;
                }
            }
        }

        internal class Parameter
        {
            public readonly string Name;
            public readonly Type Type;
            public readonly NpgsqlDbType DbType;

            public Parameter(string name, string postgreSqlType)
            {
                Name = name;
                switch (postgreSqlType)
                {
                    case "integer": Type = typeof(int); DbType = NpgsqlDbType.Integer; break;
                    case "smallint": Type = typeof(int); DbType = NpgsqlDbType.Smallint; break;
                    case "bigint": Type = typeof(long); DbType = NpgsqlDbType.Bigint; break;
                    case "numeric": Type = typeof(double); DbType = NpgsqlDbType.Numeric; break;
                    case "real": Type = typeof(double); DbType = NpgsqlDbType.Real; break;
                    case "double precision": Type = typeof(double); DbType = NpgsqlDbType.Double; break;
                    case "boolean": Type = typeof(bool); DbType = NpgsqlDbType.Boolean; break;
                    case "uuid": Type = typeof(Guid); DbType = NpgsqlDbType.Uuid; break;
                    case "date": Type = typeof(DateTime); DbType = NpgsqlDbType.Date; break;
                    case "timestamp without time zone": Type = typeof(DateTime); DbType = NpgsqlDbType.Timestamp; break;
                    case "timestamp with time zone": Type = typeof(DateTime); DbType = NpgsqlDbType.TimestampTz; break;
                    default: Type = typeof(string); DbType = NpgsqlDbType.Text; break;
                }
            }

            public object Convert(object value)
            {
                if (value == null || value as string == string.Empty)
                    return DBNull.Value;
                if (Type == typeof(Guid))
                    return new Guid(value.ToString());
                object converted = System.Convert.ChangeType(value, Type, System.Globalization.CultureInfo.InvariantCulture);
                return DbType == NpgsqlDbType.Numeric ? (object)System.Convert.ToDecimal(converted) : converted;
            }
        }

        /// <summary>
        /// Runs the procedure with the named inputs ("@name" or "name"), each converted to its
        /// parameter's type and passed as a query parameter; inputs left out take their defaults.
        /// </summary>
        public static DataTable Execute(NpgsqlConnection connection, string procedure, IDictionary<string, object> inputs)
        {
            var parameters = Parameters(connection, procedure);
            using (var command = new NpgsqlCommand { Connection = connection })
            {
                var arguments = new List<string>();
                foreach (var input in inputs)
                {
                    var parameter = parameters.FirstOrDefault(p => p.Name == input.Key.TrimStart('@'));
                    if (parameter == null)
                        throw new LormevikSqlException("The stored procedure " + procedure + " has no parameter " + input.Key + ".");
                    arguments.Add(Quote(parameter.Name) + " => @p" + arguments.Count);
                    command.Parameters.Add(new NpgsqlParameter("p" + (arguments.Count - 1), parameter.DbType) { Value = parameter.Convert(input.Value) });
                }
                command.CommandText = "SELECT * FROM " + Quote(procedure) + "(" + string.Join(", ", arguments) + ")";
                var table = new DataTable(procedure);
                using (var reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        private static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
