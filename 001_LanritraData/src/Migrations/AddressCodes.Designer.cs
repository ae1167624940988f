namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddressCodes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddressCodes));
        
        string IMigrationMetadata.Id
        {
            get { return "201306182220336_AddressCodes"; }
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
