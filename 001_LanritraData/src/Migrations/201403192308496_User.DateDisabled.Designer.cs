using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-21211")]
    public sealed partial class UserDateDisabled : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserDateDisabled));

        string IMigrationMetadata.Id
        {
            get { return "201403192308496_User.DateDisabled"; }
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
