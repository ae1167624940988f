/*
 * Named device model in the DeviceModels table, made by a required Institution, listing the Device
 * rows whose Model points at it.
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
    [Table("DeviceModels")]
    public class DeviceModel : INamedEntity<int>
    {
        /// <summary>
        /// Devices starts as an empty set; its setter is private, so the set is filled rather than
        /// replaced.
        /// </summary>
        public DeviceModel()
        {
            Devices = new HashSet<Device>();
        }
        
        [Key] public int Id { get; internal set; }

        [Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        #region 1-m Device

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Model")]
        public virtual ICollection<Device> Devices { get; private set; }

        public IQueryable<Device> QueryDevices(DbContext db)
        {
            return db.QueryCollection(this, (DeviceModel e) => e.Devices);
        }

        #endregion

        #region m-1 Institution

        /// <summary>
        /// The manufacturer is an Institution and must be set for validation to pass.
        /// </summary>
        [Required]
        public virtual Institution Manufacturer { get; set; }

        #endregion
    }
}
