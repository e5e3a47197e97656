// Stand-in for SQL Server, which does not run here: an ADO.NET provider (factory, connection, command,
// parameters, transaction, reader) over SQLite through Mono's Mono.Data.Sqlite. The connection string is
// a SQLite one ("Data Source=/path/file.db"); the connection reports SQL Server 2008 R2, so LINQ to SQL
// writes SQL 2008 statements, which TSql.cs turns into SQLite. The database's own routines (functions and
// stored procedures) are the database's code, which the project does not hold: see TSql.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();
        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new StandInParameter();
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        HashSet<string> textColumns;

        static StandInConnection() => TSql.RegisterFunctions();
        public StandInConnection() { }
        public StandInConnection(string connectionString) => ConnectionString = connectionString;

        // SQLite keeps several readers open on one connection; saying so keeps LINQ to SQL from buffering them.
        public override string ConnectionString
        {
            get => Inner.ConnectionString + (Inner.ConnectionString.IndexOf("MultipleActiveResultSets", StringComparison.OrdinalIgnoreCase) < 0 ? ";MultipleActiveResultSets=True" : "");
            set => Inner.ConnectionString = value;
        }
        /// <summary>
        /// Always "main", SQLite's name for its database; SqlConnection reports the current
        /// database, the one from the connection string or set by ChangeDatabase.
        /// </summary>
        public override string Database => "main";
        public override string DataSource => Inner.DataSource;
        /// <summary>
        /// A fixed value whether open or closed; SqlConnection reports the version of the server it
        /// is connected to and throws while the connection is closed.
        /// </summary>
        public override string ServerVersion => "10.50.1600.1";
        public override ConnectionState State => Inner.State;
        internal bool Created;

        // LINQ to SQL's DatabaseExists asks this: the database exists once it has tables or was just created.
        public override void ChangeDatabase(string databaseName)
        {
            // The databaseName argument is ignored and no database is switched, whereas
            // SqlConnection makes the named database current.
            using (var c = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'", Inner))
                if (!Created && Convert.ToInt64(c.ExecuteScalar()) == 0) throw new InvalidOperationException("No tables in " + DataSource);
        }
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        protected override DbProviderFactory DbProviderFactory => SqlServerStandInFactory.Instance;
        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
        /// <summary>
        /// The isolationLevel argument is ignored and the SQLite transaction starts at its own
        /// level; SqlConnection opens the transaction at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new StandInTransaction(this, Inner.BeginTransaction());
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }

        // Names of the text columns of all tables, for telling string '+' from numeric '+'; null after DDL.
        internal HashSet<string> TextColumns
        {
            get
            {
                if (textColumns != null) return textColumns;
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (var c = new SqliteCommand("SELECT p.name FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND p.type = 'TEXT'", Inner))
                using (var r = c.ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                return textColumns = names;
            }
            set => textColumns = value;
        }
    }

    sealed class StandInTransaction : DbTransaction
    {
        readonly StandInConnection connection;
        readonly SqliteTransaction inner;
        internal StandInTransaction(StandInConnection connection, SqliteTransaction inner) { this.connection = connection; this.inner = inner; }
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => inner.IsolationLevel;
        public override void Commit() => inner.Commit();
        public override void Rollback() => inner.Rollback();
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        readonly StandInParameters parameters = new StandInParameters();
        StandInConnection connection;

        public override string CommandText { get; set; }
        /// <summary>
        /// Stored but never applied, and 0 unless set; SqlCommand defaults to 30 seconds and stops
        /// a command that runs longer.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => connection; set => connection = (StandInConnection)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Cancel and Prepare do nothing here; SqlCommand.Cancel tries to stop a running command
        /// and Prepare readies the command on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new StandInParameter();

        public override int ExecuteNonQuery() { using (var r = ExecuteDbDataReader(CommandBehavior.Default)) return r.RecordsAffected; }
        public override object ExecuteScalar() { using (var r = ExecuteDbDataReader(CommandBehavior.Default)) return r.Read() ? r.GetValue(0) : null; }

        // Runs the translated batch statement by statement; the reader is the last statement's.
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var statements = TSql.Translate(CommandText, parameters, connection);
            if (statements.Count == 0) statements.Add("SELECT NULL WHERE 0");
            int affected = 0;
            for (int i = 0; ; i++)
            {
                var c = new SqliteCommand(statements[i], connection.Inner);
                foreach (Match m in Regex.Matches(statements[i], @"@\w+"))
                {
                    var p = parameters.Find(m.Value);
                    if (p != null && !c.Parameters.Contains(m.Value)) c.Parameters.Add(new SqliteParameter(m.Value, TSql.ToSqlite(p.Value)));
                }
                if (i == statements.Count - 1) return new StandInReader(c, affected);
                using (c) affected += Math.Max(0, c.ExecuteNonQuery());
            }
        }
    }

    public sealed class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    sealed class StandInParameters : DbParameterCollection
    {
        readonly List<DbParameter> list = new List<DbParameter>();
        internal DbParameter Find(string name) => list.Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase));
        public override int Count => list.Count;
        public override object SyncRoot => list;
        public override int Add(object value) { list.Add((DbParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains((DbParameter)value);
        public override bool Contains(string value) => Find(value) != null;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        public override int IndexOf(object value) => list.IndexOf((DbParameter)value);
        public override int IndexOf(string parameterName) => list.IndexOf(Find(parameterName));
        public override void Insert(int index, object value) => list.Insert(index, (DbParameter)value);
        public override void Remove(object value) => list.Remove((DbParameter)value);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string parameterName) => list.Remove(Find(parameterName));
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string parameterName) => Find(parameterName);
        protected override void SetParameter(int index, DbParameter value) => list[index] = value;
        protected override void SetParameter(string parameterName, DbParameter value) => list[IndexOf(parameterName)] = value;
    }

    // Hands out the values SQLite stores (long, double, string, byte[]) as the types LINQ to SQL asks for.
    sealed class StandInReader : DbDataReader
    {
        static readonly IFormatProvider Inv = CultureInfo.InvariantCulture;
        readonly SqliteCommand command;
        readonly SqliteDataReader r;
        readonly int affected;
        internal StandInReader(SqliteCommand command, int affected) { this.command = command; r = command.ExecuteReader(); this.affected = affected; }

        public override int Depth => 0;
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => r.HasRows;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => affected + Math.Max(0, r.RecordsAffected);
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool Read() => r.Read();
        /// <summary>
        /// Always false, so only the last statement of a batch can be read; SqlDataReader moves on
        /// to the batch's next result set.
        /// </summary>
        public override bool NextResult() => false;
        public override void Close() { r.Close(); command.Dispose(); }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override string GetName(int ordinal) => r.GetName(ordinal);
        public override int GetOrdinal(string name) => r.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => r.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => r.GetFieldType(ordinal);
        public override bool IsDBNull(int ordinal) => r.IsDBNull(ordinal);
        public override object GetValue(int ordinal) => r.GetValue(ordinal);
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        /// <summary>
        /// The typed getters convert whatever SQLite stored, so a string "1" reads as true and a
        /// double reads as an int; SqlDataReader's getters do no conversion and throw
        /// InvalidCastException on a column of another type.
        /// </summary>
        public override bool GetBoolean(int ordinal) => GetValue(ordinal) is string s ? s == "1" || bool.TryParse(s, out var b) && b : GetDouble(ordinal) != 0;
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), Inv);
        public override char GetChar(int ordinal) => GetString(ordinal)[0];
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), Inv);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), Inv);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), Inv);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), Inv);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), Inv);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), Inv);
        public override string GetString(int ordinal) => GetValue(ordinal) as string ?? Convert.ToString(GetValue(ordinal), Inv);
        public override DateTime GetDateTime(int ordinal) => TSql.ToDateTime(GetValue(ordinal)).Value;
        public override Guid GetGuid(int ordinal) => GetValue(ordinal) is byte[] b ? new Guid(b) : new Guid(GetString(ordinal));
        /// <summary>
        /// GetBytes and GetChars throw here; SqlDataReader copies the asked range of a binary or
        /// text column into the buffer.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
    }
}
