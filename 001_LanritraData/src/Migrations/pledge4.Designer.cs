namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledge4 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledge4));
        
        string IMigrationMetadata.Id
        {
            get { return "201303071856531_pledge4"; }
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
