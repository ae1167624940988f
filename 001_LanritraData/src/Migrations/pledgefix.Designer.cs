namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class pledgefix : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledgefix));
        
        string IMigrationMetadata.Id {
            get { return "201308191815342_pledgefix"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
