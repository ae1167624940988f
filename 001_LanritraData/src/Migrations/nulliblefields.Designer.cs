namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class nulliblefields : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(nulliblefields));
        
        string IMigrationMetadata.Id
        {
            get { return "201302260155107_nulliblefields"; }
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
