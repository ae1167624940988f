namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ReceivingAccount : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ReceivingAccount));
        
        string IMigrationMetadata.Id
        {
            get { return "201601270123075_ReceivingAccount"; }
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
