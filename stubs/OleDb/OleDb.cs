// Stand-in for System.Data.OleDb with the Jet (Access) provider, which does not run off Windows
// (under Mono every OleDb call throws "OleDb is not implemented"). It holds only the members the
// library calls and hands the library's own SQL to an SQLite file through Mono.Data.Sqlite:
// positional '?' parameters, Jet's 1-based MID(text, start, length), and Char(n), Integer and
// Double columns read back as String, Int32 and Double, as Jet gives them. Every database error
// becomes an OleDbException.
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbException : Exception
    {
        internal OleDbException(Exception inner) : base(inner.Message, inner) { }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>Jet's MID(text, start[, length]), 1-based.</summary>
    [SqliteFunction(Name = "MID", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class JetMid : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            string text = Convert.ToString(args[0]);
            int start = Math.Max(Convert.ToInt32(args[1]) - 1, 0);
            if (start >= text.Length) return "";
            int length = args.Length > 2 ? Convert.ToInt32(args[2]) : text.Length;
            return text.Substring(start, Math.Min(length, text.Length - start));
        }
    }

    public class OleDbConnection
    {
        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetMid));
        }

        private readonly string connectionString;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>The file named by the Jet connection string's Data Source, with '/' for '\'.</summary>
        internal static string DataSourceOf(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Replace('\\', '/');
            }
            throw new ArgumentException("No Data Source in the connection string");
        }

        public void Open()
        {
            if (Sqlite != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string file = DataSourceOf(connectionString);
            if (!IO.File.Exists(file))
                throw new OleDbException(new IO.FileNotFoundException("Could not find file '" + file + "'."));
            Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=30");
            Translate(() => Sqlite.Open());
        }

        public void Close()
        {
            if (Sqlite == null) return;
            Sqlite.Close();
            Sqlite = null;
        }

        public OleDbCommand CreateCommand()
        {
            // CommandText starts as null here, whereas the library's command reads an unset text
            // back as an empty string.
            return new OleDbCommand(null, this);
        }

        /// <summary>The user tables, as rows of TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Only the Tables schema works in this stub, unlike the library, which answers the
            // other OleDbSchemaGuid rowsets too.
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Only OleDbSchemaGuid.Tables is supported");
            // Only four columns here, with every table typed TABLE; Jet's rowset also has
            // TABLE_GUID, DESCRIPTION, DATE_CREATED and more, and gives system tables and views
            // their own types.
            DataTable tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_CATALOG");
            tables.Columns.Add("TABLE_SCHEMA");
            tables.Columns.Add("TABLE_NAME");
            tables.Columns.Add("TABLE_TYPE");
            // Only the name and type restrictions are applied here; catalog and schema
            // restrictions are ignored.
            object name = restrictions != null && restrictions.Length > 2 ? restrictions[2] : null;
            object type = restrictions != null && restrictions.Length > 3 ? restrictions[3] : null;
            if (type != null && type.ToString() != "TABLE")
                return tables;
            OleDbCommand cmd = new OleDbCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name", this);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (name == null || name.ToString() == reader[0].ToString())
                    tables.Rows.Add(null, null, reader[0], "TABLE");
            }
            reader.Close();
            return tables;
        }

        internal static T Translate<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }

        internal static void Translate(Action action)
        {
            Translate<object>(() => { action(); return null; });
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>Jet binds parameters by position; the name is not used.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText;
        public OleDbConnection Connection;
        public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        /// <summary>The SQLite command for this text, each '?' outside quotes becoming @pN.</summary>
        private SqliteCommand Prepare()
        {
            if (Connection == null || Connection.Sqlite == null)
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
            StringBuilder sql = new StringBuilder();
            char quote = '\0';
            int n = 0;
            foreach (char c in CommandText)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '?')
                {
                    sql.Append("@p" + n++);
                    continue;
                }
                sql.Append(c);
            }
            SqliteCommand cmd = new SqliteCommand(sql.ToString(), Connection.Sqlite);
            for (int i = 0; i < Parameters.Values.Count; i++)
                cmd.Parameters.AddWithValue("@p" + i, Parameters.Values[i] ?? DBNull.Value);
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            return OleDbConnection.Translate(() =>
            {
                using (SqliteCommand cmd = Prepare())
                    return cmd.ExecuteNonQuery();
            });
        }

        public OleDbDataReader ExecuteReader()
        {
            return OleDbConnection.Translate(() =>
            {
                SqliteCommand cmd = Prepare();
                return new OleDbDataReader(cmd, cmd.ExecuteReader());
            });
        }

        /// <summary>
        /// Does nothing in this stub, unlike the library's command, which releases its provider
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private readonly Type[] types;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
            types = new Type[reader.FieldCount];
            for (int i = 0; i < types.Length; i++)
                types[i] = JetType(reader.GetDataTypeName(i));
        }

        internal int FieldCount
        {
            get { return types.Length; }
        }

        internal string GetName(int i)
        {
            return reader.GetName(i);
        }

        internal Type GetFieldType(int i)
        {
            return types[i];
        }

        /// <summary>The .NET type Jet gives a column of this declared type.</summary>
        private static Type JetType(string declared)
        {
            string t = (declared ?? "").ToUpperInvariant();
            // Any declared type containing INT maps to Int32, so a SMALLINT column reads as Int32
            // here, not as Jet's Int16.
            if (t.Contains("INT")) return typeof(int);
            if (t.Contains("DOUBLE") || t.Contains("REAL") || t.Contains("FLOAT")) return typeof(double);
            // Every other declared type, dates and currency included, reads back as String here,
            // where Jet gives DateTime, Decimal, Boolean and so on.
            return typeof(string);
        }

        public bool Read()
        {
            return OleDbConnection.Translate(() => reader.Read());
        }

        public object this[int i]
        {
            get
            {
                object value = reader.GetValue(i);
                if (value == null || value is DBNull) return DBNull.Value;
                return Convert.ChangeType(value, types[i], Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Closes the reader and frees its statement, so that closing the connection releases the file.</summary>
        public void Close()
        {
            reader.Close();
            command.Dispose();
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;
        public bool AcceptChangesDuringFill = true;
        internal bool HasBuilder;
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            connectionString = selectConnectionString;
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }

        /// <summary>Runs SelectCommand and adds its columns (even with no rows) and rows to the table.</summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection cn = SelectCommand.Connection;
            // This always opens, so Fill throws here on a connection that is already open, whereas
            // the library leaves an open connection open and closes only one it opened itself.
            cn.Open();
            try
            {
                OleDbDataReader reader = SelectCommand.ExecuteReader();
                int[] ordinals = new int[reader.FieldCount];
                for (int i = 0; i < ordinals.Length; i++)
                {
                    string name = reader.GetName(i);
                    if (!dataTable.Columns.Contains(name))
                        dataTable.Columns.Add(name, reader.GetFieldType(i));
                    ordinals[i] = dataTable.Columns[name].Ordinal;
                }
                int count = 0;
                dataTable.BeginLoadData();
                while (reader.Read())
                {
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < ordinals.Length; i++)
                        row[ordinals[i]] = reader[i];
                    dataTable.Rows.Add(row);
                    if (AcceptChangesDuringFill)
                        row.AcceptChanges();
                    count++;
                }
                dataTable.EndLoadData();
                reader.Close();
                return count;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Writes the table's added rows into the table SelectCommand reads. Like Jet's command
        /// builder on a table without a key, it cannot write changed or deleted rows.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            List<DataRow> added = new List<DataRow>();
            foreach (DataRow row in dataTable.Rows)
            {
                // Changed or deleted rows throw here even when the table has a key, whereas the
                // library's builder would write them.
                if (row.RowState == DataRowState.Added)
                    added.Add(row);
                else if (row.RowState != DataRowState.Unchanged)
                    throw new InvalidOperationException("Dynamic SQL generation for the UpdateCommand is not supported against a SelectCommand that does not return any key column information.");
            }
            if (added.Count == 0) return 0;
            if (!HasBuilder)
                throw new InvalidOperationException("Update requires a valid InsertCommand when passed DataRow collection with new rows.");
            string text = SelectCommand.CommandText;
            int from = text.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            string table = text.Substring(from + 6).Trim().Split(' ')[0];
            List<string> columns = new List<string>();
            foreach (DataColumn c in dataTable.Columns)
                columns.Add("[" + c.ColumnName + "]");
            OleDbConnection cn = new OleDbConnection(connectionString);
            cn.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
                    + string.Join(", ", columns.ConvertAll(c => "?")) + ")", cn);
                foreach (DataRow row in added)
                {
                    cmd.Parameters.Clear();
                    foreach (object value in row.ItemArray)
                        cmd.Parameters.AddWithValue(null, value);
                    cmd.ExecuteNonQuery();
                    row.AcceptChanges();
                }
                return added.Count;
            }
            finally
            {
                cn.Close();
            }
        }
    }

    public class OleDbCommandBuilder
    {
        /// <summary>
        /// Only flags the adapter, unlike the library's builder, which generates INSERT, UPDATE and
        /// DELETE commands from the select's schema.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            if (adapter != null)
                adapter.HasBuilder = true;
        }
    }
}
