namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class TheaterDeliveryStatus : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(TheaterDeliveryStatus));
        
        string IMigrationMetadata.Id
        {
            get { return "201702072028036_TheaterDeliveryStatus"; }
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
