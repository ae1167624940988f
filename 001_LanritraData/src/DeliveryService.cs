/*
 * Service for delivering a Collection, optionally to a Recipient entity, with an e-mail address.
 * It titles itself from its entity and type, addresses the payer's effective admins, and prices
 * itself from its BillingPackage.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
    [Table("Services_DeliveryService")]
    public class DeliveryService : Service
    {
        public string Email { get; set; }

        #region m-1 Recipient

        public virtual Entity Recipient { get; set; }

        #endregion

        #region m-1 Collection

        [Required]
        public virtual Collection Collection { get; set; }

        #endregion

        public override string SubjectTitle
        {
            // The format arguments are swapped, so the entity's display name comes first, followed
            // by the type description.
            get { return string.Format("{1} {0}", Type.Description(), Entity.DisplayName); }
        }

        public override SubjectType SubjectType
        {
            get { return SubjectType.DeliveryService; }
        }

        public override IEnumerable<User> Recipients
        {
            get { return Payer.EffectiveAdmins; }
        }

        /// <summary>
        /// Returns zero when no package is set. Otherwise it starts from the package Amount, and
        /// only a DeliveryPackage with a positive rate adds more. Sizes are compared in units of
        /// 1073741824: with BaseStorage 10, rate 2 and assets totalling 12 × 1073741824, the excess
        /// is 2 units and 4 is added.
        /// </summary>
        public decimal CalculateAmount()
        {
            if (BillingPackage == null) return decimal.Zero; 
            decimal amount = BillingPackage.Amount;
            if (BillingPackage is DeliveryPackage)
            {
                DeliveryPackage package = (DeliveryPackage) BillingPackage;
                if (package.AmountPerAdditionalStorage > decimal.Zero)
                {
                    long size = Collection.Assets.Sum(a => a.FileSize);
                    decimal additional = size - (package.BaseStorage*1073741824);
                    if (additional > decimal.Zero)
                    {
                        amount += (additional*package.AmountPerAdditionalStorage/1073741824);
                    }
                }
            }
            return amount;
        }
    }
}
