namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledge : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledge));
        
        string IMigrationMetadata.Id
        {
            get { return "201303010044536_pledge"; }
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
