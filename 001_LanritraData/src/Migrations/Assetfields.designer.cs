namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Assetfields : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Assetfields));
        
        string IMigrationMetadata.Id
        {
            get { return "201307262335393_Asset fields"; }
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
