using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.1-21010")]
    public sealed partial class ComputedDateCreated : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComputedDateCreated));
        
        string IMigrationMetadata.Id
        {
            get { return "201403042300454_ComputedDateCreated"; }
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
