namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class initial4 : IMigrationMetadata {
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(initial4));
        
        string IMigrationMetadata.Id {
            get { return "201302222210203_initial4"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
