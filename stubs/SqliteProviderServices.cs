// Stand-in Entity Framework provider, not a real one: EF's SQL Server generator writes each
// command, and its text, rewritten where SQLite differs, runs on Mono.Data.Sqlite with its parameters.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Norvator
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(manifest, tree).CreateCommand();
            string text = sql.CommandText.Replace("[dbo].", "").Replace("INSERT [", "INSERT INTO [").Replace("DELETE [", "DELETE FROM [")
                .Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()").Replace("\nSELECT", ";\nSELECT");
            SqliteCommand command = new SqliteCommand(Regex.Replace(text, @"^SELECT TOP \((\d+)\)(.*)", "SELECT$2 LIMIT $1", RegexOptions.Singleline));
            foreach (DbParameter p in sql.Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return CreateCommandDefinition(command);
        }
    }
}
