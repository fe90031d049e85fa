// Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb over an Access .mdb file), which
// exists only on Windows; Mono's System.Data.OleDb cannot open a connection. These classes keep the
// OleDb names and only the members that the project calls, and hand the SQL to SQLite through
// Mono.Data.Sqlite. What the code relies on from Jet and OleDb is kept: the connection string's
// Data Source is the database file; parameters bind by position (each @name or ? takes the next
// one); "select top N" gives the first N rows; integers come back as Int32, as Jet has no 64-bit
// integer; an SQL error surfaces as OleDbException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetStandIn
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            // Only the Data Source keyword is read in this stub; Provider, password and every
            // other keyword are dropped, whereas OleDbConnection hands them to the provider.
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = (string)builder["Data Source"] }.ConnectionString);
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            if (Inner.State != ConnectionState.Closed)
                throw new InvalidOperationException("The connection is already open.");
            OleDbException.Wrap(() => { Inner.Open(); return 0; });
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this);
        }
    }

    public sealed class OleDbTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection)
        {
            Connection = connection;
            Inner = connection.Inner.BeginTransaction();
        }

        public OleDbConnection Connection { get; private set; }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class OleDbParameter : ICloneable
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        public object Clone()
        {
            return new OleDbParameter(ParameterName, Value);
        }
    }

    public sealed class OleDbCommand
    {
        private static readonly Regex Placeholder = new Regex(@"'[^']*'|@\w+");
        /// <summary>
        /// The rewrite applies only to TOP right after the statement's first select, so a TOP in a
        /// subquery or after DISTINCT reaches SQLite unchanged, while Jet accepts both.
        /// </summary>
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);

        public OleDbCommand()
        {
            CommandType = CommandType.Text;
            Parameters = new List<OleDbParameter>();
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public List<OleDbParameter> Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return OleDbException.Wrap(() => { using (SqliteCommand command = Prepare()) return command.ExecuteNonQuery(); });
        }

        public object ExecuteScalar()
        {
            return OleDbException.Wrap(() => { using (SqliteCommand command = Prepare()) return OleDbDataReader.Jet(command.ExecuteScalar()); });
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return OleDbException.Wrap(() => new OleDbDataReader(Prepare().ExecuteReader(behavior)));
        }

        // Jet's SQL in SQLite's words: positional "?" placeholders, LIMIT for TOP.
        private SqliteCommand Prepare()
        {
            string sql = Placeholder.Replace(CommandText, m => m.Value[0] == '@' ? "?" : m.Value);
            Match top = Top.Match(sql);
            if (top.Success)
                sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
            SqliteCommand command = Connection.Inner.CreateCommand();
            command.CommandText = sql;
            if (Transaction != null)
                command.Transaction = Transaction.Inner;
            foreach (OleDbParameter parameter in Parameters)
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value ?? DBNull.Value });
            return command;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        // Jet has no 64-bit integer: SQLite's Int64 for count(), max() and the like comes back as Int32.
        internal static object Jet(object value)
        {
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        public object this[int i]
        {
            get { return Jet(inner.GetValue(i)); }
        }

        public object this[string name]
        {
            get { return this[inner.GetOrdinal(name)]; }
        }

        public bool Read()
        {
            return OleDbException.Wrap(() => inner.Read());
        }

        public bool IsDBNull(int i)
        {
            return inner.IsDBNull(i);
        }

        public int GetInt32(int i)
        {
            return (int)this[i];
        }

        public string GetString(int i)
        {
            return (string)this[i];
        }

        public byte GetByte(int i)
        {
            return (byte)this[i];
        }

        public bool GetBoolean(int i)
        {
            return (bool)this[i];
        }

        public DateTime GetDateTime(int i)
        {
            return (DateTime)this[i];
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }

        internal void FillTable(DataTable table)
        {
            for (int i = 0; i < inner.FieldCount; i++)
            {
                Type type = inner.GetFieldType(i);
                table.Columns.Add(inner.GetName(i), type == typeof(long) ? typeof(int) : type);
            }
            while (Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < inner.FieldCount; i++)
                    row[i] = this[i];
                table.Rows.Add(row);
            }
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        // Like ADO.NET's adapter, opens a closed connection for the fill and closes it again.
        public int Fill(DataSet dataSet, string srcTable)
        {
            OleDbConnection connection = selectCommand.Connection;
            bool opened = connection.State == ConnectionState.Closed;
            if (opened)
                connection.Open();
            try
            {
                // Tables.Add throws when the DataSet already holds a table of that name, whereas
                // the ADO.NET adapter's Fill adds rows to the existing table.
                DataTable table = dataSet.Tables.Add(srcTable);
                using (OleDbDataReader reader = selectCommand.ExecuteReader(CommandBehavior.Default))
                    reader.FillTable(table);
                return table.Rows.Count;
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }
    }

    /// <summary>
    /// Derives from ExternalException directly, so unlike the library's OleDbException, which is a
    /// DbException, it is not caught by a DbException handler.
    /// </summary>
    public sealed class OleDbException : ExternalException
    {
        private OleDbException(string message, Exception inner) : base(message, inner)
        {
        }

        internal static T Wrap<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }
    }
}
