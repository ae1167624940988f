/*
 * Migration step run through the Entity Framework migrations pipeline. Up adds a nullable link
 * from projects to persons and a nullable flag on articles, then rebuilds the award result year
 * and result columns. Down undoes most of these steps in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Projects", "Investigator_Id", c => c.Int());
            AddColumn("dbo.Articles", "Copyeditors", c => c.Boolean());
            // Year is dropped and re-added rather than altered, so stored year values are lost,
            // and the non-null default fills every existing row.
            DropColumn("dbo.AwardResults", "Year");
            AddColumn("dbo.AwardResults", "Year", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValue: new DateTimeOffset(new DateTime(2100, 1, 1), new TimeSpan(0, 0, 0, 0, 0))));
            AlterColumn("dbo.AwardResults", "Result", c => c.Short(nullable: false, defaultValue: (short)0));
            CreateIndex("dbo.Projects", "Investigator_Id");
            AddForeignKey("dbo.Projects", "Investigator_Id", "dbo.Entities_Person", "Id");
        }
        
        public override void Down()
        {
            // The foreign key is removed first so the index and then the column beneath it can be
            // dropped.
            DropForeignKey("dbo.Projects", "Investigator_Id", "dbo.Entities_Person");
            DropIndex("dbo.Projects", new[] { "Investigator_Id" });
            AlterColumn("dbo.AwardResults", "Result", c => c.Short(nullable: false));
            AlterColumn("dbo.AwardResults", "Year", c => c.Short(nullable: false));
            DropColumn("dbo.Articles", "Copyeditors");
            DropColumn("dbo.Projects", "Investigator_Id");
        }
    }
}
