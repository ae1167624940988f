namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class address : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(address));
        
        string IMigrationMetadata.Id
        {
            get { return "201305201908284_address"; }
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
