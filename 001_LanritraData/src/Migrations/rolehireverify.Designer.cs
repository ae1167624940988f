namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class rolehireverify : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(rolehireverify));
        
        string IMigrationMetadata.Id {
            get { return "201309201832080_rolehireverify"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
