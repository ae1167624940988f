// Stand-in for the old Stripe.net API (StripeCountrySpec), which no package registry serves.
// Written from its caller (Lanritra.Data Migrations/Configuration.SeedStripeCountrySpecs).
using System.Collections.Generic;

namespace Stripe
{
    public class StripeCountrySpec
    {
        /// <summary>The country's two-letter code.</summary>
        public string Id { get; set; }

        /// <summary>For each currency, the countries whose bank accounts can take it.</summary>
        public Dictionary<string, string[]> SupportedBankAccountCurrencies { get; set; }
    }
}
