/*
 * Builds the database schema as an Entity Framework 6 code-based migration. Up records a
 * CreateTable operation for each of 21 tables and uses the fluent builder to attach their primary
 * keys, nine foreign keys and ten indexes. Down removes exactly those objects again. The migration
 * runner calls Up when moving the database forward to this migration and Down when rolling back
 * past it, so the two methods must stay mirror images: any table, key or index added to Up needs a
 * matching drop in Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class initial : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Each call here only records an operation on the migration, and the runner turns the
        /// recorded list into SQL afterwards. The anonymous type's property names become the column
        /// names, and PrimaryKey, ForeignKey and Index refer to those same names.
        /// </summary>
        public override void Up()
        {
            // UserProfileId is not an identity column, so whoever inserts a row must supply the
            // key value. LocationId and Plan are nullable. A null LocationId leaves the profile
            // without a location, while a non-null one must match an existing ImageLocations.Id.
            // Clients.ClientID points at this key, so a profile row has to exist before its client
            // row.
            CreateTable(
                "dbo.UserProfiles",
                c => new
                    {
                        UserProfileId = c.Int(nullable: false),
                        LocationId = c.Int(),
                        Plan = c.Int(),
                    })
                .PrimaryKey(t => t.UserProfileId)
                .ForeignKey("dbo.UserProfiles", t => t.UserProfileId)
                .ForeignKey("dbo.ImageLocations", t => t.LocationId)
                .Index(t => t.UserProfileId)
                .Index(t => t.LocationId);
            
            // abbreviation is a fixed-length, non-Unicode two-character column, so a one-letter
            // value comes back padded with a trailing space. Every row must name an existing city
            // through cityId, and the index on that column serves the foreign key.
            CreateTable(
                "dbo.ImageLocations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        abbreviation = c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false),
                        cityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Cities", t => t.cityId)
                .Index(t => t.cityId);
            
            // Cities declares no foreign keys of its own and is referenced only from
            // ImageLocations.cityId. upddate uses the SQL date type, so any time of day on the
            // DateTime is dropped when stored. zip is an integer, so a code written as 02134 is
            // stored and read back as 2134. Most text columns are non-Unicode, but the last two
            // are Unicode nvarchar(max).
            CreateTable(
                "dbo.Cities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        zip = c.Int(nullable: false),
                        city = c.String(nullable: false, maxLength: 15, unicode: false),
                        county = c.String(unicode: false),
                        alldefault = c.String(unicode: false),
                        defaultstore = c.String(unicode: false),
                        costperfile = c.Double(nullable: false),
                        t9 = c.Int(nullable: false),
                        tper = c.Int(nullable: false),
                        tp100 = c.Int(nullable: false),
                        upddate = c.DateTime(nullable: false, storeType: "date"),
                        aclyear = c.Int(),
                        aclseq = c.Int(),
                        registry = c.String(unicode: false),
                        twilio = c.String(),
                        trusted = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The primary key is UserName, limited to 56 characters, not ClientID. ClientID is an
            // identity column that the database numbers itself, but it is not a key here. Many
            // columns repeat those of Clients, but here they are variable-length Unicode and
            // DateOfBirth keeps its time part. Values copied into Clients are therefore
            // space-padded and lose their time of day.
            CreateTable(
                "dbo.AspNetUserProfileViews",
                c => new
                    {
                        UserName = c.String(nullable: false, maxLength: 56),
                        AllowLanritraEmail = c.String(unicode: false),
                        GUID = c.String(maxLength: 36),
                        Contact = c.String(maxLength: 64),
                        IsLawyerContact = c.String(),
                        IsHomeOwner = c.String(),
                        Verified = c.String(),
                        ClientID = c.Int(nullable: false, identity: true),
                        OwnerVerify = c.String(maxLength: 255),
                        UnitNumber = c.String(maxLength: 128),
                        Registry = c.String(),
                        Addr1 = c.String(maxLength: 128),
                        Addr2 = c.String(maxLength: 128),
                        City = c.String(maxLength: 32),
                        Zipcode = c.String(maxLength: 16),
                        Website = c.String(maxLength: 64),
                        EmailFlag = c.String(maxLength: 1),
                        ResetPasswordFlg = c.String(maxLength: 1),
                        DateOfBirth = c.DateTime(),
                        Hair = c.Int(),
                        Eyes = c.Int(),
                        Age = c.Int(),
                        NotifyNewStatus = c.String(maxLength: 3),
                        Bar = c.String(maxLength: 32),
                        YearLicensed = c.Int(),
                        Practices = c.Int(),
                        OwnerName = c.String(maxLength: 64),
                        Language = c.String(maxLength: 16),
                    })
                .PrimaryKey(t => t.UserName);
            
            // Id is a string key of up to 128 characters, the same length that each UserId foreign
            // key column in the AspNet tables uses. UserNameIndex is unique, so inserting a second
            // user with the same UserName fails, while Email has no index and may repeat. Claims,
            // logins and role links all cascade from this table, so deleting a user removes those
            // rows too.
            CreateTable(
                "dbo.AspNetUsers",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        Email = c.String(maxLength: 256),
                        EmailConfirmed = c.Boolean(nullable: false),
                        PasswordHash = c.String(),
                        SecurityStamp = c.String(),
                        PhoneNumber = c.String(maxLength: 50),
                        PhoneNumberConfirmed = c.Boolean(nullable: false),
                        TwoFactorEnabled = c.Boolean(nullable: false),
                        LockoutEndDateUtc = c.DateTime(),
                        LockoutEnabled = c.Boolean(nullable: false),
                        AccessFailedCount = c.Int(nullable: false),
                        UserName = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.UserName, unique: true, name: "UserNameIndex");
            
            // Each claim row belongs to exactly one user through a required UserId. Because Id is
            // generated by the database, the same claim type and value may be stored more than
            // once for one user.
            CreateTable(
                "dbo.AspNetUserClaims",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.String(nullable: false, maxLength: 128),
                        ClaimType = c.String(),
                        ClaimValue = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
            
            // message, guid, ownername and email are fixed-length char columns, so SQL Server pads
            // shorter values with spaces up to the declared length. For example, a 20-character
            // message is read back as 1500 characters unless it is trimmed. Thirty-six characters
            // fit a GUID in its hyphenated text form. userid and regid have no foreign key, so the
            // database does not check them against any other table.
            CreateTable(
                "dbo.firstmessages",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        message = c.String(nullable: false, maxLength: 1500, fixedLength: true, unicode: false),
                        userid = c.Int(nullable: false),
                        guid = c.String(nullable: false, maxLength: 36, fixedLength: true, unicode: false),
                        ownername = c.String(nullable: false, maxLength: 64, fixedLength: true, unicode: false),
                        email = c.String(nullable: false, maxLength: 64, fixedLength: true, unicode: false),
                        regid = c.Int(nullable: false),
                        forsale = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Uses the same fixed-length layout as firstmessages, with programid in place of
            // regid. None of the integer ids is enforced by a foreign key.
            CreateTable(
                "dbo.posts",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        programid = c.Int(nullable: false),
                        message = c.String(nullable: false, maxLength: 1500, fixedLength: true, unicode: false),
                        userid = c.Int(nullable: false),
                        guid = c.String(nullable: false, maxLength: 36, fixedLength: true, unicode: false),
                        ownername = c.String(nullable: false, maxLength: 64, fixedLength: true, unicode: false),
                        email = c.String(nullable: false, maxLength: 64, fixedLength: true, unicode: false),
                        forsale = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // The key spans LoginProvider, ProviderKey and UserId together, so a row is rejected
            // only when all three values repeat. The separate UserId index supports the cascading
            // foreign key to AspNetUsers.
            CreateTable(
                "dbo.AspNetUserLogins",
                c => new
                    {
                        LoginProvider = c.String(nullable: false, maxLength: 128),
                        ProviderKey = c.String(nullable: false, maxLength: 128),
                        UserId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.LoginProvider, t.ProviderKey, t.UserId })
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
            
            // Id is a string key of up to 128 characters, matching AspNetUserRoles.RoleId.
            CreateTable(
                "dbo.AspNetRoles",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        Name = c.String(nullable: false, maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key stops the same role from being given to one user twice. Both
            // foreign keys cascade, so deleting either the user or the role removes the link row.
            // The RoleId index lets lookups by role find rows, since RoleId is only the second
            // column of the key.
            CreateTable(
                "dbo.AspNetUserRoles",
                c => new
                    {
                        UserId = c.String(nullable: false, maxLength: 128),
                        RoleId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.UserId, t.RoleId })
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetRoles", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.UserId)
                .Index(t => t.RoleId);
            
            // ClientID is both an identity column and a foreign key to UserProfiles.UserProfileId.
            // An insert therefore succeeds only when the number the database generates already
            // exists as a profile id. OwnerVerify is the only required text column. Text columns
            // are fixed-length non-Unicode and DateOfBirth is date-only, so stored values are
            // space-padded and lose any time of day.
            CreateTable(
                "dbo.Clients",
                c => new
                    {
                        ClientID = c.Int(nullable: false, identity: true),
                        OwnerVerify = c.String(nullable: false, maxLength: 255, fixedLength: true, unicode: false),
                        UnitNumber = c.String(maxLength: 128, fixedLength: true, unicode: false),
                        Registry = c.String(unicode: false),
                        Addr1 = c.String(maxLength: 128, fixedLength: true, unicode: false),
                        Addr2 = c.String(maxLength: 128, fixedLength: true, unicode: false),
                        City = c.String(maxLength: 32, fixedLength: true, unicode: false),
                        Zipcode = c.String(maxLength: 16, fixedLength: true, unicode: false),
                        Website = c.String(maxLength: 64, fixedLength: true, unicode: false),
                        EmailFlag = c.String(maxLength: 1, fixedLength: true, unicode: false),
                        ResetPasswordFlg = c.String(maxLength: 1, fixedLength: true, unicode: false),
                        DateOfBirth = c.DateTime(storeType: "date"),
                        Hair = c.Int(),
                        Eyes = c.Int(),
                        Age = c.Int(),
                        NotifyNewStatus = c.String(maxLength: 3, fixedLength: true, unicode: false),
                        Bar = c.String(maxLength: 32, fixedLength: true, unicode: false),
                        YearLicensed = c.Int(),
                        Practices = c.Int(),
                        OwnerName = c.String(maxLength: 64, fixedLength: true, unicode: false),
                        Language = c.String(maxLength: 16, fixedLength: true, unicode: false),
                    })
                .PrimaryKey(t => t.ClientID)
                .ForeignKey("dbo.UserProfiles", t => t.ClientID)
                .Index(t => t.ClientID);
            
            // TransactionId is optional, but when set it must match an UpdateTransactions.Id.
            // UserId and PostId are not enforced by any foreign key. Cost is decimal(18,2), which
            // allows two digits after the point and at most sixteen before it. Plan and Message
            // are fixed-length, so a short plan name is padded to 20 characters.
            CreateTable(
                "dbo.PaymentHistories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        TransactionId = c.Int(),
                        PostId = c.Int(nullable: false),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                        Plan = c.String(nullable: false, maxLength: 20, fixedLength: true, unicode: false),
                        Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Message = c.String(nullable: false, maxLength: 100, fixedLength: true, unicode: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.UpdateTransactions", t => t.TransactionId)
                .Index(t => t.TransactionId);
            
            // This table is referenced only from PaymentHistories.TransactionId. Its two data
            // columns are non-Unicode varchar(max) with no declared length.
            CreateTable(
                "dbo.UpdateTransactions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PostId = c.Int(nullable: false),
                        CosumerData = c.String(unicode: false),
                        CosumerSignedData = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // UserPrograms, UserLocations and UserRegistries each pair a user id with another id
            // but get no primary key, index or foreign key. The database therefore accepts
            // duplicate pairs and ids that match no row elsewhere.
            CreateTable(
                "dbo.UserPrograms",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        ProgramId = c.Int(nullable: false),
                    });
            
            CreateTable(
                "dbo.UserLocations",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        LocationId = c.Int(nullable: false),
                    });
            
            CreateTable(
                "dbo.UserRegistries",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        RegistryId = c.Int(nullable: false),
                    });
            
            // This table has no key either. abbreviation uses the same char(2) type as
            // ImageLocations.abbreviation, so the two columns pad values the same way.
            CreateTable(
                "dbo.StateCities",
                c => new
                    {
                        abbreviation = c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false),
                        cityId = c.Int(nullable: false),
                    });
            
            // CityViews, PostViews and PaymentSummaries are created as plain tables with no key or
            // index. Unlike in Cities, county, aclyear and aclseq are required here, so copying a
            // Cities row that has nulls in those columns fails.
            CreateTable(
                "dbo.CityViews",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ProgramId = c.Int(),
                        LocationId = c.Int(),
                        StateId = c.Int(),
                        CountyId = c.Int(),
                        RegistryId = c.Int(),
                        city = c.String(nullable: false),
                        county = c.String(nullable: false),
                        costperfile = c.Double(nullable: false),
                        t9 = c.Int(nullable: false),
                        tper = c.Int(nullable: false),
                        tp100 = c.Int(nullable: false),
                        upddate = c.DateTime(nullable: false),
                        aclyear = c.Int(nullable: false),
                        aclseq = c.Int(nullable: false),
                        alldefault = c.String(),
                        defaultstore = c.String(),
                        registry = c.String(),
                    });
            
            // Here userid is nullable and ownerid is required, while posts has no ownerid column
            // at all. The text columns are Unicode nvarchar(max) rather than the fixed-length char
            // columns of posts.
            CreateTable(
                "dbo.PostViews",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        programid = c.Int(nullable: false),
                        userid = c.Int(),
                        regid = c.Int(),
                        forsale = c.Int(),
                        locationid = c.Int(),
                        message = c.String(nullable: false),
                        guid = c.String(nullable: false),
                        ownerid = c.Int(nullable: false),
                        ownername = c.String(nullable: false),
                        email = c.String(nullable: false),
                    });
            
            // Count1 to Count21 are nullable integers, and Term is a smallint holding values from
            // -32768 to 32767. Cost uses the same decimal(18,2) type as PaymentHistories.Cost.
            // Plan and Message here are unlimited Unicode strings rather than char(20) and
            // char(100).
            CreateTable(
                "dbo.PaymentSummaries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        Count1 = c.Int(),
                        Count2 = c.Int(),
                        Count3 = c.Int(),
                        Count4 = c.Int(),
                        Count5 = c.Int(),
                        Count6 = c.Int(),
                        Count7 = c.Int(),
                        Count8 = c.Int(),
                        Count9 = c.Int(),
                        Count10 = c.Int(),
                        Count11 = c.Int(),
                        Count12 = c.Int(),
                        Count13 = c.Int(),
                        Count14 = c.Int(),
                        Count15 = c.Int(),
                        Count16 = c.Int(),
                        Count17 = c.Int(),
                        Count18 = c.Int(),
                        Count19 = c.Int(),
                        Count20 = c.Int(),
                        Count21 = c.Int(),
                        PostId = c.Int(nullable: false),
                        Plan = c.String(nullable: false),
                        Message = c.String(nullable: false),
                        Status = c.String(nullable: false),
                        TransactionId = c.Int(nullable: false),
                        Term = c.Short(nullable: false),
                        OwnerName = c.String(nullable: false),
                        Email = c.String(nullable: false),
                        Guid = c.String(nullable: false),
                        Addr1 = c.String(nullable: false),
                        City = c.String(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                        Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    });
            
        }
        
        /// <summary>
        /// Reverses Up in three passes: first the nine foreign keys, then the ten indexes, then all
        /// 21 tables. Dropping every constraint first means no table is still referenced by a
        /// foreign key when its turn comes.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.PaymentHistories", "TransactionId", "dbo.UpdateTransactions");
            DropForeignKey("dbo.AspNetUserClaims", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.UserProfiles", "LocationId", "dbo.ImageLocations");
            DropForeignKey("dbo.ImageLocations", "cityId", "dbo.Cities");
            DropForeignKey("dbo.Clients", "ClientID", "dbo.UserProfiles");
            DropForeignKey("dbo.UserProfiles", "UserProfileId", "dbo.UserProfiles");
            DropForeignKey("dbo.AspNetUserRoles", "RoleId", "dbo.AspNetRoles");
            DropForeignKey("dbo.AspNetUserRoles", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.AspNetUserLogins", "UserId", "dbo.AspNetUsers");
            // Indexes are removed by the column list they were created on. The exception is the
            // unique user-name index, which is removed by the name Up gave it.
            DropIndex("dbo.PaymentHistories", new[] { "TransactionId" });
            DropIndex("dbo.Clients", new[] { "ClientID" });
            DropIndex("dbo.AspNetUserRoles", new[] { "RoleId" });
            DropIndex("dbo.AspNetUserRoles", new[] { "UserId" });
            DropIndex("dbo.AspNetUserLogins", new[] { "UserId" });
            DropIndex("dbo.AspNetUserClaims", new[] { "UserId" });
            DropIndex("dbo.AspNetUsers", "UserNameIndex");
            DropIndex("dbo.ImageLocations", new[] { "cityId" });
            DropIndex("dbo.UserProfiles", new[] { "LocationId" });
            DropIndex("dbo.UserProfiles", new[] { "UserProfileId" });
            // With no foreign keys left, the tables go in exactly the reverse of the order Up
            // created them.
            DropTable("dbo.PaymentSummaries");
            DropTable("dbo.PostViews");
            DropTable("dbo.CityViews");
            DropTable("dbo.StateCities");
            DropTable("dbo.UserRegistries");
            DropTable("dbo.UserLocations");
            DropTable("dbo.UserPrograms");
            DropTable("dbo.UpdateTransactions");
            DropTable("dbo.PaymentHistories");
            DropTable("dbo.Clients");
            DropTable("dbo.AspNetUserRoles");
            DropTable("dbo.AspNetRoles");
            DropTable("dbo.AspNetUserLogins");
            DropTable("dbo.posts");
            DropTable("dbo.firstmessages");
            DropTable("dbo.AspNetUserClaims");
            DropTable("dbo.AspNetUsers");
            DropTable("dbo.AspNetUserProfileViews");
            DropTable("dbo.Cities");
            DropTable("dbo.ImageLocations");
            DropTable("dbo.UserProfiles");
        }
    }
}
