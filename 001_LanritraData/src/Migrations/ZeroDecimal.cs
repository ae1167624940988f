/*
 * Adds an IsZeroDecimal flag to Currencies and sets it for fifteen listed currency ids. Down drops
 * the flag again.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class ZeroDecimal : DbMigration
    {
        public override void Up()
        {
            AddColumn(
                "dbo.Currencies",
                "IsZeroDecimal",
                c => c.Boolean(nullable: false));
            // Existing rows receive the column with a false default, so the update only has to set
            // true for the listed ids. Listed ids that are absent from the table match no row and
            // are skipped.
            Sql(
                @"
                UPDATE [dbo].[Currencies]
                SET IsZeroDecimal = 1
                WHERE Id in ('BIF','CLP','DJF','GNF','JPY','KMF','KRW','MGA','PYG','RWF','VND','VUV','XAF','XOF','XPF')
            ");
        }

        public override void Down()
        {
            DropColumn("dbo.Currencies", "IsZeroDecimal");
        }
    }
}
