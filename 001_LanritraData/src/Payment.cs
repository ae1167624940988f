/*
 * Payment entity that settles one or more invoices in one currency by a payment method, recording
 * the processor's response. As a notification subject, its title, recipients and permission checks
 * are all derived from the linked invoices, so they need Invoices loaded to give meaningful
 * answers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Data.Entity;

namespace Lanritra.Data
{
    [Table("Payments")]
    public class Payment : ISubject, IEntity<int>
    {
        /// <summary>
        /// For TransferToSeller the recipients are the effective admins of the entity behind each
        /// invoice's service; for other types they are each invoice's own recipients. A user linked
        /// to several invoices appears more than once.
        /// </summary>
        public IEnumerable<User> Recipients 
        { 
            get 
            { 
                if(Type == PaymentType.TransferToSeller)
                    return Invoices.SelectMany(i => i.Service.Entity.EffectiveAdmins); 
                else
                    return Invoices.SelectMany(i => i.Recipients); 
            } 
        }

        /// <summary>
        /// Borrows the first invoice's title; First() throws when Invoices is empty.
        /// </summary>
        public string SubjectTitle { get { return "Payment of " + Invoices.First().SubjectTitle; } }

        public SubjectType SubjectType { get { return SubjectType.Payment; } }

        /// <summary>
        /// Action, detail and ownership checks share one rule: the user administers the payer of at
        /// least one invoice's service. With no invoices each of them returns false.
        /// </summary>
        public bool CanPerformActions(User user)
        {
            return Invoices.Any(i => user.IsAdminOf(i.Service.Payer));
        }

        public bool CanViewDetail(User user)
        {
            return Invoices.Any(i => user.IsAdminOf(i.Service.Payer));
        }

        public bool IsOwner(User user)
        {
            return Invoices.Any(i => user.IsAdminOf(i.Service.Payer));
        }

        public Payment()
        {
            // Starts with an empty set so a new payment can take invoices before it is saved.
            Invoices = new HashSet<Invoice>();
        }

        [Key]
        public int Id { get; internal set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public decimal Amount { get; set; }
        public PaymentStatus Status { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string StripeChargeId { get; set; }
        public PaymentType Type { get; set; }

        [Required]
        public virtual PaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// Left out of JSON and data-contract serialization; InverseProperty pairs it with
        /// Invoice.Payments.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Payments")]
        public virtual ICollection<Invoice> Invoices { get; private set; }

        public IQueryable<Invoice> QueryInvoices(DbContext db)
        {
            return db.QueryCollection(this, (Payment e) => e.Invoices);
        }

        [Required]
        public virtual Currency Currency { get; set; }
    }
}
