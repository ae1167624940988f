/*
 * Adds per-theater and per-volume prices to BillingPackage in its own
 * BillingPackages_TheaterDeliveryPackage table under table-per-type mapping. PricePerGB is the
 * only nullable price.
 */
namespace Lanritra.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("BillingPackages_TheaterDeliveryPackage")]
    public partial class TheaterDeliveryPackage : Lanritra.Data.BillingPackage
    {
    	
        public decimal PricePerGiBPerTheater { get; set; }

        public Nullable<decimal> PricePerGB { get; set; }

        public decimal PricePerTheater { get; set; }

        public decimal NeworkOverhead { get; set; }
    }
}
