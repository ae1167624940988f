using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-21211")]
    public sealed partial class EnlargeSourceKey : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(EnlargeSourceKey));

        string IMigrationMetadata.Id
        {
            get { return "201404252222551_EnlargeSourceKey"; }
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
