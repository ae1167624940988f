namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed partial class NumericOAuthData2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NumericOAuthData2));
        
        string IMigrationMetadata.Id
        {
            get { return "201504142254580_NumericOAuthData2"; }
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
