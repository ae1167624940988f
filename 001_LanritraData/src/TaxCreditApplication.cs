/*
 * Tax credit application: an Application with three extra document collections, for the
 * distribution contract, the shooting schedule and the incorporation documents, published
 * alongside the base application's own virtual collections.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Utils;

namespace Lanritra.Data
{
    [Table("Applications_TaxCreditApplication")]
    public class TaxCreditApplication: Application
    {
        /// <summary>
        /// Built once per type with the base entries first and these three after; new hides the
        /// base field, so this class has its own longer array.
        /// </summary>
        protected static new readonly VirtualCollection[] __rgVirtualConnections =
            Application.__rgVirtualConnections.Concat(new[]
            {
                VirtualCollection.Create<TaxCreditApplication>(a => a.DistributionContractCollection, "Distribution Contract", CollectionType.Document, true),
                VirtualCollection.Create<TaxCreditApplication>(a => a.ShootingScheduleCollection, "Shooting Schedule", CollectionType.Document, true),
                VirtualCollection.Create<TaxCreditApplication>(a => a.IncDocsCollection, "Documents of Incorporation", CollectionType.Document, true),
            }).ToArray();

        /// <summary>
        /// The override means callers holding an Application reference still get this type's full
        /// list.
        /// </summary>
        public override IEnumerable<VirtualCollection> GetVirtualCollections()
        {
            return __rgVirtualConnections;
        }

        public virtual Collection DistributionContractCollection
        {
            get;
            set;
        }

        public virtual Collection ShootingScheduleCollection
        {
            get;
            set;
        }

        public virtual Collection IncDocsCollection
        {
            get;
            set;
        }
    }
}
