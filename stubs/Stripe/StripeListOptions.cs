// Stand-in for the old Stripe.net API (StripeListOptions), which no package registry serves.
// Written from its caller (Lanritra.Data Migrations/Configuration.SeedStripeCountrySpecs).
namespace Stripe
{
    public class StripeListOptions
    {
        public int? Limit { get; set; }
    }
}
