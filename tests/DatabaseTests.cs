/*
 * Checks the shared fixture database at schema level. An older database with one transmission must
 * reach the latest migration keeping that row, and deleting a transmission must remove all four
 * kinds of child row.
 */
using System.Data.Entity.Migrations;
using System.Linq;
using Xunit;
using ZallaDor.Belvirex.DataLayer;

namespace Tests
{
    [Collection("Database")]
    public class DatabaseTests
    {
        [Fact]
        public void OlderDatabaseIsBroughtToLatestMigrationKeepingItsRows()
        {
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Contains(unit.Transmissions.GetAll(), m => m.StartDate == DatabaseFixture.OldTransmissionStart);
            }
            DbMigrator migrator = new DbMigrator(new ZallaDor.Belvirex.DataLayer.Migrations.Configuration());
            Assert.Equal(11, migrator.GetDatabaseMigrations().Count());
            // Eleven applied migrations both before and after Update shows that opening the unit
            // already applied every pending one.
            migrator.Update();
            Assert.Equal(11, migrator.GetDatabaseMigrations().Count());
        }

        [Fact]
        public void DeletingTransmissionRemovesItsFilesAndErrors()
        {
            int transmissionId = DatabaseFixture.Record(new System.DateTime(2020, 1, 1));
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // Delete takes only the id. The checks run in fresh units, so nothing still
                // tracked by the deleting context can hide a row.
                unit.Transmissions.Delete(transmissionId);
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Empty(unit.SentFiles.GetByTransmissionID(transmissionId));
                Assert.Empty(unit.SentFilesErrors.GetByTransmissionID(transmissionId));
                Assert.Empty(unit.ReceivedFiles.GetByTransmissionID(transmissionId));
                Assert.Empty(unit.ReceivedFilesErrors.GetByTransmissionID(transmissionId));
            }
        }
    }
}
