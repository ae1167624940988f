namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class fix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(fix));
        
        string IMigrationMetadata.Id
        {
            get { return "201303090152088_fix"; }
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
