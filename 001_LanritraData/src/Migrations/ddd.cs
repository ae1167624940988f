namespace Lanritra.Data.Migrations {
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ddd : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ddd));

        string IMigrationMetadata.Id {
            get { return "201407022039160_ddd"; }
        }

        string IMigrationMetadata.Source {
            get { return null; }
        }

        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
