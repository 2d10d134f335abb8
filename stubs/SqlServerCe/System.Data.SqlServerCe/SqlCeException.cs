// Stand-in for SQL Server Compact 4.0: the error the store raises.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
        }
    }
}
