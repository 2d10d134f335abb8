// Stand-in for SQL Server Compact 4.0's Entity Framework 6 provider: registered under the invariant
// name System.Data.SqlServerCe.4.0 (entityFramework/providers in the program's config). It reuses the
// manifest of Entity Framework's own SqlProviderServices, creates the tables of the store model in the
// stand-in store and hands command trees to the Evaluator instead of generating SQL.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Text;

namespace System.Data.SqlServerCe.Entity
{
    public sealed class SqlCeProviderServices : DbProviderServices
    {
        public static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new TreeCommandDefinition(commandTree);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "4.0";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest("2008");
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return Store.Exists(((SqlCeConnection)connection).FilePath);
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string path = ((SqlCeConnection)connection).FilePath;
            Store.Create(path);
            var store = Store.Open(path);
            store.Execute(null, log => store.RunScript(Script(storeItemCollection), log));
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return Script(storeItemCollection);
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Store.Delete(((SqlCeConnection)connection).FilePath);
        }

        internal static string TableName(EntitySetBase set)
        {
            var entitySet = set as EntitySet;
            return entitySet != null && !string.IsNullOrEmpty(entitySet.Table) ? entitySet.Table : set.Name;
        }

        /// <summary>The store model's tables and foreign keys as the store's schema lines.</summary>
        private static string Script(StoreItemCollection items)
        {
            var text = new StringBuilder();
            foreach (var container in items.GetItems<EntityContainer>())
            {
                foreach (var set in container.BaseEntitySets.OfType<EntitySet>())
                {
                    var table = new Table { Name = TableName(set) };
                    foreach (var p in set.ElementType.Properties)
                    {
                        table.Columns.Add(new Column
                        {
                            Name = p.Name,
                            ClrType = ((PrimitiveType)p.TypeUsage.EdmType).ClrEquivalentType,
                            StoreType = p.TypeUsage.EdmType.Name,
                            Nullable = p.Nullable,
                            Identity = p.StoreGeneratedPattern == StoreGeneratedPattern.Identity
                        });
                    }
                    table.Key = set.ElementType.KeyMembers.Select(k => table.Ordinal(k.Name)).ToArray();
                    Store.WriteTable(text, table);
                }
                foreach (var set in container.BaseEntitySets.OfType<AssociationSet>())
                {
                    var constraint = set.ElementType.ReferentialConstraints.FirstOrDefault();
                    if (constraint == null) continue;
                    Store.WriteForeignKey(text, new ForeignKey
                    {
                        Name = set.Name,
                        Principal = TableName(set.AssociationSetEnds[constraint.FromRole.Name].EntitySet),
                        PrincipalColumns = constraint.FromProperties.Select(p => p.Name).ToArray(),
                        Dependent = TableName(set.AssociationSetEnds[constraint.ToRole.Name].EntitySet),
                        DependentColumns = constraint.ToProperties.Select(p => p.Name).ToArray(),
                        Cascade = constraint.FromRole.DeleteBehavior == OperationAction.Cascade
                    });
                }
            }
            return text.ToString();
        }

        private sealed class TreeCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandTree tree;

            public TreeCommandDefinition(DbCommandTree tree)
            {
                this.tree = tree;
            }

            public override DbCommand CreateCommand()
            {
                // Unlike the real provider, whose commands carry the SQL it generates from the
                // tree, CommandText here is only a marker naming the tree's kind, so logging or
                // reading it shows no query.
                var command = new SqlCeCommand { CommandText = "/* " + tree.CommandTreeKind + " command tree */" };
                foreach (var parameter in tree.Parameters) command.Parameters.Add(new SqlCeParameter(parameter.Key, null));
                command.Executor = (store, log, cmd) => new Evaluator(store, log, cmd).Run(tree);
                return command;
            }
        }
    }
}
