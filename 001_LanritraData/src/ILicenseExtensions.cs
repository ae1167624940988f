/*
 * Derives from a license's Status which actions it allows and which state it is in. IsEditableBy
 * also reads Blocking, Buyer, Creator and the first document. It decides whether a user who is the
 * seller or administers the buyer may move the license to a given status.
 */
using System.Linq;

namespace Lanritra.Data
{
	public static class ILicenseExtensions
	{
		public static bool CanSetReceivingAccount(this ILicense @this) {
			// PaperworkAccepted, both failed transfers and SupportContacted always allow the
			// account to be set. Any other status allows it only while ReceivingAccount is null
			// and the offer is past Started, OfferPending and OfferCountered. For example,
			// OfferApproved with no account returns true, but with an account already set it
			// returns false.
			if (@this.Status != LicenseStatus.PaperworkAccepted &&
				@this.Status != LicenseStatus.PaperworkAccepted &&
				@this.Status != LicenseStatus.MoneySentToEscrowFailed &&
				@this.Status != LicenseStatus.MoneyTransferFailed &&
				@this.Status != LicenseStatus.SupportContacted)
				return @this.ReceivingAccount == null &&
					@this.Status != LicenseStatus.Started &&
					@this.Status != LicenseStatus.OfferCountered &&
					@this.Status != LicenseStatus.OfferPending;
			return true;
		}
		public static bool CanUploadDocument(this ILicense @this) {
			// Documents are blocked only while cancelled or while the offer is pending, denied or
			// countered.
			return @this.Status != LicenseStatus.Cancelled &&
				@this.Status != LicenseStatus.OfferPending &&
				@this.Status != LicenseStatus.OfferDenied &&
				@this.Status != LicenseStatus.OfferCountered;
		}
		public static bool IsTransactionFailed(this ILicense @this) {
			return
				@this.Status == LicenseStatus.MoneySentToEscrowFailed ||
				@this.Status == LicenseStatus.MoneyTransferFailed;
		}
		public static bool IsPending(this ILicense @this) {
			return @this.Status == LicenseStatus.OfferPending || @this.Status == LicenseStatus.OfferCountered;
		}
		public static bool IsEligibleForOffer(this ILicense @this) {
			// Any status not listed here, including Completed, counts as eligible.
			return
				@this.Status != LicenseStatus.Cancelled && 
				@this.Status != LicenseStatus.Started &&
				@this.Status != LicenseStatus.OfferDenied && 
				@this.Status != LicenseStatus.OfferPending && 
				@this.Status != LicenseStatus.PaperworkUploaded && 
				@this.Status != LicenseStatus.OfferCountered;
		}
		public static bool IsOpen(this ILicense @this) {
			return @this.Status != LicenseStatus.Cancelled && @this.Status != LicenseStatus.OfferDenied && @this.Status != LicenseStatus.Completed;
		}
		public static bool IsEditableBy(this ILicense @this, User user, LicenseStatus? changeToStatus = null) {
			var isSeller = @this.IsSeller(user);
			var isBuyer = user.IsAdminOf(@this.Buyer);
			// A user who is neither the seller nor an admin of the Buyer can never edit. With no
			// target status, or a target not handled below, either party may edit.
			if (!isSeller && !isBuyer) return false;
			if (changeToStatus != null) switch (changeToStatus.Value) {
				case LicenseStatus.OfferApproved: // seller confirms terms
					// For a blocking license, the seller may approve at any stage, but the buyer
					// only once the paperwork is uploaded.
					if (@this.Blocking) return (isSeller || isBuyer && @this.Status == LicenseStatus.PaperworkUploaded);
					return (isSeller && @this.Status == LicenseStatus.OfferPending) || (@this.Status == LicenseStatus.OfferDenied) || (isBuyer && @this.Status == LicenseStatus.OfferCountered);
				case LicenseStatus.OfferDenied:
					return (isSeller && @this.Status == LicenseStatus.OfferPending) || (isBuyer && @this.Status == LicenseStatus.OfferCountered);
				case LicenseStatus.OfferPending:
					// With no Creator the buyer resubmits from OfferPending. Otherwise the buyer
					// does so from OfferCountered.
					var expectedStragus = @this.Creator == null ? LicenseStatus.OfferPending : LicenseStatus.OfferCountered;
					return isBuyer && @this.Status == expectedStragus;
				case LicenseStatus.Cancelled:
					// A blocking license can only be cancelled by the seller. With no Buyer it
					// must be Started or Completed, and with a Buyer it must be OfferPending or
					// OfferApproved.
					if (@this.Blocking) return 
						((@this.Buyer == null && (@this.Status == LicenseStatus.Started || @this.Status == LicenseStatus.Completed)) || 
						(@this.Buyer != null && (@this.Status == LicenseStatus.OfferPending || @this.Status == LicenseStatus.OfferApproved))) && 
						isSeller;
					return isBuyer && (@this.Status == LicenseStatus.OfferPending || @this.Status == LicenseStatus.Started || @this.Status == LicenseStatus.OfferCountered);
				case LicenseStatus.PaperworkAccepted:
					// Without a first document nothing can be accepted. If an admin of the
					// document also administers the Buyer, the seller accepts. Otherwise the buyer
					// accepts.
					var document = @this.DocumentCollection.Assets.FirstOrDefault();
					if (document == null) return false;
					return document.EffectiveAdmins.Any(u => u.IsAdminOf(@this.Buyer)) ? isSeller : isBuyer;
				case LicenseStatus.MaterialSent:
					return isSeller;
				case LicenseStatus.MaterialAccepted:
				case LicenseStatus.MaterialDenied:
					return isBuyer;
				// A blocking license lets the seller complete it too.
				case LicenseStatus.Completed: return isBuyer || @this.Blocking;
				case LicenseStatus.OfferCountered:
					// Either party may counter a pending or already countered offer, and the
					// seller may also counter after a denial.
					return !(@this.Status != LicenseStatus.OfferCountered && @this.Status != LicenseStatus.OfferPending) || isSeller && @this.Status == LicenseStatus.OfferDenied;
				default:
					break;
			}
			return true;
		}
	}
}
