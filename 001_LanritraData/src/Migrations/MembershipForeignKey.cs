namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using WebMatrix.WebData;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class MembershipForeignKey : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MembershipForeignKey));

        public override void Up()
        {
            WebSecurity.InitializeDatabaseConnection("ModelContext", "Users", "Id", "Account", true);
            CreateIndex("dbo.webpages_Membership", "UserId");
            AddForeignKey("dbo.webpages_Membership", "UserId", "dbo.Users", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.webpages_Membership", "UserId", "dbo.Users");
            DropIndex("dbo.webpages_Membership", new[] { "UserId" });
        }

        string IMigrationMetadata.Id
        {
            get { return "201410090145036_MembershipForeignKey"; }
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
