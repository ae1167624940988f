namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class usershippingaddress : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(usershippingaddress));
        
        string IMigrationMetadata.Id {
            get { return "201308200101288_usershippingaddress"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
