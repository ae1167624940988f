/*
 * Gives dbo.Users optional address and phone fields plus an optional City_Id link into
 * dbo.AddressCities. Up adds the columns before the key and index. Down removes the index and key
 * first, since the column they cover cannot be dropped while they exist.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class usershippingaddress : DbMigration {
        public override void Up() {
            AddColumn("dbo.Users", "StreetAddress1", c => c.String());
            AddColumn("dbo.Users", "StreetAddress2", c => c.String());
            AddColumn("dbo.Users", "ZipCode", c => c.String());
            AddColumn("dbo.Users", "Phone", c => c.String());
            // Nullable, so existing users start with no city and the key check passes.
            AddColumn("dbo.Users", "City_Id", c => c.Int());
            // Without cascade delete, removing a city still referenced by a user is rejected.
            AddForeignKey("dbo.Users", "City_Id", "dbo.AddressCities", "Id", cascadeDelete: false);
            CreateIndex("dbo.Users", "City_Id");
        }
        
        public override void Down() {
            DropIndex("dbo.Users", new[] { "City_Id" });
            DropForeignKey("dbo.Users", "City_Id", "dbo.AddressCities");
            DropColumn("dbo.Users", "City_Id");
            DropColumn("dbo.Users", "Phone");
            DropColumn("dbo.Users", "ZipCode");
            DropColumn("dbo.Users", "StreetAddress2");
            DropColumn("dbo.Users", "StreetAddress1");
        }
    }
}
