using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Services : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Services));
        
        string IMigrationMetadata.Id
        {
            get { return "201602161918219_Services"; }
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
