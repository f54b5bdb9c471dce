/*
 * Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which is a Windows-only native
 * engine. The database file is a SQLite file reached through System.Data.SQLite. Only what the
 * program and FluentMigrator's SqlServerCe processor call is here: SqlCeEngine (CreateDatabase,
 * Compact) and the provider factory with its connection, command and data adapter. Commands
 * rewrite the SQL CE statements that processor sends so that SQLite runs them with the same result.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            SQLiteConnection.CreateFile(GetDatabaseFile(_connectionString));
        }

        /// <summary>Compacts the database and gives the file of the given connection string the compacted data.</summary>
        /// <remarks>SQLite compacts the file in place and the destination is a second name (hard link) for it,
        /// so that the connections other processes still hold (the UI's) stay on the file that is kept.</remarks>
        public void Compact(string destinationConnectionString)
        {
            using (var connection = new SqlCeConnection(_connectionString))
            using (var command = new SQLiteCommand("VACUUM; PRAGMA wal_checkpoint(TRUNCATE);", connection.Inner))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            // SQL CE writes a compacted database to the destination. Here the destination must be
            // a name that is still free, because link fails on an existing path, and failures
            // surface as IOException with the system error number. A null destination, which SQL
            // CE takes as compacting in place, throws here when its Data Source is read.
            if (link(GetDatabaseFile(_connectionString), GetDatabaseFile(destinationConnectionString)) != 0)
                throw new IOException("Compact failed: error " + Marshal.GetLastWin32Error());
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int link(string oldPath, string newPath);

        public void Dispose()
        {
        }

        internal static string GetDatabaseFile(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var file = (string)builder["Data Source"];
            var dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            return Path.GetFullPath(file.Replace("|DataDirectory|", dataDirectory + Path.DirectorySeparatorChar));
        }
    }

    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand();
        }

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlCeDataAdapter();
        }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString;

        internal readonly SQLiteConnection Inner = new SQLiteConnection();

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                // Only the Data Source reaches SQLite. Other SQL CE keywords, such as Password or
                // Max Database Size, are dropped, whereas SQL CE would apply them.
                Inner.ConnectionString = "Data Source=" + SqlCeEngine.GetDatabaseFile(value);
            }
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        public override void Close() => Inner.Close();

        public override void Open() => Inner.Open();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new SqlCeCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SQLiteCommand _inner = new SQLiteCommand();
        private SqlCeConnection _connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout { get => _inner.CommandTimeout; set => _inner.CommandTimeout = value; }

        public override CommandType CommandType { get => _inner.CommandType; set => _inner.CommandType = value; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get => _inner.UpdatedRowSource; set => _inner.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (SqlCeConnection)value;
                _inner.Connection = _connection?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbTransaction DbTransaction { get => _inner.Transaction; set => _inner.Transaction = (SQLiteTransaction)value; }

        public override void Cancel() => _inner.Cancel();

        public override int ExecuteNonQuery()
        {
            int result = 0;
            foreach (string statement in Translate(this.CommandText))
            {
                _inner.CommandText = statement;
                result = _inner.ExecuteNonQuery();
            }
            return result;
        }

        public override object ExecuteScalar()
        {
            _inner.CommandText = string.Join(";", Translate(this.CommandText));
            return _inner.ExecuteScalar();
        }

        /// <summary>
        /// This does nothing here, unlike SQL CE, which compiles the command before it runs.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            _inner.CommandText = string.Join(";", Translate(this.CommandText));
            return _inner.ExecuteReader(behavior);
        }

        /// <summary>Rewrites one SQL CE statement into the SQLite statements that do the same.</summary>
        private IEnumerable<string> Translate(string sql)
        {
            // N'...' literals are plain literals in SQLite.
            sql = Regex.Replace(sql, @"\bN'", "'");

            // Schema look-ups.
            Match m = Regex.Match(sql, @"FROM INFORMATION_SCHEMA\.TABLES WHERE TABLE_NAME = ('[^']*')");
            if (m.Success)
                return new[] { "SELECT * FROM sqlite_master WHERE type = 'table' AND name = " + m.Groups[1].Value };
            m = Regex.Match(sql, @"FROM INFORMATION_SCHEMA\.COLUMNS WHERE TABLE_NAME = ('[^']*') AND COLUMN_NAME = ('[^']*')");
            if (m.Success)
                return new[] { string.Format("SELECT * FROM pragma_table_info({0}) WHERE name = {1}", m.Groups[1].Value, m.Groups[2].Value) };
            m = Regex.Match(sql, @"FROM INFORMATION_SCHEMA\.INDEXES WHERE INDEX_NAME = ('[^']*')");
            if (m.Success)
                return new[] { "SELECT NULL FROM sqlite_master WHERE type = 'index' AND name = " + m.Groups[1].Value };

            // An IDENTITY key column is SQLite's INTEGER PRIMARY KEY AUTOINCREMENT.
            m = Regex.Match(sql, @"^CREATE TABLE .*\[(\w+)\] INT NOT NULL IDENTITY\(1,1\)", RegexOptions.Singleline);
            if (m.Success)
            {
                // For example, "[Id] INT NOT NULL IDENTITY(1,1)" becomes "[Id] INTEGER NOT NULL
                // PRIMARY KEY AUTOINCREMENT", and a separate ", CONSTRAINT [PK_x] PRIMARY KEY
                // ([Id])" is removed. SQLite takes only one primary key, so the constraint's name
                // is lost, unlike in SQL CE.
                sql = sql.Replace(string.Format("[{0}] INT NOT NULL IDENTITY(1,1)", m.Groups[1].Value), string.Format("[{0}] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT", m.Groups[1].Value));
                sql = Regex.Replace(sql, string.Format(@", CONSTRAINT \[\w+\] PRIMARY KEY \(\[{0}\]\)", m.Groups[1].Value), "");
            }
            sql = Regex.Replace(sql, @"\b(NONCLUSTERED|CLUSTERED) INDEX\b", "INDEX");

            // SQLite cannot add a constraint to a table: the table is built again with it.
            m = Regex.Match(sql, @"^ALTER TABLE \[(\w+)\] ADD (CONSTRAINT .*)$", RegexOptions.Singleline);
            if (m.Success)
                return RebuildWithConstraint(m.Groups[1].Value, m.Groups[2].Value);

            return new[] { sql };
        }

        private IEnumerable<string> RebuildWithConstraint(string table, string constraint)
        {
            _inner.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @table";
            _inner.Parameters.AddWithValue("@table", table);
            string create = (string)_inner.ExecuteScalar();
            _inner.Parameters.Clear();

            string temporary = table + "_rebuild";
            create = "CREATE TABLE [" + temporary + "]" + create.Substring(create.IndexOf('('));
            create = create.Substring(0, create.LastIndexOf(')')) + ", " + constraint + ")";
            return new[]
            {
                create,
                string.Format("INSERT INTO [{0}] SELECT * FROM [{1}]", temporary, table),
                string.Format("DROP TABLE [{0}]", table),
                string.Format("ALTER TABLE [{0}] RENAME TO [{1}]", temporary, table)
            };
        }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
    }
}
