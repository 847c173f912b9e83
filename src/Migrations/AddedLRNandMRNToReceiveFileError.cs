/*
 * Adds MRN and LRN text columns, 18 and 22 characters long, to the received file errors table,
 * matching the lengths used on the sent file errors table.
 */
namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddedLRNandMRNToReceiveFileError : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ReceivedFileErrors", "MRN", c => c.String(maxLength: 18));
            AddColumn("dbo.ReceivedFileErrors", "LRN", c => c.String(maxLength: 22));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ReceivedFileErrors", "LRN");
            DropColumn("dbo.ReceivedFileErrors", "MRN");
        }
    }
}
