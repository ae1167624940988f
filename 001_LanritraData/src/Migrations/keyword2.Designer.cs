namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class keyword2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(keyword2));
        
        string IMigrationMetadata.Id
        {
            get { return "201303122116330_keyword2"; }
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
