namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class assetnocategory : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(assetnocategory));
        
        string IMigrationMetadata.Id {
            get { return "201309031838362_assetnocategory"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
