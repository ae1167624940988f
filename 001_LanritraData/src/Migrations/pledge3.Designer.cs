namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledge3 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledge3));
        
        string IMigrationMetadata.Id
        {
            get { return "201303052305491_pledge3"; }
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
