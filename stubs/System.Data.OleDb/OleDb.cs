// Stand-in for the Access (Jet/ACE) OLE DB provider, which runs on Windows only: the members that
// accessDB calls, running the SQL as written on SQLite through Mono.Data.Sqlite. The connection
// string keeps its OLE DB form; its Data Source names the SQLite file (made when missing).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private SqliteConnection sqlite;
        /// <summary>
        /// Only Data Source is used, and a missing file is created, where the Jet provider throws
        /// instead.
        /// </summary>
        public OleDbConnection(String connectionString)
        {
            DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
            oleDb.ConnectionString = connectionString;
            SqliteConnectionStringBuilder file = new SqliteConnectionStringBuilder();
            file.DataSource = (String)oleDb["Data Source"];
            sqlite = new SqliteConnection(file.ConnectionString);
        }
        public OleDbCommand CreateCommand() { return new OleDbCommand(sqlite.CreateCommand()); }
        public void Open() { sqlite.Open(); }
        public void Close() { sqlite.Close(); }
    }

    public class OleDbCommand
    {
        private SqliteCommand sqlite;
        internal OleDbCommand(SqliteCommand command) { sqlite = command; }
        public String CommandText { get { return sqlite.CommandText; } set { sqlite.CommandText = value; } }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(sqlite.ExecuteReader()); }
        public int ExecuteNonQuery() { return sqlite.ExecuteNonQuery(); }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader sqlite;
        internal OleDbDataReader(SqliteDataReader reader) { sqlite = reader; }
        public int FieldCount { get { return sqlite.FieldCount; } }
        public bool Read() { return sqlite.Read(); }
        public object this[int i] { get { return sqlite[i]; } }
        public void Close() { sqlite.Close(); }
    }
}
