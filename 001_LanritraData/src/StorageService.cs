/*
 * Storage service: a Service that carries its own collection, records usage samples and prices
 * each billing interval from a StoragePackage plus peak usage in that interval. Notifications go
 * to the payer's admins rather than the holding entity's.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Utils;

namespace Lanritra.Data
{
    [Table("Services_StorageService")]
    public class StorageService : Service
    {
        public override string SubjectTitle
        {
            get
            {
                return Entity.DisplayName + " " + Type.Description();
            }
        }

        public override SubjectType SubjectType
        {
            get
            {
                return SubjectType.StorageService;
            }
        }

        /// <summary>
        /// Builds an unsaved service with a fresh StorageService-type Collection created by the
        /// same user; nothing is attached to a context here.
        /// </summary>
        public StorageService Create(Entity entity, Entity payer, BillingPackage billingPackage, PaymentMethod paymentMethod, User user)
        {
            return new StorageService()
            {
                Entity = entity, 
                Payer = payer, 
                PaymentMethod = paymentMethod,
                BillingPackage = billingPackage,
                Collection = new Collection() { Name = "Storage Services", Creator = user, Type = CollectionType.StorageService },
                Creator = user,
                DateDeleted = null
            };
            
        }

        public override IEnumerable<User> Recipients
        {
            get
            {
                return Payer.EffectiveAdmins;
            }
        }

        /// <summary>
        /// With a StoragePackage, starts from its Amount and adds AmountPerAdditionalStorage per
        /// unit of peak usage above BaseStorage; any other package, or none, charges 0.
        /// </summary>
        public override decimal GetIntervalChargeAmount(DateTimeOffset dateStarts, DateTimeOffset dateEnds)
        {
            var amount = 0m;
            var pkg = this.BillingPackage as StoragePackage;
            if (pkg != null)
            {
                amount = pkg.Amount;
                // Samples count when dateStarts <= Date < dateEnds; the cast to long? makes Max
                // return null instead of throwing when no sample falls in the interval.
                var maxUsage = StorageServiceUsages.Where(u => u.Date >= dateStarts && u.Date < dateEnds).Max(u => (long?)u.Size);
                // Divides the peak Size by 1024 three times, and no samples means 0; a peak of
                // 3221225472 gives 3, so with BaseStorage 2, AmountPerAdditionalStorage 5 and
                // Amount 10 the charge is 10 + (3 - 2) * 5 = 15.
                var usage = maxUsage.HasValue ? (decimal)(maxUsage.Value / 1024.0f / 1024.0f / 1024.0d) : 0m;
                if(usage > pkg.BaseStorage)
                    amount += (usage - pkg.BaseStorage) * pkg.AmountPerAdditionalStorage;
            }
            return amount;
        }

        public StorageService()
        {
            StorageServiceUsages = new HashSet<StorageServiceUsage>();
        }

        public virtual Collection Collection
        {
            get;
            set;
        }

        /// <summary>
        /// Left out of serialization; InverseProperty pairs it with
        /// StorageServiceUsage.StorageService.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("StorageService")]
        public virtual ICollection<StorageServiceUsage> StorageServiceUsages
        {
            get;
            private set;
        }

        public IQueryable<StorageServiceUsage> QueryStorageServiceUsages(DbContext db)
        {
            return db.QueryCollection(this, (StorageService e) => e.StorageServiceUsages);
        }
    }
}
