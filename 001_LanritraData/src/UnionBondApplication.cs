/*
 * Union bond application: an Application that adds document collections for the distribution
 * contract, the shooting schedule and the incorporation documents, listed with the base
 * application's virtual collections.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Utils;

namespace Lanritra.Data
{
    [Table("Applications_UnionBondApplication")]
    public class UnionBondApplication : Application
    {
        /// <summary>
        /// Initialized once for the type by appending three entries to the base array; new hides
        /// the base field rather than changing it, so the base class keeps its shorter list.
        /// </summary>
        protected static new readonly VirtualCollection[] __rgVirtualConnections =
                    Application.__rgVirtualConnections.Concat(new[]
                    {
                        VirtualCollection.Create<UnionBondApplication>(a => a.DistributionContractCollection, "Distribution Contract", CollectionType.Document, true),
                        VirtualCollection.Create<UnionBondApplication>(a => a.ShootingScheduleCollection, "Shooting Schedule", CollectionType.Document, true),
                        VirtualCollection.Create<UnionBondApplication>(a => a.IncDocsCollection, "Documents of Incorporation", CollectionType.Document, true),
                    }).ToArray();

        /// <summary>
        /// Overriding lets code that only knows Application receive this subclass's combined list.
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
