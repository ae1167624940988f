/*
 * Makes LastName on dbo.Entities_Person nullable in Up and not-null again in Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class OptionalLastName : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OptionalLastName));

        public override void Up()
        {
            AlterColumn("dbo.Entities_Person", "LastName", c => c.String());
        }
        
        public override void Down()
        {
            // Requires that no person row holds a NULL LastName when this runs, since nothing here
            // fills those values first.
            AlterColumn("dbo.Entities_Person", "LastName", c => c.String(nullable: false));
        }

        /// <summary>
        /// The timestamp prefix of this Id is what orders the migration among the others when
        /// Entity Framework applies them.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201306250055573_OptionalLastName"; }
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
