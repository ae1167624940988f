using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity;
namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-21211")]
    public sealed partial class ComputedDateCreated2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComputedDateCreated2));
        
        string IMigrationMetadata.Id
        {
            get { return "201403050041217_ComputedDateCreated2"; }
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
