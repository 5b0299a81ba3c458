// Stand-in for SQL Server's System.Data.SqlClient: no SQL Server runs here, so these classes hand
// every call on to SQLite. The connection string's Data Source names the SQLite file, "select top N
// ..." runs as "select ... limit N", and bracketed names and @ parameters pass through as given.
// Only the members that the program calls are here.
using System;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal readonly SQLiteConnection Connection;

        public SqlConnection(string connectionString)
        {
            Connection = new SQLiteConnection(connectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class SqlCommand : IDisposable
    {
        private static readonly Regex SelectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly SQLiteCommand _command;

        public SqlCommand(string sql, SqlConnection connection)
        {
            _command = new SQLiteCommand(SelectTop.Replace(sql, "select $2 limit $1;"), connection.Connection);
            Parameters = new SqlParameterCollection(_command.Parameters);
        }

        public int CommandTimeout
        {
            get { return _command.CommandTimeout; }
            set { _command.CommandTimeout = value; }
        }

        public SqlParameterCollection Parameters { get; private set; }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(_command.ExecuteReader());
        }

        public void Dispose()
        {
            _command.Dispose();
        }
    }

    public class SqlParameterCollection
    {
        private readonly SQLiteParameterCollection _parameters;

        internal SqlParameterCollection(SQLiteParameterCollection parameters)
        {
            _parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            _parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlDataReader : IDisposable
    {
        private readonly SQLiteDataReader _reader;

        internal SqlDataReader(SQLiteDataReader reader)
        {
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
