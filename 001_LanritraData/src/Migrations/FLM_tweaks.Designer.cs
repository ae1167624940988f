namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class FLM_tweaks : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FLM_tweaks));
        
        string IMigrationMetadata.Id
        {
            get { return "201610042323515_FLM_tweaks"; }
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
