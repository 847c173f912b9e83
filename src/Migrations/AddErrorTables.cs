/*
 * Creates, and on rollback drops, two tables for error records, one for received files and one for
 * sent files. Each table is keyed by its own identity column and holds an integer transmission
 * number plus length-limited text columns.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddErrorTables : DbMigration
    {
        public override void Up()
        {
            // The integer key is generated by the database, and the string columns are nullable,
            // so only the key and TransmissionId must have values.
            CreateTable(
                "dbo.ReceivedFileErrors",
                c => new
                    {
                        ReceivedFileErrorId = c.Int(nullable: false, identity: true),
                        TransmissionId = c.Int(nullable: false),
                        Subject = c.String(maxLength: 260),
                        Body = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.ReceivedFileErrorId);
            
            // In this table the transmission number column is named Transmission rather than
            // TransmissionId.
            CreateTable(
                "dbo.SentFileErrors",
                c => new
                    {
                        SentFileErrorId = c.Int(nullable: false, identity: true),
                        Transmission = c.Int(nullable: false),
                        FileName = c.String(maxLength: 260),
                        FileType = c.String(maxLength: 260),
                        MRN = c.String(maxLength: 18),
                        LRN = c.String(maxLength: 22),
                        Message = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.SentFileErrorId);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.SentFileErrors");
            DropTable("dbo.ReceivedFileErrors");
        }
    }
}
