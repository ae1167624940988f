/*
 * Adds storage and bandwidth pricing to BillingPackage in its own BillingPackages_StoragePackage
 * table, which Entity Framework joins to the base table on the shared key under table-per-type
 * mapping.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("BillingPackages_StoragePackage")]
    public partial class StoragePackage : Lanritra.Data.BillingPackage
    {
    	
        public decimal BaseStorage { get; set; }

        public decimal BaseBandwidth { get; set; }

        public decimal AmountPerAdditionalStorage { get; set; }

        public decimal AmountPerAdditionalBandwidth { get; set; }
    }
}
