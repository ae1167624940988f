namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class institutionaddress : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(institutionaddress));
        
        string IMigrationMetadata.Id
        {
            get { return "201307241846274_institutionaddress"; }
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
