/*
 * Entity Framework migration that sets the maximum length of the MRN and LRN string columns to 40
 * characters in the ReceivedFiles, ReceivedFileErrors, SentFiles and SentFileErrors tables, and
 * sets it back to 22 on rollback.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LRNaMRNrozsirenoNa40znaku : DbMigration
    {
        public override void Up()
        {
            // The eight calls are independent and apply the same 40-character limit, so a value of
            // up to 40 characters, such as a 30-character MRN, fits in every one of these tables.
            AlterColumn("dbo.ReceivedFiles", "MRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.ReceivedFiles", "LRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.ReceivedFileErrors", "MRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.ReceivedFileErrors", "LRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.SentFiles", "MRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.SentFiles", "LRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.SentFileErrors", "MRN", c => c.String(maxLength: 40));
            AlterColumn("dbo.SentFileErrors", "LRN", c => c.String(maxLength: 40));
        }
        
        public override void Down()
        {
            // Rollback runs the Up steps in reverse order and shrinks each column to 22
            // characters, so any stored value longer than 22 will not fit.
            AlterColumn("dbo.SentFileErrors", "LRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.SentFileErrors", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.SentFiles", "LRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.SentFiles", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.ReceivedFileErrors", "LRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.ReceivedFileErrors", "MRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.ReceivedFiles", "LRN", c => c.String(maxLength: 22));
            AlterColumn("dbo.ReceivedFiles", "MRN", c => c.String(maxLength: 22));
        }
    }
}
