namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class transferfunds : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(transferfunds));
        
        string IMigrationMetadata.Id {
            get { return "201308290006174_transferfunds"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
