/*
 * Extends the base application with an investment type and three private document collections,
 * which are appended to the base list of virtual collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Lanritra.Data
{
    [Table("Applications_InvestmentApplication")]
    public class InvestmentApplication  : Application
    {
        public InvestmentType               InvestmentType               { get; set; }

        #region VirtualCollection
        /// <summary>
        /// Built once per type: reading the base field first runs Application's static setup, then
        /// the three entries are appended, so base collections always come first in the array.
        /// </summary>
        protected static readonly VirtualCollection[] __rgVirtualConnections =
            Application.__rgVirtualConnections.Concat( new[] {
                VirtualCollection.Create<InvestmentApplication>( a => a.DistributionContractCollection, "Distribution Contract", CollectionType.Document, fPrivate: true ),
                VirtualCollection.Create<InvestmentApplication>( a => a.ShootingScheduleCollection, "Shooting Schedule", CollectionType.Document, fPrivate: true ),
                VirtualCollection.Create<InvestmentApplication>( a => a.IncDocsCollection, "Documents of Incorporation", CollectionType.Document, fPrivate: true ),
            }).ToArray();

        /// <summary>
        /// Each of these properties is named by the matching selector in the array above.
        /// </summary>
        public virtual Collection    DistributionContractCollection    { get; set; }
        public virtual Collection    ShootingScheduleCollection        { get; set;}
        public virtual Collection    IncDocsCollection                 { get; set; }

        /// <summary>
        /// Returns the same shared array on every call, not a copy.
        /// </summary>
        public override IEnumerable<VirtualCollection> GetVirtualCollections()
        {
            return __rgVirtualConnections;
        }
        #endregion
    }
}
