// Stand-in for the maker's business and data layer (BrariVan.Core.DataAccess): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using BrariVan.Core.Credential;
using Mono.Data.Sqlite;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// A session on the SQLite database. Connect opens it; writes run in a transaction that SaveChanges
    /// commits; Close (or Dispose) rolls back what was not saved and closes the connection.
    /// A database file that does not exist yet is created with the schema and the sample data
    /// (Data/schema.sql and Data/sample.sql, embedded in this assembly).
    /// </summary>
    public class DBSession : IDisposable
    {
        /// <summary>The environment variable that names the database file.</summary>
        public const string DatabaseVariable = "BRARIVAN_DATABASE";

        /// <summary>How dates are written to and compared in the database.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly object CreateLock = new object();
        private static string _databasePath;

        private SqliteConnection _connection;
        private SqliteTransaction _transaction;

        private DBSession(Credentials credentials)
        {
            Credentials = credentials;
        }

        /// <summary>
        /// The database file: set by the program or a test; otherwise from BRARIVAN_DATABASE, otherwise
        /// BrariVan/TechnicianClient.sqlite under the user's local application data.
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                if (string.IsNullOrEmpty(_databasePath))
                {
                    string path = Environment.GetEnvironmentVariable(DatabaseVariable);
                    if (string.IsNullOrEmpty(path))
                    {
                        path = Path.Combine(Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BrariVan"),
                            "TechnicianClient.sqlite");
                    }
                    _databasePath = path;
                }
                return _databasePath;
            }
            set { _databasePath = value; }
        }

        public static DBSession OpenNew(Credentials credentials)
        {
            return new DBSession(credentials);
        }

        public Credentials Credentials { get; private set; }

        public bool IsOpen
        {
            get { return _connection != null; }
        }

        public DBSession Connect()
        {
            if (_connection == null)
            {
                string path = DatabasePath;
                EnsureDatabase(path);
                _connection = Open(path);
            }
            return this;
        }

        public void SaveChanges()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction.Dispose();
                _transaction = null;
            }
        }

        public void Close()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction.Dispose();
                _transaction = null;
            }
            if (_connection != null)
            {
                _connection.Close();
                _connection.Dispose();
                _connection = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Runs a query; arguments are bound to @p0, @p1, ... (dates as DateFormat text).</summary>
        public DataTable Query(string sql, params object[] args)
        {
            using (SqliteCommand command = CreateCommand(sql, args))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Runs a query and gives the first column of the first row (null when none).</summary>
        public object Scalar(string sql, params object[] args)
        {
            using (SqliteCommand command = CreateCommand(sql, args))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Runs a statement that changes data, inside the session's transaction (begun when needed).</summary>
        public int Execute(string sql, params object[] args)
        {
            if (_transaction == null)
            {
                _transaction = Connection.BeginTransaction();
            }
            using (SqliteCommand command = CreateCommand(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>The row id of the last row inserted through this session.</summary>
        public long LastInsertId
        {
            get { return Convert.ToInt64(Scalar("SELECT last_insert_rowid()")); }
        }

        /// <summary>The names of the columns of a table or view (empty when there is none of that name).</summary>
        public IList<string> GetColumnNames(string tableName)
        {
            List<string> names = new List<string>();
            if (!IsIdentifier(tableName))
            {
                return names;
            }
            foreach (DataRow row in Query("PRAGMA table_info(" + tableName + ")").Rows)
            {
                names.Add(Convert.ToString(row["name"]));
            }
            return names;
        }

        /// <summary>Whether a name can stand in SQL text as a table or column name.</summary>
        public static bool IsIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!(c == '_' || (c < 128 && char.IsLetterOrDigit(c))))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>A value as a SQL literal (text quoted, dates as DateFormat text, numbers invariant).</summary>
        public static string ToSqlLiteral(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            if (value is DateTime)
            {
                value = ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            if (value is string || value is char)
            {
                return "'" + value.ToString().Replace("'", "''") + "'";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private SqliteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    throw new InvalidOperationException("The session is not connected.");
                }
                return _connection;
            }
        }

        private SqliteCommand CreateCommand(string sql, object[] args)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = _transaction;
            for (int i = 0; args != null && i < args.Length; i++)
            {
                object value = args[i];
                if (value is DateTime)
                {
                    value = ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
                }
                else if (value is bool)
                {
                    value = (bool)value ? 1 : 0;
                }
                command.Parameters.Add(new SqliteParameter("@p" + i, value ?? DBNull.Value));
            }
            return command;
        }

        private static SqliteConnection Open(string path)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Version=3;");
            connection.Open();
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA busy_timeout = 10000; PRAGMA foreign_keys = ON;";
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>Creates the database file with the schema and the sample data when it does not exist.</summary>
        private static void EnsureDatabase(string path)
        {
            if (File.Exists(path))
            {
                return;
            }
            lock (CreateLock)
            {
                if (File.Exists(path))
                {
                    return;
                }
                string directory = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string building = path + ".new";
                if (File.Exists(building))
                {
                    File.Delete(building);
                }
                SqliteConnection connection = Open(building);
                try
                {
                    using (SqliteTransaction transaction = connection.BeginTransaction())
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        command.CommandText = ReadScript("schema.sql") + ReadScript("sample.sql");
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "PRAGMA journal_mode = WAL";
                        command.ExecuteScalar();
                    }
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
                File.Move(building, path);
            }
        }

        private static string ReadScript(string name)
        {
            Assembly assembly = typeof(DBSession).Assembly;
            using (Stream stream = assembly.GetManifestResourceStream("BrariVan.Data." + name))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("The database script " + name + " is not embedded in " + assembly.GetName().Name + ".");
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd() + "\n";
                }
            }
        }
    }

}
