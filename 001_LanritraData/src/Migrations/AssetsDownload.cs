/*
 * Creates the AssetsDownloads table, where each row links a user, asset, collection and entity and
 * carries creation and modification times. Down removes it again. Up builds the columns, key,
 * foreign keys and indexes in one chained call; Down undoes them in reverse, dropping the
 * constraints first.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AssetsDownload : DbMigration
    {
        public override void Up()
        {
            // Id is an identity primary key. All four foreign-key columns are non-nullable, so
            // every row must reference an existing asset, collection, entity and user, and each of
            // these columns gets its own index.
            CreateTable(
                "dbo.AssetsDownloads",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DateCreated = c.DateTimeOffset(nullable: false, precision: 7),
                        DateModified = c.DateTimeOffset(precision: 7),
                        Asset_Id = c.Int(nullable: false),
                        Collection_Id = c.Int(nullable: false),
                        Entity_Id = c.Int(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Asset", t => t.Asset_Id)
                .ForeignKey("dbo.Collections", t => t.Collection_Id)
                .ForeignKey("dbo.Entities", t => t.Entity_Id)
                .ForeignKey("dbo.Users", t => t.User_Id)
                .Index(t => t.Asset_Id)
                .Index(t => t.Collection_Id)
                .Index(t => t.Entity_Id)
                .Index(t => t.User_Id);
            
        }
        
        public override void Down()
        {
            // Foreign keys and indexes are dropped before DropTable, the reverse of the order in
            // which Up created them.
            DropForeignKey("dbo.AssetsDownloads", "User_Id", "dbo.Users");
            DropForeignKey("dbo.AssetsDownloads", "Entity_Id", "dbo.Entities");
            DropForeignKey("dbo.AssetsDownloads", "Collection_Id", "dbo.Collections");
            DropForeignKey("dbo.AssetsDownloads", "Asset_Id", "dbo.Entities_Asset");
            DropIndex("dbo.AssetsDownloads", new[] { "User_Id" });
            DropIndex("dbo.AssetsDownloads", new[] { "Entity_Id" });
            DropIndex("dbo.AssetsDownloads", new[] { "Collection_Id" });
            DropIndex("dbo.AssetsDownloads", new[] { "Asset_Id" });
            DropTable("dbo.AssetsDownloads");
        }
    }
}
