namespace Lanritra.Data.Migrations {
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class EntityDocumentCollections : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EntityDocumentCollections));

        string IMigrationMetadata.Id {
            get { return "201407032106441_EntityDocumentCollections"; }
        }

        string IMigrationMetadata.Source {
            get { return Resources.GetString("Source"); }
        }

        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
