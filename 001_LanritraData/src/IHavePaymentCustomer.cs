/*
 * Contract for entities billed as customers: id, display name, payment-provider ids.
 */
using System.Collections.Generic;


namespace Lanritra.Data
{
	public interface IHavePaymentCustomer
	{
		int Id { get; }
		IDictionary<string, string> PaymentIds { get; }
        string DisplayName { get; }
	}
}
