/*
 * Entity Framework code-based migration. Up creates the ToConfirmTransmissions table and adds
 * non-unique indexes on three SentFiles columns. Down reverses both steps in opposite order.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ToConfirmTransmissionsTableAndIndexesOnSentFile : DbMigration
    {
        public override void Up()
        {
            // TransmissionsToConfirmId is a database-generated identity key; every other column is
            // non-nullable.
            CreateTable(
                "dbo.ToConfirmTransmissions",
                c => new
                    {
                        TransmissionsToConfirmId = c.Int(nullable: false, identity: true),
                        TraderId = c.Int(nullable: false),
                        TransmissionId = c.Int(nullable: false),
                        IgnoreIfExpire = c.Boolean(nullable: false),
                        IgnoreConfirmSuccess = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.TransmissionsToConfirmId);
            
            // Non-unique, so several SentFiles rows may share the same MRN, LRN or VANGuidScenare
            // value.
            CreateIndex("dbo.SentFiles", "MRN", unique: false);
            CreateIndex("dbo.SentFiles", "LRN", unique: false);
            CreateIndex("dbo.SentFiles", "VANGuidScenare", unique: false);
        }
        
        public override void Down()
        {
            // Drops the indexes in reverse of their creation, then the table.
            DropIndex("dbo.SentFiles", new[] { "VANGuidScenare" });
            DropIndex("dbo.SentFiles", new[] { "LRN" });
            DropIndex("dbo.SentFiles", new[] { "MRN" });
            DropTable("dbo.ToConfirmTransmissions");
        }
    }
}
