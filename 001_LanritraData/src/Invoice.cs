/*
 * Represents an amount billed for one service over a period, closed by setting DateClosed, with
 * payments linked through Payments. The state methods classify an invoice as closed, open
 * (unclosed with no pending payment) or pending (unclosed with a pending payment), and
 * IsSuccessfullyPaidExpr states paid-in-full as a query predicate. The ISubject members send
 * notifications and actions to the service payer's admins, while AccessibleByExpr builds a query
 * filter that also lets the service entity's admins see distribution and license invoices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
    [Table("Invoices")]
    public class Invoice : IEntity<int>, ISubject
    {
        public Invoice( )
        {
            this.Payments       = new HashSet<Payment>();
        }

        // State

        [Key]
        public int                          Id { get; internal set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset               DateCreated { get; internal set; }
        public DateTimeOffset?              DateClosed { get; set; }
        public DateTimeOffset               DatePeriodStarts { get; set; }
        public DateTimeOffset               DatePeriodEnds { get; set; }

        public decimal                      AmountDue { get; set; }

        public String                       Description { get; set; }

        #region Relationships
        public virtual BillingPackage       BillingPackage { get; set; }

        [Required]
        public virtual Service              Service { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Invoices")]
        public virtual ICollection<Payment> Payments { get; private set; }
        public IQueryable<Payment> QueryPayments( DbContext db )
        {
            return db.QueryCollection( this, e => e.Payments );
        }
        #endregion

        // ISubject
        #region Relationships

        public IEnumerable<User> Recipients
        {
            get     { return Service.Payer.EffectiveAdmins; }
        }
        public String SubjectTitle
        {
            get
            {
                // With no entity on the service the title is null rather than a partial string.
                if( Service.Entity != null )
                    return String.Format( "Invoice of {0}", Service.Entity.Name );
                else
                    return null;
            }
        }
        public SubjectType SubjectType
        {
            get     { return SubjectType.Invoice; }
        }
        public bool CanPerformActions(User user)
        {
            return user.IsAdminOf( Service.Payer );
        }
        public bool IsOwner(User user)
        {
            return user.IsAdminOf( Service.Payer );
        }

        /// <summary>
        /// Builds an expression tree for query filtering: a null user gets a filter that rejects
        /// every row, a site admin one that accepts every row. Otherwise a row passes when the user
        /// administers the payer, or when the service type is Distribution or License and the user
        /// administers the service entity. For example, an invoice of any other type is visible to
        /// an entity admin only if they also administer the payer.
        /// </summary>
        public static Expression<System.Func<Invoice, bool>> AccessibleByExpr( User user )
        {
            if( user == null )
                return e => false;

            if( user.IsAdmin )
                return e => true;

            Expression<Func<Invoice, bool>> isLicensedOrDistributed = ExpressionUtils.Expr<Invoice, bool>(
                i    =>    i.Service.Type == ServiceType.Distribution
                        || i.Service.Type == ServiceType.License );
            return ExpressionUtils.Or<Invoice>( ExpressionUtils.Of<Invoice, Entity, bool>( Entity.IsAdministeredByExpr<Entity>( user ),
                                                                                         (Invoice i) => i.Service.Payer ),
                                                ExpressionUtils.And<Invoice>( isLicensedOrDistributed,
                                                                              ExpressionUtils.Of<Invoice, Entity, bool>( Entity.IsAdministeredByExpr<Entity>( user ),
                                                                                                                         (Invoice i) => i.Service.Entity ) ) );
        }
        #endregion

        #region Expressions
        /// <summary>
        /// Paid means closed with at least one Succeeded payment; a closed invoice whose payments
        /// all failed does not match.
        /// </summary>
        public static Expression<System.Func<Invoice, bool>>  IsSuccessfullyPaidExpr =
            e    =>    e.DateClosed != null
                && e.Payments.Any( p => p.Status == PaymentStatus.Succeeded );
        #endregion

        #region Methods
        public bool IsClosed()
        {
            return DateClosed != null;
        }
        public bool IsOpen()
        {
            // Open and pending differ only in the pending-payment test, so an unclosed invoice is
            // exactly one of the two and a closed one is neither.
            return DateClosed == null && !Payments.Any( p => p.Status == PaymentStatus.Pending );
        }
        public bool IsPending()
        {
            return DateClosed == null && Payments.Any( p => p.Status == PaymentStatus.Pending );
        }
        public bool CanViewDetail(User user)
        {
            // Unlike AccessibleByExpr, this lets the entity's admins view detail whatever the
            // service type.
            return user.IsAdminOf( Service.Payer ) || user.IsAdminOf( Service.Entity );
        }
        #endregion
    }
}
