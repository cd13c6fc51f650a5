// Stand-in EF provider: runs the SQL Server SQL that EF writes, rewritten for SQLite, on Mono.Data.Sqlite.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Norvator
{
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderServices("Mono.Data.Sqlite", new SqliteProviderServices());
            SetDatabaseInitializer<Models.norvator_syladorEntities>(null);
        }
    }

    public class SqliteProviderServices : DbProviderServices
    {
        /// <summary>
        /// Returns a fixed token whatever the connection, whereas SqlProviderServices derives it
        /// from the server version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(manifest, tree).CreateCommand();
            string text = sql.CommandText.Replace("[dbo].", "").Replace("INSERT [", "INSERT INTO [").Replace("DELETE [", "DELETE FROM [")
                .Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()").Replace("\nSELECT", ";\nSELECT");
            // Only a TOP at the very start of the command text becomes LIMIT.
            SqliteCommand command = new SqliteCommand(Regex.Replace(text, @"^SELECT TOP \((\d+)\)([\s\S]*)", "SELECT$2 LIMIT $1"));
            foreach (DbParameter p in sql.Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return CreateCommandDefinition(command);
        }
    }
}
