namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class EntityFullTextSearch : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EntityFullTextSearch));
        
        string IMigrationMetadata.Id
        {
            get { return "201512172350502_EntityFullTextSearch"; }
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
