using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
	/// <summary>
	/// Represents a payment method available for processing payments.
	/// </summary>
    [Table("PaymentMethods")]
    public class PaymentMethod : INamedEntity<int>
    {
		/// <summary>
		/// Creates a new PaymentMethod instance.
		/// </summary>
		public PaymentMethod()
		{
			Services = new HashSet<Service>();
			Payments = new HashSet<Payment>();
		}

		/// <summary>
        /// Gets the id of the payment method.
        /// </summary>
		[Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Builds a label from the subtype fields, e.g. "Visa ending in 4242"; any other type falls
        /// back to the user-defined Name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (Type)
                {
                    case PaymentMethodType.BankAccount:
                        // The cast relies on Type matching the runtime subclass; a mismatch throws
                        // InvalidCastException.
                        var pm1 = (BankAccount)this;
                        return string.Format("{0} ending in {1}", pm1.BankName, pm1.Last4);
                    case PaymentMethodType.Card:
                        var pm2 = (Card)this;
                        return string.Format("{0} ending in {1}", pm2.Brand, pm2.Last4);
                    case PaymentMethodType.ReceivingAccount:
                        var pm3 = (ReceivingAccount)this;
                        return string.Format("{0} ending in {1}", pm3.BankName, pm3.Last4);
                    default: return Name;
                }
            }
        }

		/// <summary>
		/// Gets the stripe identifier.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string StripeId { get; set; }

		/// <summary>
		/// Gets the date this entity was created in UTC format.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTimeOffset DateCreated { get; internal set; }

		/// <summary>
		/// Gets the date this payment method was disabled in UTC format.
		/// </summary>
		public DateTimeOffset? DateDisabled { get; set; }

		/// <summary>
		/// Formats this entity for display purposes.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public string Description { get; internal set; }

		/// <summary>
		/// Gets or sets the payment method type.
		/// </summary>
		public PaymentMethodType Type { get; set; }

		/// <summary>
		/// Gets the user this payment method belongs to.
		/// </summary>
		[Required]
		public virtual User User { get; set; }

		/// <summary>
		/// Gets or sets the unique number or fingerprint to used to identify the card/bank number.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Fingerprint { get; set; }

		/// <summary>
		/// Gets or sets the user-defined name for the payment method.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets the status of the payment method.
        /// </summary>
        public PaymentMethodStatus Status { get; set; }

		/// <summary>
		/// Gets the services this payment method is associated with.
		/// </summary>
		[InverseProperty("PaymentMethod")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<Service> Services { get; private set; }

		/// <summary>
		/// Queries linked services in the database without loading the Services collection.
		/// </summary>
		public IQueryable<Service> QueryServices(DbContext db)
		{
			return db.QueryCollection(this, e => e.Services);
		}

		/// <summary>
		/// Gets the payments are attempted using this payment method.
		/// </summary>
		[InverseProperty("PaymentMethod")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<Payment> Payments { get; private set; }

		/// <summary>
		/// Queries payments in the database without loading the Payments collection.
		/// </summary>
		public IQueryable<Payment> QueryPayments(DbContext db)
		{
			return db.QueryCollection(this, e => e.Payments);
		}
	}
}
