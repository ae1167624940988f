using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-21211")]
    public sealed partial class distributiondealblocking : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(distributiondealblocking));

        string IMigrationMetadata.Id
        {
            get { return "201403072003204_distributiondealblocking"; }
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
