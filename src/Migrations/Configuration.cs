/*
 * Entity Framework migration settings for DataContext, letting model changes apply to the database
 * automatically.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<DataContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;

            // Automatic migrations may then drop columns or tables, losing their data.
            AutomaticMigrationDataLossAllowed = true;
        }

        protected override void Seed(DataContext context)
        {
        }
    }
}
