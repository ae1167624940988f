/*
 * Abstract base entity for a billed service that an entity holds and a payer funds through a
 * payment method, optionally under a billing package. It owns the service's invoices and answers
 * questions about their state. Subclasses fix SubjectType and may replace the title, recipients
 * and GetIntervalChargeAmount, while the permission checks all test admin rights over Entity, not
 * Payer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq.Expressions;
using Utils;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
    [Table("Services")]
    public abstract class Service : ISubject, IEntity<int>, IHaveDateModified, IHaveDateDeleted
    {
        public abstract SubjectType SubjectType { get; }

        public virtual IEnumerable<User> Recipients { get { return Entity.EffectiveAdmins; } }

        /// <summary>
        /// Formats as "&lt;type description&gt; service of &lt;entity display name&gt;".
        /// </summary>
        public virtual string SubjectTitle { get { return String.Format("{0} service of {1}", Type.Description(), Entity.DisplayName); } }

        public bool CanPerformActions(User user)
        {
            return user.IsAdminOf(Entity);
        }

        public bool IsOwner(User user)
        {
            return user.IsAdminOf(Entity);
        }

        public void SetDateModified(DateTimeOffset date)
        {
            DateModified = date;
        }

        /// <remarks>if no invoice exists, returns true; it's a bad wording</remarks>
        public bool AllInvoiceClosed()
        {
            return !Invoices.Any(i => !i.IsClosed());
        }

        public bool HasOpenInvoices()
        {
            return Invoices.Any(i => i.IsOpen());
        }

        public bool HasPendingInvoices()
        {
            return Invoices.Any(i => i.IsPending());
        }

        public IEnumerable<Invoice> OpenInvoices()
        {
            return Invoices.Where(i => i.IsOpen());
        }

        /// <summary>
        /// Returns null when the service has no invoices.
        /// </summary>
        public Invoice LastInvoice()
        {
            return Invoices.LastOrDefault();
        }

        /// <summary>
        /// The base charges nothing for an interval; subclasses override this to price it.
        /// </summary>
        public virtual decimal GetIntervalChargeAmount(DateTimeOffset dateStarts, DateTimeOffset dateEnds) { return 0; }

        public bool CanViewDetail(User user)
        {
            return user.IsAdminOf(Entity);
        }

        public Service()
        {
            // Empty set so a new service can be given invoices before it is saved.
            Invoices = new HashSet<Invoice>();
        }

        [Key]
        public int Id { get; internal set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset? DateDeleted { get; set; }

        public DateTimeOffset DateModified { get; protected set; }

        public ServiceType Type { get; set; }

        [Required]
        public virtual User Creator { get; set; }

        [Required]
        public virtual Entity Entity { get; set; }

        public virtual BillingPackage BillingPackage { get; set; }

        /// <summary>
        /// Left out of JSON and data-contract serialization; InverseProperty pairs it with
        /// Invoice.Service.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Service")]
        public virtual ICollection<Invoice> Invoices { get; private set; }

        public IQueryable<Invoice> QueryInvoices(DbContext db)
        {
            return db.QueryCollection(this, (Service e) => e.Invoices);
        }

        [Required]
        public virtual PaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// The paying entity, kept apart from Entity, which holds the service and whose admins get
        /// the rights.
        /// </summary>
        [Required]
        public virtual Entity Payer { get; set; }
    }
}
