namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class merge1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(merge1));
        
        string IMigrationMetadata.Id
        {
            get { return "201308011712247_merge1"; }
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
