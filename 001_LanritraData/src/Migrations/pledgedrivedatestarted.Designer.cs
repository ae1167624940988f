namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledgedrivedatestarted : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledgedrivedatestarted));
        
        string IMigrationMetadata.Id
        {
            get { return "201309180040089_pledgedrivedatestarted"; }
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
