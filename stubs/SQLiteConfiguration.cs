// Stand-in for the SQL Server Compact set-up the code was written for, which does not run here:
// registers the served SQLite provider and this folder's migration SQL generator with
// Entity Framework. Each program's App.config names it in <entityFramework codeConfigurationType>.
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Stubs
{
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            DbProviderServices services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            foreach (string invariantName in new[] { "System.Data.SQLite", "System.Data.SQLite.EF6" })
            {
                SetProviderServices(invariantName, services);
                SetMigrationSqlGenerator(invariantName, () => new SQLiteMigrationSqlGenerator());
            }
        }
    }
}
