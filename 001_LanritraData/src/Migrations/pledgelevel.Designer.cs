namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledgelevel : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledgelevel));
        
        string IMigrationMetadata.Id
        {
            get { return "201304091804571_pledgelevel"; }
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
