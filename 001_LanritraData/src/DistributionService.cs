/*
 * Service subtype tying a distribution deal to an optional revenue report; an entry without a
 * report counts as the deal's current service in DistributionDeal.GetService.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("Services_DistributionService")]
    public class DistributionService : Service
    {
        [System.ComponentModel.DataAnnotations.Required]
        public virtual DistributionDeal DistributionDeal { get; set; }

        public virtual RevenueReport RevenueReport { get; set; }

        public override SubjectType SubjectType => SubjectType.DistributionDeal;
    }
}
