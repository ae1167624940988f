namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class projectcustomeruri : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(projectcustomeruri));
        
        string IMigrationMetadata.Id
        {
            get { return "201308132041376_projectcustomeruri"; }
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
