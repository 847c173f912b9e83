/*
 * Widens the MRN string column on the received and sent file tables and their error tables from 18
 * to 22 characters, and Down restores 18.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MrnTO22Chars : DbMigration
    {
        public override void Up()
        {
            // Widening keeps every existing value, since any value of up to 18 characters fits in
            // 22.
            AlterColumn("dbo.ReceivedFiles", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.ReceivedFileErrors", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.SentFiles", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.SentFileErrors", "MRN", c => c.String(maxLength: 22));
        }
        
        public override void Down()
        {
            // Undoes the four changes from Up in reverse order.
            AlterColumn("dbo.SentFileErrors", "MRN", c => c.String(maxLength: 18));
            AlterColumn("dbo.SentFiles", "MRN", c => c.String(maxLength: 18));
            AlterColumn("dbo.ReceivedFileErrors", "MRN", c => c.String(maxLength: 18));
            AlterColumn("dbo.ReceivedFiles", "MRN", c => c.String(maxLength: 18));
        }
    }
}
