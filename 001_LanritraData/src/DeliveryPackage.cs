/*
 * BillingPackage subtype with a storage allowance and a surcharge rate, which
 * DeliveryService.CalculateAmount applies to storage beyond that allowance.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("BillingPackages_DeliveryPackage")]
    public class DeliveryPackage : BillingPackage
    {
        public decimal BaseStorage { get; set; }
        public decimal AmountPerAdditionalStorage { get; set; }
    }
}
