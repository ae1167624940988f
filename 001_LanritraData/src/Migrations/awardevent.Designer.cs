namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class awardevent : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(awardevent));
        
        string IMigrationMetadata.Id
        {
            get { return "201306141823307_awardevent"; }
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
