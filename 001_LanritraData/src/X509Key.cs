/*
 * Maps the X509Keys table: a key identified by its thumbprint and referenced from devices, KDMs
 * and facility gateways. The constructor empties all three sets before OnCreated, and each Query
 * method forwards this key and one collection selector to DbContext.QueryCollection to get an
 * IQueryable.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("X509Keys")]
    public partial class X509Key : Lanritra.Data.IEntity<int>
    {
    	
    	public X509Key()
    	{
			this.Devices = new HashSet<Lanritra.Data.Device>();
			this.KDMs = new HashSet<Lanritra.Data.KDM>();
			this.FacilityGateways = new HashSet<Lanritra.Data.FacilityGateway>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        /// <summary>
        /// Empty string allowed, null rejected; nothing here makes thumbprints unique.
        /// </summary>
        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Thumbprint { get; set; }

        /// <summary>
        /// The three InverseProperty names differ: devices pair through Device.X509Keys, KDMs
        /// through KDM.DeviceKeys and gateways through FacilityGateway.Certificate. Renaming any of
        /// those properties means updating the matching attribute here.
        /// </summary>
        [IgnoreDataMember, JsonIgnore, InverseProperty("X509Keys")]
        public virtual ICollection<Lanritra.Data.Device> Devices { get; private set; }

        public IQueryable<Device> QueryDevices(DbContext db)
        {
            return db.QueryCollection<X509Key, Device>(this,
                 e => e.Devices);
        }

        [IgnoreDataMember, JsonIgnore, InverseProperty("DeviceKeys")]
        public virtual ICollection<Lanritra.Data.KDM> KDMs { get; private set; }

        public IQueryable<KDM> QueryKDMs(DbContext db)
        {
            return db.QueryCollection<X509Key, KDM>(this,
                 e => e.KDMs);
        }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Certificate")]
        public virtual ICollection<Lanritra.Data.FacilityGateway> FacilityGateways { get; private set; }

        public IQueryable<FacilityGateway> QueryFacilityGateways(DbContext db)
        {
            return db.QueryCollection<X509Key, FacilityGateway>(this,
                 e => e.FacilityGateways);
        }
    }
}
