namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.1-21010")]
    public sealed partial class AwardEvent_ProfileAsset : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AwardEvent_ProfileAsset));
        
        string IMigrationMetadata.Id
        {
            get { return "201310232011126_AwardEvent_ProfileAsset"; }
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
