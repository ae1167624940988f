namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class countries : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(countries));
        
        string IMigrationMetadata.Id
        {
            get { return "201302252015121_countries"; }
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
