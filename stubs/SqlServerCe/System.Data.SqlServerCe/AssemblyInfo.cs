// Stand-in for SQL Server Compact 4.0: the Entity Framework provider stand-in reaches the store.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("System.Data.SqlServerCe.Entity")]
