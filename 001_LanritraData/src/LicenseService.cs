/*
 * Maps a service subtype whose rows must reference a License and may link a RevenueReport.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("Services_LicenseService")]
    public class LicenseService : Service
    {
        [Required]
        public virtual License License { get; set; }
        public virtual RevenueReport RevenueReport { get; set; }
        /// <summary>
        /// Constant for every instance.
        /// </summary>
        public override SubjectType SubjectType => SubjectType.License;
    }
}
