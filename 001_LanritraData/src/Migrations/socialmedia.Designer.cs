namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class socialmedia : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(socialmedia));
        
        string IMigrationMetadata.Id
        {
            get { return "201306010000010_socialmedia"; }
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
