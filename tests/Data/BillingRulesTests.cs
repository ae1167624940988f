/*
 * Checks the billing rules of the data model on objects built in memory: the charges of storage
 * and delivery services with their overage arithmetic, the states of invoices, and how a service
 * reads its invoices through them. One fact opens a ModelContext only to look at the single SQL
 * text that OfflineSql.Capture returns when a storage service's usages are read, and asserts on
 * that text.
 */
using System;
using Lanritra.Data;
using Xunit;

namespace Tests.Data
{
    public class BillingRulesTests
    {
        /// <summary>
        /// Declared long so that products such as 150 * GiB stay in long arithmetic; usage and file
        /// sizes below are in bytes, while the packages' storage figures count in these units.
        /// </summary>
        const long GiB = 1024L * 1024 * 1024;

        // A storage service charges its amount plus the overage on the peak usage inside the interval.
        [Fact]
        public void StorageChargeIsAmountPlusPeakOverage()
        {
            var service = new StorageService { BillingPackage = new StoragePackage { Amount = 10, BaseStorage = 100, AmountPerAdditionalStorage = 0.05m } };
            var dateStarts = new DateTimeOffset(2020, 3, 1, 0, 0, 0, TimeSpan.Zero);
            // With no usage rows the peak is zero, so only the package Amount of 10 is charged.
            Assert.Equal(10m, service.GetIntervalChargeAmount(dateStarts, dateStarts.AddMonths(1)));

            service.StorageServiceUsages.Add(new StorageServiceUsage { Date = new DateTime(2020, 3, 5), Size = 150 * GiB });
            service.StorageServiceUsages.Add(new StorageServiceUsage { Date = new DateTime(2020, 3, 6), Size = 120 * GiB });
            service.StorageServiceUsages.Add(new StorageServiceUsage { Date = new DateTime(2020, 4, 2), Size = 900 * GiB });
            // The April row lies outside the interval from 1 March to 1 April, so the peak is 150
            // GiB, not 900; 50 GiB over the base of 100 at 0.05 each adds 2.5 to the Amount of 10.
            Assert.Equal(12.5m, service.GetIntervalChargeAmount(dateStarts, dateStarts.AddMonths(1)));

            service.BillingPackage = new BillingPackage { Amount = 10 };
            // A plain BillingPackage gives no charge at all even with Amount 10, so the charge
            // depends on the package being a StoragePackage.
            Assert.Equal(0m, service.GetIntervalChargeAmount(dateStarts, dateStarts.AddMonths(1)));
        }

        // The peak usage is read from the usage rows' Hits column, the one their migration creates.
        [Fact]
        public void StoragePeakUsageIsReadFromTheHitsColumn()
        {
            using (var db = new ModelContext())
            {
                var rgSql = OfflineSql.Capture(db, () =>
                {
                    // Made through DbSet.Create and then attached, so that reading its usages
                    // inside GetIntervalChargeAmount goes through the context and issues the
                    // captured query.
                    var service = db.StorageServices.Create().WithId(5);
                    service.BillingPackage = new StoragePackage { Amount = 10 }.WithId(1);
                    db.StorageServices.Attach(service);
                    // The interval spans every date, and a charge of exactly the Amount shows that
                    // no usage rows came back.
                    Assert.Equal(10m, service.GetIntervalChargeAmount(DateTimeOffset.MinValue, DateTimeOffset.MaxValue));
                });
                Assert.Single(rgSql);
                // The query must select Hits and must not name Size, though the in-memory fact
                // above fills StorageServiceUsage.Size.
                Assert.Contains("[Extent1].[Hits] AS [Hits]", rgSql[0]);
                Assert.Contains("FROM [dbo].[StorageServiceUsages]", rgSql[0]);
                Assert.DoesNotContain("[Size]", rgSql[0]);
            }
        }

        // A delivery service charges pro rata per byte over its package's base storage.
        [Fact]
        public void DeliveryChargeIsAmountPlusStorageOverage()
        {
            var service = new DeliveryService { Collection = new Collection() };
            // Without a billing package the amount is zero.
            Assert.Equal(0m, service.CalculateAmount());

            service.BillingPackage = new DeliveryPackage { Amount = 5, BaseStorage = 10, AmountPerAdditionalStorage = 5 };
            service.Collection.AddEntity(new Asset { FileSize = 8 * GiB });
            // 8 GiB stays under the base of 10, so only the Amount of 5 is charged.
            Assert.Equal(5m, service.CalculateAmount());
            service.Collection.AddEntity(new Asset { FileSize = 4 * GiB });
            // Now 12 GiB are in the collection: 2 over the base at 5 each adds 10, giving 15.
            Assert.Equal(15m, service.CalculateAmount());
        }

        // An invoice is open, pending (an open invoice with a pending payment) or closed, and
        // successfully paid when closed with a succeeded payment; the service reads its invoices
        // through these states.
        [Fact]
        public void InvoiceStates()
        {
            var open = new Invoice();
            var pending = new Invoice();
            pending.Payments.Add(new Payment { Status = PaymentStatus.Pending });
            var closed = new Invoice { DateClosed = DateTimeOffset.Now };
            closed.Payments.Add(new Payment { Status = PaymentStatus.Pending });

            // An invoice with neither DateClosed nor payments is open only; a pending payment on
            // an unclosed invoice makes it pending instead of open.
            Assert.Equal((true, false, false), (open.IsOpen(), open.IsPending(), open.IsClosed()));
            Assert.Equal((false, true, false), (pending.IsOpen(), pending.IsPending(), pending.IsClosed()));
            // DateClosed makes the invoice closed even while its payment is still pending.
            Assert.Equal((false, false, true), (closed.IsOpen(), closed.IsPending(), closed.IsClosed()));
            var paid = new Invoice { DateClosed = DateTimeOffset.Now };
            paid.Payments.Add(new Payment { Status = PaymentStatus.Succeeded });
            var isSuccessfullyPaid = Invoice.IsSuccessfullyPaidExpr.Compile();
            // Only the closed invoice with a succeeded payment counts as paid; the closed one
            // whose payment is pending does not.
            Assert.Equal((false, false, true), (isSuccessfullyPaid(pending), isSuccessfullyPaid(closed), isSuccessfullyPaid(paid)));

            var service = new StorageService();
            // With no invoices at all, AllInvoiceClosed is true.
            Assert.True(service.AllInvoiceClosed());
            service.Invoices.Add(closed);
            service.Invoices.Add(pending);
            Assert.False(service.AllInvoiceClosed());
            Assert.True(service.HasPendingInvoices());
            Assert.False(service.HasOpenInvoices());
            // The pending invoice is not counted among the open ones, so HasOpenInvoices is false
            // and OpenInvoices is empty while HasPendingInvoices is true.
            Assert.Empty(service.OpenInvoices());
        }
    }
}
