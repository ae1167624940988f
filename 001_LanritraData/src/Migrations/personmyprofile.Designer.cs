namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class personmyprofile : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(personmyprofile));
        
        string IMigrationMetadata.Id
        {
            get { return "201307301759582_personmyprofile"; }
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
