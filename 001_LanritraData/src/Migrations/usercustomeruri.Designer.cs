namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class usercustomeruri : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(usercustomeruri));
        
        string IMigrationMetadata.Id
        {
            get { return "201308121752201_usercustomeruri"; }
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
