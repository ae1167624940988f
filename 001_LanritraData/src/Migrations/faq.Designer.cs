namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class faq : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(faq));
        
        string IMigrationMetadata.Id
        {
            get { return "201307192353211_faq"; }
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
