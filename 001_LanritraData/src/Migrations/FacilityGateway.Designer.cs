using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class FacilityGateway : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FacilityGateway));
        string IMigrationMetadata.Id
        {
            get { return "201610280041534_FacilityGateway"; }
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
