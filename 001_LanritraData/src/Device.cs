/*
 * Device row in the Devices table that must sit in an Auditorium and may be tied to a DeviceModel.
 * It links to X509Key rows through X509Key.Devices, and QueryX509Keys passes that relation to
 * db.QueryCollection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("Devices")]
    public class Device : IEntity<int>
    {
        /// <summary>
        /// Starts X509Keys empty, so keys can be added to a new device at once.
        /// </summary>
        public Device()
        {
            X509Keys = new HashSet<X509Key>();
        }
        
        [Key]
        public int Id { get; internal set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Required but may be empty, and an empty value stays empty rather than becoming null;
        /// SerialNumber above is optional.
        /// </summary>
        [Required(AllowEmptyStrings = true), 
            DisplayFormat(ConvertEmptyStringToNull = false)]
        public string UID { get; set; }

        #region 1-m X509Key

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Devices")]
        public virtual ICollection<X509Key> X509Keys { get; private set; }

        public IQueryable<X509Key> QueryX509Keys(DbContext db)
        {
            return db.QueryCollection(this, (Device e) => e.X509Keys);
        }

        #endregion

        #region m-1 Auditorium

        [Required]
        public virtual Auditorium Auditorium { get; set; }

        #endregion

        #region m-1 DeviceModel

        public virtual DeviceModel Model { get; set; }

        #endregion
    }
}
