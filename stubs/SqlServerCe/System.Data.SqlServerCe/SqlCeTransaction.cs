// Stand-in for SQL Server Compact 4.0: a transaction holds its store's lock from begin to end
// (serializable), keeps an undo log and appends its changes to the file on commit.
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly IsolationLevel isolationLevel;
        private readonly Store store;
        internal readonly List<Change> Log = new List<Change>();
        private bool done;

        internal SqlCeTransaction(SqlCeConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.Serializable : isolationLevel;
            store = Store.Open(connection.FilePath);
            // The requested level is only reported. Every level locks the whole store from here
            // until Commit or Rollback, so commands on other threads wait, even reads, unlike SQL
            // Server Compact's finer locking.
            Monitor.Enter(store.Sync);
        }

        public override IsolationLevel IsolationLevel
        {
            get { return isolationLevel; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        internal Store Store
        {
            get { return store; }
        }

        public override void Commit()
        {
            if (done) throw new InvalidOperationException("This SqlCeTransaction has completed; it is no longer usable.");
            try
            {
                store.Commit(Log);
            }
            finally
            {
                End();
            }
        }

        public override void Rollback()
        {
            if (done) throw new InvalidOperationException("This SqlCeTransaction has completed; it is no longer usable.");
            store.Undo(Log, 0);
            End();
        }

        private void End()
        {
            done = true;
            Monitor.Exit(store.Sync);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !done) Rollback();
            base.Dispose(disposing);
        }
    }
}
