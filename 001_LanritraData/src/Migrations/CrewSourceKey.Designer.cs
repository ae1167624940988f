namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.1-21010")]
    public sealed partial class CrewSourceKey : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CrewSourceKey));
        
        string IMigrationMetadata.Id
        {
            get { return "201310300046513_CrewSourceKey"; }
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
