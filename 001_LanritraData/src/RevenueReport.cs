/*
 * Revenue report entity for a period, tied to either a distribution deal or a license, with gross
 * revenue and payment due. Buyer, project and seller are looked up through the deal when one is
 * linked, otherwise through the license, and those lookups drive the subject title and the
 * recipients. Ownership and action rights come from the linked deal or license.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("RevenueReports")]
    public class RevenueReport: ISubject, IEntity<int>
    {
        /// <summary>
        /// Prefers the distribution deal's buyer, then the license's; null when neither is linked.
        /// </summary>
        public Entity GetBuyer()
        {
            if(DistributionDeal != null)
                return DistributionDeal.Buyer;
            else if (License != null)
                return License.Buyer;
            else
                return null;
        }

        public Project GetProject()
        {
            if (DistributionDeal != null)
                return DistributionDeal.Project;
            else if (License != null)
                return License.Project;
            else
                return null;
        }

        public Entity GetSeller()
        {
            if (DistributionDeal != null)
                return DistributionDeal.Project;
            else if (License != null)
                return License.Seller;
            else
                return null;
        }

        SubjectType ISubject.SubjectType
        {
            get
            {
                return SubjectType.RevenueReport;
            }
        }

        /// <summary>
        /// Casting to ISubject reaches IsOwner on the deal and the license; the ?. and ?? false
        /// count a missing link as not owning, so owning either one is enough.
        /// </summary>
        bool ISubject.IsOwner(User user)
        {
            return (((ISubject)DistributionDeal)?.IsOwner(user) ?? false) || (((ISubject)License)?.IsOwner(user) ?? false);
        }

        string ISubject.SubjectTitle
        {
            get
            {
                var buyer = GetBuyer();
                var project = GetProject();

                // Without a buyer the title is null; otherwise it reads like "<buyer> reporting
                // for <project name>".
                if (buyer != null)
                    return buyer.DisplayName + " reporting for " + project.Name;
                else
                    return null;
            }
        }

        /// <summary>
        /// Lazy iterator: seller admins come first, then buyer admins, and the buyer's admins are
        /// left out while Status is NullReceivingAccount. A user who is admin on both sides is
        /// yielded twice.
        /// </summary>
        public IEnumerable<User> Recipients
        {
            get
            {
                if(GetSeller() != null)
                    foreach (var admin in GetSeller().EffectiveAdmins)
                        yield return admin;

                if (Status != RevenueReportStatus.NullReceivingAccount && GetBuyer() != null)
                    foreach (var admin in GetBuyer().EffectiveAdmins)
                        yield return admin;
            }
        }

        /// <summary>
        /// Action rights use the same ownership test as IsOwner.
        /// </summary>
        bool ISubject.CanPerformActions(User user)
        {
            return (((ISubject)DistributionDeal)?.IsOwner(user) ?? false) || (((ISubject)License)?.IsOwner(user) ?? false);
        }

        /// <summary>
        /// Defers to the deal when one is linked, otherwise to the license.
        /// </summary>
        public bool CanViewDetail(User user)
        {
            if (DistributionDeal != null)
                return DistributionDeal.CanViewDetail(user);
            else
                return License.CanViewDetail(user);
        }

        [Key]
        public int Id { get; internal set; }

        public decimal GrossRevenue { get; set; }

        public decimal PaymentDue { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset DateStarts { get; set; }

        public DateTimeOffset DateEnds { get; set; }

        public string OrderUri { get; set; }

        public RevenueReportStatus Status { get; set; }

        public RevenueReportType ReportFrequency { get; set; }

        public virtual License License { get; set; }

        [Required]
        public virtual User Creator { get; set; }

        public virtual Collection ReportCollection { get; set; }

        public virtual DistributionDeal DistributionDeal { get; set; }

        public virtual DistributionService DistributionService { get; set; }

        public virtual LicenseService LicenseService { get; set; }
    }
}
