using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-21211")]
    public sealed partial class ReCreateDistributionDeals : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ReCreateDistributionDeals));
        
        string IMigrationMetadata.Id
        {
            get { return "201403050028133_ReCreateDistributionDeals"; }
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
