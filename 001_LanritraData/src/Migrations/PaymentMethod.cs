/*
 * Creates a payment-method schema with a base PaymentMethods table and two tables, bank account
 * and card, whose Id is also a foreign key to the base row. It also links each distribution deal
 * and license to a receiving bank account and to an accepting user. Up adds those links as
 * nullable columns, fills them with SQL from existing data, then adds indexes and foreign keys.
 * Down undoes each step in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentMethod : DbMigration
    {
        public override void Up()
        {
            // StripeId_Account is required here because the backfill below matches deals and
            // licenses to payment methods on this value.
            CreateTable(
                "dbo.PaymentMethods",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserReference = c.String(nullable: false),
                        Description = c.String(),
                        CreationDate = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        ModificationDate = c.DateTimeOffset(precision: 7),
                        StripeId_Customer = c.String(),
                        Status = c.Int(nullable: false),
                        StripeId_Account = c.String(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.User_Id)
                .Index(t => t.User_Id);
            
            // Id is not an identity column: a bank-account row takes the Id of an existing
            // PaymentMethods row.
            CreateTable(
                "dbo.PaymentMethods_BankAccount",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        IBAN = c.String(nullable: false),
                        BIC = c.String(),
                        OwnerAddress_Street1 = c.String(nullable: false),
                        OwnerAddress_City = c.String(nullable: false),
                        OwnerAddress_ZipCode = c.String(nullable: false),
                        OwnerAddress_Country = c.String(nullable: false),
                        OwnerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PaymentMethods", t => t.Id)
                .Index(t => t.Id);
            
            // ExpYear is a required fixed four-character string, while ExpMonth may be null.
            CreateTable(
                "dbo.PaymentMethods_Card",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ExpMonth = c.String(),
                        ExpYear = c.String(nullable: false, maxLength: 4, fixedLength: true),
                        OwnerName = c.String(nullable: false),
                        SecuCodeRef = c.String(nullable: false),
                        LastDigits = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PaymentMethods", t => t.Id)
                .Index(t => t.Id);
            
            // The new columns are nullable, so existing rows stay valid before the backfill, and
            // any row that finds no match stays null.
            AddColumn("dbo.DistributionDeals", "ReceivingAccount_Id", c => c.Int());
            AddColumn("dbo.DistributionDeals", "AcceptedBy_Id", c => c.Int());
            AddColumn("dbo.Licenses", "ReceivingAccount_Id", c => c.Int());
            AddColumn("dbo.Licenses", "AcceptedBy_Id", c => c.Int());
            // The inner join updates only deals whose ReceivingAccountUri text equals some
            // StripeId_Account. If several payment methods share that value, SQL Server does not
            // specify which Id is written.
            Sql(@"
UPDATE d
SET d.ReceivingAccount_Id = b.Id
FROM dbo.DistributionDeals d
INNER JOIN dbo.PaymentMethods b
ON d.ReceivingAccountUri = b.StripeId_Account
");
            // Same matching rule as the deals update, applied to licenses.
            Sql(@"
UPDATE l
SET l.ReceivingAccount_Id = b.Id
FROM dbo.Licenses l
INNER JOIN dbo.PaymentMethods b
ON l.ReceivingAccountUri = b.StripeId_Account
");
            // For each entity, the inner query takes the highest Creator_Id and the highest
            // User_Id among its EntityAdmins rows with Status 2. The outer query uses that admin
            // user, or the creator when there is none. For example, creator 10 with admins 3 and 7
            // gives 7, and with no admins gives 10. Deals are matched by Project_Id. Deals whose
            // chosen user has the 'admin' role are left null.
            Sql(@"
UPDATE d
set d.AcceptedBy_Id = e.[Admin]
  FROM [DistributionDeals] d
  inner join (select Id, case when AdminUser is null then Creator else AdminUser end as [Admin]
  from
  (SELECT  e.[Id]
      , max(e.[Creator_Id]) as Creator, max(ea.User_Id) as AdminUser

  FROM [Entities] e left outer join [EntityAdmins] ea
  on e.Id = ea.Entity_Id and ea.Status=2
  group by e.Id
) MyEntityAdmins) e on d.Project_Id = e.Id
  where e.Admin not in (select ur.UserId from webpages_UsersInRoles ur inner join webpages_Roles r on ur.RoleId = r.RoleId where r.RoleName = 'admin')
");
            // Same selection of user as for deals, but licenses are matched by Distributor_Id.
            Sql(@"
UPDATE l
set l.AcceptedBy_Id = e.[Admin]
  FROM [Licenses] l
  inner join (select Id, case when AdminUser is null then Creator else AdminUser end as [Admin]
  from
  (SELECT  e.[Id]
      , max(e.[Creator_Id]) as Creator, max(ea.User_Id) as AdminUser

  FROM [Entities] e left outer join [EntityAdmins] ea
  on e.Id = ea.Entity_Id and ea.Status=2
  group by e.Id
) MyEntityAdmins) e on l.Distributor_Id = e.Id
  where e.Admin not in (select ur.UserId from webpages_UsersInRoles ur inner join webpages_Roles r on ur.RoleId = r.RoleId where r.RoleName = 'admin')
");
            // Indexes and constraints come after the backfill, so they are built over the filled
            // values.
            CreateIndex("dbo.DistributionDeals", "ReceivingAccount_Id");
            CreateIndex("dbo.DistributionDeals", "AcceptedBy_Id");
            CreateIndex("dbo.Licenses", "ReceivingAccount_Id");
            CreateIndex("dbo.Licenses", "AcceptedBy_Id");
            // Without cascade delete, a bank account or user that is still referenced by a deal or
            // license cannot be deleted. The backfilled ids are PaymentMethods ids, which share
            // their values with the bank-account rows.
            AddForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount", "Id", cascadeDelete: false);
            AddForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount", "Id", cascadeDelete: false);
            AddForeignKey("dbo.DistributionDeals", "AcceptedBy_Id", "dbo.Users", "Id", cascadeDelete: false);
            AddForeignKey("dbo.Licenses", "AcceptedBy_Id", "dbo.Users", "Id", cascadeDelete: false);
        }
        
        /// <summary>
        /// Foreign keys are dropped first because a column or table cannot be dropped while a
        /// constraint still uses it. The backfilled links are lost.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.PaymentMethods_Card", "Id", "dbo.PaymentMethods");
            DropForeignKey("dbo.PaymentMethods_BankAccount", "Id", "dbo.PaymentMethods");
            DropForeignKey("dbo.PaymentMethods", "User_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "AcceptedBy_Id", "dbo.Users");
            DropForeignKey("dbo.DistributionDeals", "AcceptedBy_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount");
            DropForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount");
            DropIndex("dbo.PaymentMethods_Card", new[] { "Id" });
            DropIndex("dbo.PaymentMethods_BankAccount", new[] { "Id" });
            DropIndex("dbo.PaymentMethods", new[] { "User_Id" });
            DropIndex("dbo.Licenses", new[] { "AcceptedBy_Id" });
            DropIndex("dbo.Licenses", new[] { "ReceivingAccount_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "AcceptedBy_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "ReceivingAccount_Id" });
            DropColumn("dbo.Licenses", "AcceptedBy_Id");
            DropColumn("dbo.Licenses", "ReceivingAccount_Id");
            DropColumn("dbo.DistributionDeals", "AcceptedBy_Id");
            DropColumn("dbo.DistributionDeals", "ReceivingAccount_Id");
            // The two subtype tables are dropped before PaymentMethods, which their Id keys
            // reference.
            DropTable("dbo.PaymentMethods_Card");
            DropTable("dbo.PaymentMethods_BankAccount");
            DropTable("dbo.PaymentMethods");
        }
    }
}
