/*
 * Adds a six-character MessageType column to all four file and error tables, and a 50-character
 * GRCGuidScenare column to every table except the sent file errors table. Down drops them in
 * reverse order.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SentFileAddedMessageTypeAndGRCGuidScenare : DbMigration
    {
        public override void Up()
        {
            // No nullable option is given, so the columns accept null and existing rows are left
            // without values.
            AddColumn("dbo.ReceivedFiles", "MessageType", c => c.String(maxLength: 6));
            AddColumn("dbo.ReceivedFiles", "GRCGuidScenare", c => c.String(maxLength: 50));
            AddColumn("dbo.ReceivedFileErrors", "MessageType", c => c.String(maxLength: 6));
            AddColumn("dbo.ReceivedFileErrors", "GRCGuidScenare", c => c.String(maxLength: 50));
            AddColumn("dbo.SentFiles", "MessageType", c => c.String(maxLength: 6));
            AddColumn("dbo.SentFiles", "GRCGuidScenare", c => c.String(maxLength: 50));
            AddColumn("dbo.SentFileErrors", "MessageType", c => c.String(maxLength: 6));
        }
        
        public override void Down()
        {
            // Only MessageType is dropped here because Up added nothing else to this table.
            DropColumn("dbo.SentFileErrors", "MessageType");
            DropColumn("dbo.SentFiles", "GRCGuidScenare");
            DropColumn("dbo.SentFiles", "MessageType");
            DropColumn("dbo.ReceivedFileErrors", "GRCGuidScenare");
            DropColumn("dbo.ReceivedFileErrors", "MessageType");
            DropColumn("dbo.ReceivedFiles", "GRCGuidScenare");
            DropColumn("dbo.ReceivedFiles", "MessageType");
        }
    }
}
