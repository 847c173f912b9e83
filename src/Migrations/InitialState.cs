namespace ZallaDor.Belvirex.DataLayer.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InitialState : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialState));
        
        string IMigrationMetadata.Id
        {
            get { return "201408211407277_InitialState"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.ReceivedFiles",
                c => new
                    {
                        ReceivedFileId = c.Int(nullable: false, identity: true),
                        EventId = c.Int(nullable: false),
                        OriginalFilePath = c.String(maxLength: 260),
                        OriginalFileName = c.String(maxLength: 260),
                        MRN = c.String(maxLength: 18),
                        LRN = c.String(maxLength: 22),
                    })
                .PrimaryKey(t => t.ReceivedFileId);
            
            CreateTable(
                "dbo.SentFiles",
                c => new
                    {
                        SentFileId = c.Int(nullable: false, identity: true),
                        EventId = c.Int(nullable: false),
                        OriginalFilePath = c.String(maxLength: 260),
                        OriginalFileName = c.String(maxLength: 260),
                        MRN = c.String(maxLength: 18),
                        LRN = c.String(maxLength: 22),
                        TransmittedFileName = c.String(maxLength: 260),
                    })
                .PrimaryKey(t => t.SentFileId);
            
            CreateTable(
                "dbo.Transmissions",
                c => new
                    {
                        TransmissionId = c.Int(nullable: false, identity: true),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.TransmissionId);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.Transmissions");
            DropTable("dbo.SentFiles");
            DropTable("dbo.ReceivedFiles");
        }
    }
}
