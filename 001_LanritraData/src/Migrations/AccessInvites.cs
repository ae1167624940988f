namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class AccessInvites : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AccessInvites));

        public override void Up()
        {
            CreateTable(
                "dbo.AccessInvites",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Email = c.String(nullable: false),
                        Created = c.DateTimeOffset(nullable: false, precision: 7),
                        Sender_Id = c.Int(nullable: false),
                        AccessControlList_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.Sender_Id)
                .ForeignKey("dbo.AccessControlLists", t => t.AccessControlList_Id)
                .Index(t => t.Sender_Id)
                .Index(t => t.AccessControlList_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.AccessInvites", "AccessControlList_Id", "dbo.AccessControlLists");
            DropForeignKey("dbo.AccessInvites", "Sender_Id", "dbo.Users");
            DropIndex("dbo.AccessInvites", new[] { "AccessControlList_Id" });
            DropIndex("dbo.AccessInvites", new[] { "Sender_Id" });
            DropTable("dbo.AccessInvites");
        }

        string IMigrationMetadata.Id
        {
            get { return "201409261839379_AccessInvites"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
