// Stand-in for the Jet OLE DB provider, which Mono does not have ("OleDb is not implemented.").
// It is compiled into WelveDex.dll off Windows only (src/WelveDex.csproj), where these two
// classes take the place of Mono's System.Data.OleDb ones; on Windows the real provider is used.
// All SQL goes to SQLite through Mono.Data.Sqlite: the file that Data Source names is read as a
// SQLite database, and, as with Jet, a missing file is an error when the connection opens. The
// Provider and the Jet password are carried in the connection string but not used.
namespace System.Data.OleDb
{
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get { return this.GetString("Provider"); }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { return this.GetString("Data Source"); }
            set { this["Data Source"] = value; }
        }

        private string GetString(string keyword)
        {
            object value;
            return this.TryGetValue(keyword, out value) ? value.ToString() : string.Empty;
        }
    }

    public class OleDbConnection : DbConnection
    {
        private readonly SqliteConnection _sqlite = new SqliteConnection();
        private string _connectionString;

        public OleDbConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return this._connectionString; }
            set
            {
                var sqlite = new SqliteConnectionStringBuilder();
                sqlite.DataSource = new OleDbConnectionStringBuilder { ConnectionString = value }.DataSource;
                sqlite.FailIfMissing = true;
                this._sqlite.ConnectionString = sqlite.ConnectionString;
                this._connectionString = value;
            }
        }

        public override string Database { get { return this._sqlite.Database; } }
        public override string DataSource { get { return this._sqlite.DataSource; } }
        public override string ServerVersion { get { return this._sqlite.ServerVersion; } }
        public override ConnectionState State { get { return this._sqlite.State; } }

        public override void Open() { this._sqlite.Open(); }
        public override void Close() { this._sqlite.Close(); }
        public override void ChangeDatabase(string databaseName) { this._sqlite.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return this._sqlite.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return this._sqlite.CreateCommand();
        }
    }
}
