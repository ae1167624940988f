// Stand-in for the old Stripe.net API (StripeCountrySpecsService), which no package registry serves
// (current Stripe.net lacks it). Written from its caller (Lanritra.Data Migrations/Configuration.SeedStripeCountrySpecs).
// Billing stand-in: it reaches no payment service and lists no country specs.
using System.Collections.Generic;

namespace Stripe
{
    public class StripeCountrySpecsService
    {
        public StripeCountrySpecsService(string apiKey)
        {
        }

        public IEnumerable<StripeCountrySpec> List(StripeListOptions listOptions = null)
        {
            return new StripeCountrySpec[0];
        }
    }
}
