/*
 * Links each file and file-error table to dbo.Transmissions. Up indexes each table's transmission
 * column and adds a cascading foreign key to TransmissionId, and Down removes both in reverse
 * order.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddedTransactionDetails : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.ReceivedFiles", "TransmissionId");
            CreateIndex("dbo.ReceivedFileErrors", "TransmissionId");
            CreateIndex("dbo.SentFiles", "Transmission");
            CreateIndex("dbo.SentFileErrors", "Transmission");
            // With cascadeDelete, deleting a Transmissions row also deletes the rows of all four
            // tables that reference it. Existing rows must point at an existing transmission for
            // the constraint to be added.
            AddForeignKey("dbo.ReceivedFiles", "TransmissionId", "dbo.Transmissions", "TransmissionId", cascadeDelete: true);
            AddForeignKey("dbo.ReceivedFileErrors", "TransmissionId", "dbo.Transmissions", "TransmissionId", cascadeDelete: true);
            AddForeignKey("dbo.SentFiles", "Transmission", "dbo.Transmissions", "TransmissionId", cascadeDelete: true);
            AddForeignKey("dbo.SentFileErrors", "Transmission", "dbo.Transmissions", "TransmissionId", cascadeDelete: true);
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first, then the indexes, undoing Up in reverse order.
            DropForeignKey("dbo.SentFileErrors", "Transmission", "dbo.Transmissions");
            DropForeignKey("dbo.SentFiles", "Transmission", "dbo.Transmissions");
            DropForeignKey("dbo.ReceivedFileErrors", "TransmissionId", "dbo.Transmissions");
            DropForeignKey("dbo.ReceivedFiles", "TransmissionId", "dbo.Transmissions");
            DropIndex("dbo.SentFileErrors", new[] { "Transmission" });
            DropIndex("dbo.SentFiles", new[] { "Transmission" });
            DropIndex("dbo.ReceivedFileErrors", new[] { "TransmissionId" });
            DropIndex("dbo.ReceivedFiles", new[] { "TransmissionId" });
        }
    }
}
