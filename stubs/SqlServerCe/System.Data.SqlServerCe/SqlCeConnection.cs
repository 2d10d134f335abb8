// Stand-in for SQL Server Compact 4.0: a connection to the store kept in the Data Source file.
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private ConnectionState state = ConnectionState.Closed;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; }
        }

        public override string Database
        {
            get { return string.Empty; }
        }

        /// <summary>The Data Source of the connection string.</summary>
        public override string DataSource
        {
            get
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                object value;
                return builder.TryGetValue("Data Source", out value) ? (string)value : string.Empty;
            }
        }

        /// <summary>Full path of the Data Source file (|DataDirectory| resolved).</summary>
        internal string FilePath
        {
            get
            {
                string source = DataSource;
                if (string.IsNullOrEmpty(source)) throw new ArgumentException("The connection string has no Data Source.");
                if (source.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                {
                    string folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                    source = Path.Combine(folder, source.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
                }
                return Path.GetFullPath(source);
            }
        }

        public override string ServerVersion
        {
            get { return "4.0.8876.1"; }
        }

        public override ConnectionState State
        {
            get { return state; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return SqlCeProviderFactory.Instance; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public override void Open()
        {
            if (state == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            // Open only loads the store. The first open of a path reads the whole file into
            // memory. Close merely flips State and releases nothing, so the data stays loaded for
            // the process after every connection closes, unlike SQL Server Compact, which works on
            // the file itself.
            Store.Open(FilePath);
            state = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (state == ConnectionState.Closed) return;
            state = ConnectionState.Closed;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException("The connection must be open to begin a transaction.");
            return new SqlCeTransaction(this, isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
