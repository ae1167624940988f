namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class FixModelDefinition : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(FixModelDefinition));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201508262358334_FixModelDefinition"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.SocialMediums", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.SocialMediums", "Project_Id", "dbo.Entities_Project");
            DropIndex("dbo.SocialMediums", new[] { "Person_Id" });
            DropIndex("dbo.SocialMediums", new[] { "Institution_Id" });
            DropIndex("dbo.SocialMediums", new[] { "Project_Id" });
            DropColumn("dbo.SocialMediums", "Person_Id");
            DropColumn("dbo.SocialMediums", "Institution_Id");
            DropColumn("dbo.SocialMediums", "Project_Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.SocialMediums", "Project_Id", c => c.Int());
            AddColumn("dbo.SocialMediums", "Institution_Id", c => c.Int());
            AddColumn("dbo.SocialMediums", "Person_Id", c => c.Int());
            CreateIndex("dbo.SocialMediums", "Project_Id");
            CreateIndex("dbo.SocialMediums", "Institution_Id");
            CreateIndex("dbo.SocialMediums", "Person_Id");
            AddForeignKey("dbo.SocialMediums", "Project_Id", "dbo.Entities_Project", "Id");
            AddForeignKey("dbo.SocialMediums", "Institution_Id", "dbo.Entities_Institution", "Id");
            AddForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person", "Id");
        }
    }
}
