/*
 * Checks licence and distribution-deal rules in memory: the status checks of ILicenseExtensions,
 * who may move a deal to a status, and the expression forms of the state checks, compiled and run
 * over plain objects. Every deal comes from the Deal helper, which makes the seller the creator of
 * the deal's project.
 */
using System.Linq;
using Lanritra.Data;
using Xunit;

namespace Tests.Data
{
    public class LicenseRulesTests
    {
        /// <summary>
        /// Without a seller the project's creator is a fresh user 1; Buyer stays null unless one is
        /// given.
        /// </summary>
        static DistributionDeal Deal(LicenseStatus status, bool fBlocking = false, User seller = null, Institution buyer = null) =>
            new DistributionDeal { Status = status, Blocking = fBlocking, Project = Make.Entity<Project>(10, seller ?? Make.User(1)), Buyer = buyer };

        // The in-memory states of ILicenseExtensions.
        [Fact]
        public void StatesOfALicense()
        {
            // Each check is shown on one or two statuses: OfferCountered is pending and
            // OfferApproved not, Cancelled forbids an upload that OfferApproved allows, and
            // Started is neither eligible for an offer nor ready for a receiving account.
            Assert.True(Deal(LicenseStatus.OfferCountered).IsPending());
            Assert.False(Deal(LicenseStatus.OfferApproved).IsPending());
            Assert.True(Deal(LicenseStatus.MoneyTransferFailed).IsTransactionFailed());
            Assert.False(Deal(LicenseStatus.Cancelled).CanUploadDocument());
            Assert.True(Deal(LicenseStatus.OfferApproved).CanUploadDocument());
            Assert.False(Deal(LicenseStatus.Started).IsEligibleForOffer());
            Assert.True(Deal(LicenseStatus.OfferApproved).IsEligibleForOffer());
            Assert.False(Deal(LicenseStatus.Completed).IsOpen());
            // MaterialSent is still open while Completed is not.
            Assert.True(Deal(LicenseStatus.MaterialSent).IsOpen());
            Assert.True(Deal(LicenseStatus.PaperworkAccepted).CanSetReceivingAccount());
            Assert.False(Deal(LicenseStatus.Started).CanSetReceivingAccount());
        }

        // Who may move a licence to a status; a user who is neither seller nor buyer may do nothing.
        [Fact]
        public void IsEditableByFollowsSellerAndBuyer()
        {
            User seller = Make.User(1), buyerAdmin = Make.User(2), stranger = Make.User(3);
            var buyer = Make.Entity<Institution>(20, buyerAdmin);

            // A blocking deal still at Started has no buyer, and its seller may cancel it.
            var listed = Deal(LicenseStatus.Started, fBlocking: true, seller: seller);
            Assert.True(listed.IsEditableBy(seller, LicenseStatus.Cancelled));

            var offered = Deal(LicenseStatus.OfferPending, seller: seller, buyer: buyer);
            // With an offer pending the seller may approve it, while the buyer institution's
            // creator may cancel but not approve.
            Assert.True(offered.IsEditableBy(seller, LicenseStatus.OfferApproved));
            Assert.False(offered.IsEditableBy(buyerAdmin, LicenseStatus.OfferApproved));
            Assert.True(offered.IsEditableBy(buyerAdmin, LicenseStatus.Cancelled));
            // A user tied to neither the project nor the buyer is refused with or without a target
            // status.
            Assert.False(offered.IsEditableBy(stranger));
            Assert.False(offered.IsEditableBy(stranger, LicenseStatus.Completed));
        }

        // The query-side state expressions, run over statuses in memory.
        [Fact]
        public void StateExpressionsOfLicencesAndDeals()
        {
            // Builds one License per given status and returns, in the given order, the statuses
            // whose licence passes the predicate.
            LicenseStatus[] Where(System.Func<License, bool> fn, params LicenseStatus[] rg) =>
                rg.Where(s => fn(new License { Status = s })).ToArray();

            // Of these five statuses only OfferPending and MaterialSent count as open; Cancelled,
            // MoneySentToEscrow and Expired do not.
            Assert.Equal(new[] { LicenseStatus.OfferPending, LicenseStatus.MaterialSent },
                Where(License.IsOpenExpr.Compile(), LicenseStatus.Cancelled, LicenseStatus.OfferPending, LicenseStatus.MoneySentToEscrow, LicenseStatus.MaterialSent, LicenseStatus.Expired));
            // MaterialAccepted and Expired are eligible for a report, MaterialSent is not.
            Assert.Equal(new[] { LicenseStatus.MaterialAccepted, LicenseStatus.Expired },
                Where(License.IsEligibleForReportExpr.Compile(), LicenseStatus.MaterialSent, LicenseStatus.MaterialAccepted, LicenseStatus.Expired));
            // Among these four only OfferPending can be deleted; Cancelled and both money statuses
            // are refused.
            Assert.Equal(new[] { LicenseStatus.OfferPending },
                Where(License.CanDeleteExpr.Compile(), LicenseStatus.Cancelled, LicenseStatus.OfferPending, LicenseStatus.MoneySentToEscrow, LicenseStatus.MoneyTransferred));

            var fnDealOpen = DistributionDeal.IsOpenExpr.Compile();
            // A deal that expired without paperwork is not open, while one with material sent is.
            Assert.False(fnDealOpen(new DistributionDeal { Status = LicenseStatus.ExpiredWithoutPaperwork }));
            Assert.True(fnDealOpen(new DistributionDeal { Status = LicenseStatus.MaterialSent }));
            // A deal with an offer pending is not eligible for an offer.
            Assert.False(DistributionDeal.IsEligibleForOfferExpr.Compile()(new DistributionDeal { Status = LicenseStatus.OfferPending }));
        }
    }
}
