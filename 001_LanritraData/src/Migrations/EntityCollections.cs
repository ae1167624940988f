/*
 * Entity Framework schema migration that moves collection references off three tables and onto
 * one. It replaces 27 nullable links to dbo.Collections.Id with two nullable links,
 * ImageCollection_Id and VideoCollection_Id, on dbo.Entities: 21 links come off
 * dbo.Entities_Project, 3 off dbo.Entities_Person and 3 off dbo.Entities_Institution. The
 * migrations runner calls Up to apply the change and Down to reverse it, and the other partial
 * part supplies the migration's Id and Target model through IMigrationMetadata. In each method,
 * foreign keys and indexes are removed before the columns they cover and are created only after
 * their columns exist. No statement copies values between the old and new columns, so references
 * stored in dropped columns are not carried across in either direction.
 */
namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations;
    
    public partial class EntityCollections : DbMigration {
        /// <summary>
        /// Applies the change in three phases: release the old columns from their constraints and
        /// indexes, build the two new columns on dbo.Entities with their own constraint and index,
        /// then drop the old columns. If an old column were dropped while its constraint or index
        /// still existed, SQL Server would reject the ALTER and the migration would stop partway.
        /// </summary>
        public override void Up() {
            // Each call names the dependent table, the dependent column and the principal table,
            // and EF builds the conventional constraint name from those three values. A constraint
            // created under any other name would not be matched by these calls.
            DropForeignKey("dbo.Entities_Project", "PromoPrintCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "MobileAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "WebAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TvAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "OtherPrintMaterialCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "DvdPrintCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TaxCreditCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "CoProductionCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "GovBackedLoanCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "SubsidyCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "ServiceDiscountCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "InvestmentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "InvestmentBrochureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "SourceMaterialCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "BudgetCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "FlixSwagCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "PromoPictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "PreshotVideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TrailerVideoCollection_Id", "dbo.Collections");
            // Column names here must match the existing schema spelling exactly, including the
            // mixed case in FullMovieVIdeoCollection_Id. The same spelling must appear in every
            // later call that touches this column, in both Up and Down.
            DropForeignKey("dbo.Entities_Project", "FullMovieVIdeoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "WMMovieVideoCollection_Id", "dbo.Collections");
            // Same release step for the three Person links. Each one points at dbo.Collections,
            // just like the Project links above.
            DropForeignKey("dbo.Entities_Person", "PictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Person", "VideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Person", "RecordCollection_Id", "dbo.Collections");
            // Same release step for the three Institution links. Once this call and the two after
            // it run, no foreign key on the three source tables still references dbo.Collections
            // through these columns.
            DropForeignKey("dbo.Entities_Institution", "DocumentationCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Institution", "PromoPictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Institution", "VideoCollection_Id", "dbo.Collections");
            // Index removal follows the foreign-key removal and precedes DropColumn. An index
            // still covering a column blocks that column from being dropped.
            DropIndex("dbo.Entities_Project", new[] { "PromoPrintCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "MobileAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "WebAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TvAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "OtherPrintMaterialCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "DvdPrintCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TaxCreditCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "CoProductionCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "GovBackedLoanCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "SubsidyCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "ServiceDiscountCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "InvestmentCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "InvestmentBrochureCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "SourceMaterialCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "BudgetCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "FlixSwagCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "PromoPictureCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "PreshotVideoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TrailerVideoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "FullMovieVIdeoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "WMMovieVideoCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "PictureCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "VideoCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "RecordCollection_Id" });
            // Last group of index drops. After this line all 27 old columns are free of both
            // constraints and indexes.
            DropIndex("dbo.Entities_Institution", new[] { "DocumentationCollection_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "PromoPictureCollection_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "VideoCollection_Id" });
            // c.Int() with no nullable argument produces a nullable int column. Existing rows in
            // dbo.Entities therefore receive NULL, and the column can be added to a table that
            // already holds data.
            AddColumn("dbo.Entities", "ImageCollection_Id", c => c.Int());
            AddColumn("dbo.Entities", "VideoCollection_Id", c => c.Int());
            // Neither new link sets cascadeDelete, so removing a dbo.Collections row still
            // referenced from dbo.Entities will fail rather than delete the entity. The constraint
            // can be created here because every existing value in the new columns is NULL.
            AddForeignKey("dbo.Entities", "ImageCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities", "VideoCollection_Id", "dbo.Collections", "Id");
            // Indexes on the new foreign-key columns are created after the constraints, mirroring
            // how the old columns were indexed.
            CreateIndex("dbo.Entities", "ImageCollection_Id");
            CreateIndex("dbo.Entities", "VideoCollection_Id");
            // The old columns go last, once nothing depends on them. Any collection ids they held
            // are discarded at this point, because no earlier step reads them.
            DropColumn("dbo.Entities_Project", "PromoPrintCollection_Id");
            DropColumn("dbo.Entities_Project", "MobileAdCollection_Id");
            DropColumn("dbo.Entities_Project", "WebAdCollection_Id");
            DropColumn("dbo.Entities_Project", "TvAdCollection_Id");
            DropColumn("dbo.Entities_Project", "OtherPrintMaterialCollection_Id");
            DropColumn("dbo.Entities_Project", "DvdPrintCollection_Id");
            DropColumn("dbo.Entities_Project", "TaxCreditCollection_Id");
            DropColumn("dbo.Entities_Project", "CoProductionCollection_Id");
            DropColumn("dbo.Entities_Project", "GovBackedLoanCollection_Id");
            DropColumn("dbo.Entities_Project", "SubsidyCollection_Id");
            DropColumn("dbo.Entities_Project", "ServiceDiscountCollection_Id");
            DropColumn("dbo.Entities_Project", "InvestmentCollection_Id");
            DropColumn("dbo.Entities_Project", "InvestmentBrochureCollection_Id");
            DropColumn("dbo.Entities_Project", "SourceMaterialCollection_Id");
            DropColumn("dbo.Entities_Project", "BudgetCollection_Id");
            DropColumn("dbo.Entities_Project", "FlixSwagCollection_Id");
            DropColumn("dbo.Entities_Project", "PromoPictureCollection_Id");
            DropColumn("dbo.Entities_Project", "PreshotVideoCollection_Id");
            DropColumn("dbo.Entities_Project", "TrailerVideoCollection_Id");
            DropColumn("dbo.Entities_Project", "FullMovieVIdeoCollection_Id");
            DropColumn("dbo.Entities_Project", "WMMovieVideoCollection_Id");
            // Person loses all three of its collection columns.
            DropColumn("dbo.Entities_Person", "PictureCollection_Id");
            DropColumn("dbo.Entities_Person", "VideoCollection_Id");
            DropColumn("dbo.Entities_Person", "RecordCollection_Id");
            // Institution loses all three of its collection columns, which completes the removal
            // of the 27 old columns.
            DropColumn("dbo.Entities_Institution", "DocumentationCollection_Id");
            DropColumn("dbo.Entities_Institution", "PromoPictureCollection_Id");
            DropColumn("dbo.Entities_Institution", "VideoCollection_Id");
        }
        
        /// <summary>
        /// Reverses Up. It recreates the 27 old columns, removes the two dbo.Entities links, and
        /// then restores indexes and foreign keys on the recreated columns. The restored columns
        /// come back empty, and the ids held in ImageCollection_Id and VideoCollection_Id are
        /// discarded, so a rollback does not preserve any links.
        /// </summary>
        public override void Down() {
            // Recreated columns are nullable int, matching what Up dropped. Every existing row
            // gets NULL in them.
            AddColumn("dbo.Entities_Institution", "VideoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Institution", "PromoPictureCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Institution", "DocumentationCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Person", "RecordCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Person", "VideoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Person", "PictureCollection_Id", c => c.Int());
            // The 21 Project columns are added back in the reverse of the order Up dropped them,
            // starting with WMMovieVideoCollection_Id and ending with PromoPrintCollection_Id.
            AddColumn("dbo.Entities_Project", "WMMovieVideoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "FullMovieVIdeoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "TrailerVideoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "PreshotVideoCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "PromoPictureCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "FlixSwagCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "BudgetCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "SourceMaterialCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "InvestmentBrochureCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "InvestmentCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "ServiceDiscountCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "SubsidyCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "GovBackedLoanCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "CoProductionCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "TaxCreditCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "DvdPrintCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "OtherPrintMaterialCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "TvAdCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "WebAdCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "MobileAdCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "PromoPrintCollection_Id", c => c.Int());
            // The index on each new dbo.Entities column is removed before its column is dropped
            // two steps later.
            DropIndex("dbo.Entities", new[] { "VideoCollection_Id" });
            DropIndex("dbo.Entities", new[] { "ImageCollection_Id" });
            // Foreign keys on dbo.Entities are found by the same conventional name that
            // AddForeignKey produced in Up. They must be gone before DropColumn on the same
            // columns.
            DropForeignKey("dbo.Entities", "VideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities", "ImageCollection_Id", "dbo.Collections");
            // Drops the two columns added by Up. Their stored collection ids are lost here.
            DropColumn("dbo.Entities", "VideoCollection_Id");
            DropColumn("dbo.Entities", "ImageCollection_Id");
            // Indexes are recreated only now, because CreateIndex needs the columns that the
            // AddColumn calls at the top of Down restored.
            CreateIndex("dbo.Entities_Institution", "VideoCollection_Id");
            CreateIndex("dbo.Entities_Institution", "PromoPictureCollection_Id");
            CreateIndex("dbo.Entities_Institution", "DocumentationCollection_Id");
            CreateIndex("dbo.Entities_Person", "RecordCollection_Id");
            CreateIndex("dbo.Entities_Person", "VideoCollection_Id");
            CreateIndex("dbo.Entities_Person", "PictureCollection_Id");
            // Project indexes are restored in the same reverse order used when the columns were
            // added back.
            CreateIndex("dbo.Entities_Project", "WMMovieVideoCollection_Id");
            CreateIndex("dbo.Entities_Project", "FullMovieVIdeoCollection_Id");
            CreateIndex("dbo.Entities_Project", "TrailerVideoCollection_Id");
            CreateIndex("dbo.Entities_Project", "PreshotVideoCollection_Id");
            CreateIndex("dbo.Entities_Project", "PromoPictureCollection_Id");
            CreateIndex("dbo.Entities_Project", "FlixSwagCollection_Id");
            CreateIndex("dbo.Entities_Project", "BudgetCollection_Id");
            CreateIndex("dbo.Entities_Project", "SourceMaterialCollection_Id");
            CreateIndex("dbo.Entities_Project", "InvestmentBrochureCollection_Id");
            CreateIndex("dbo.Entities_Project", "InvestmentCollection_Id");
            CreateIndex("dbo.Entities_Project", "ServiceDiscountCollection_Id");
            CreateIndex("dbo.Entities_Project", "SubsidyCollection_Id");
            CreateIndex("dbo.Entities_Project", "GovBackedLoanCollection_Id");
            CreateIndex("dbo.Entities_Project", "CoProductionCollection_Id");
            CreateIndex("dbo.Entities_Project", "TaxCreditCollection_Id");
            CreateIndex("dbo.Entities_Project", "DvdPrintCollection_Id");
            CreateIndex("dbo.Entities_Project", "OtherPrintMaterialCollection_Id");
            CreateIndex("dbo.Entities_Project", "TvAdCollection_Id");
            CreateIndex("dbo.Entities_Project", "WebAdCollection_Id");
            CreateIndex("dbo.Entities_Project", "MobileAdCollection_Id");
            CreateIndex("dbo.Entities_Project", "PromoPrintCollection_Id");
            // Foreign keys come last. All restored columns hold only NULL, so SQL Server's check
            // of existing rows against dbo.Collections.Id succeeds when each constraint is
            // created.
            AddForeignKey("dbo.Entities_Institution", "VideoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Institution", "PromoPictureCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Institution", "DocumentationCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Person", "RecordCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Person", "VideoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Person", "PictureCollection_Id", "dbo.Collections", "Id");
            // Restores the 21 Project constraints to dbo.Collections, again without cascade
            // delete, which matches the plain AddForeignKey form used in Up.
            AddForeignKey("dbo.Entities_Project", "WMMovieVideoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "FullMovieVIdeoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "TrailerVideoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "PreshotVideoCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "PromoPictureCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "FlixSwagCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "BudgetCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "SourceMaterialCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "InvestmentBrochureCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "InvestmentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "ServiceDiscountCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "SubsidyCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "GovBackedLoanCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "CoProductionCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "TaxCreditCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "DvdPrintCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "OtherPrintMaterialCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "TvAdCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "WebAdCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "MobileAdCollection_Id", "dbo.Collections", "Id");
            // Final constraint, on PromoPrintCollection_Id. The schema shape now matches the state
            // before Up, although the restored columns contain no data.
            AddForeignKey("dbo.Entities_Project", "PromoPrintCollection_Id", "dbo.Collections", "Id");
        }
    }
}
