namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class OAuthDateModified : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OAuthDateModified));
        
        string IMigrationMetadata.Id
        {
            get { return "201504162001562_OAuthDateModified"; }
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
