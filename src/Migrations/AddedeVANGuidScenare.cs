/*
 * Entity Framework migration that adds a VANGuidScenare string column, limited to 50 characters,
 * to the ReceivedFiles, ReceivedFileErrors and SentFiles tables, and removes it again on rollback.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddedeVANGuidScenare : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ReceivedFiles", "VANGuidScenare", c => c.String(maxLength: 50));
            AddColumn("dbo.ReceivedFileErrors", "VANGuidScenare", c => c.String(maxLength: 50));
            AddColumn("dbo.SentFiles", "VANGuidScenare", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            // Rollback drops the columns in the reverse of the Up order, discarding any values
            // stored in them.
            DropColumn("dbo.SentFiles", "VANGuidScenare");
            DropColumn("dbo.ReceivedFileErrors", "VANGuidScenare");
            DropColumn("dbo.ReceivedFiles", "VANGuidScenare");
        }
    }
}
