/*
 * Stores a composition playlist id with the set of device keys linked to it, mapped through the
 * KDMs property on X509Key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
    [Table("KDMs")]
    public class KDM : IEntity<int>
    {
        public KDM()
        {
            this.DeviceKeys     = new HashSet<X509Key>();
        }

        [Key]
        public int                  Id { get; internal set; }

        /// <summary>
        /// Required but may be empty; an empty value is stored as empty, not null.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public String               CompositionPlaylistId { get; set; }

        #region Relationships

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("KDMs")]
        public virtual ICollection<X509Key>     DeviceKeys { get; private set; }
        /// <summary>
        /// Delegates to QueryCollection, passing this record and the DeviceKeys selector.
        /// </summary>
        public IQueryable<X509Key> QueryDeviceKeys( DbContext db )
        {
            return db.QueryCollection( this, e => e.DeviceKeys );
        }
        #endregion
    }
}
