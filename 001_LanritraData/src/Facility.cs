/*
 * Stores a facility that belongs to a required circuit Entity, along with its addresses,
 * auditoriums, theater delivery links and an optional gateway. The constructor creates empty
 * collections so a new facility can be filled before it is saved. The collections are left out of
 * JSON and data-contract output. Each Query method instead returns an IQueryable over one
 * collection through QueryCollection on the DbContext it is given.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Utils;

namespace Lanritra.Data
{
	[Table("Facilities")]
	public class Facility : INamedEntity<int>
	{
		public Facility()
		{
			Addresses = new HashSet<FacilityAddress>();
			Auditoriums = new HashSet<Auditorium>();
			TheaterDeliveries = new HashSet<TheaterDeliveryServiceFacility>();
		}

		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		/// <summary>
		/// Name and UID may be empty strings but not null, and blank form input stays "" instead of
		/// becoming null.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		public string KDMEmail { get; set; }

		public string DCPEmail { get; set; }

		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string UID { get; set; }

		public bool IsActive { get; set; }

		/// <summary>
		/// InverseProperty pairs this collection with FacilityAddress.Facility, and the same
		/// pattern holds for Auditoriums and TheaterDeliveries below.
		/// </summary>
		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Facility")]
		public virtual ICollection<FacilityAddress> Addresses { get; private set; }
		
		[Required]
		public virtual Entity Circuit { get; set; }

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Facility")]
		public virtual ICollection<Auditorium> Auditoriums { get; private set; }

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Facility")]
		public virtual ICollection<TheaterDeliveryServiceFacility> TheaterDeliveries { get; private set; }


		
		/// <summary>
		/// Gateway has no [Required], so a facility can exist without one.
		/// </summary>
		public virtual FacilityGateway Gateway { get; set; }
		#endregion
		#region Queries
		public IQueryable<FacilityAddress> QueryAddresses(DbContext db) {
			return db.QueryCollection(this, e => e.Addresses);
		}
		public IQueryable<Auditorium> QueryAuditoriums(DbContext db) {
			return db.QueryCollection(this, e => e.Auditoriums);
		}
		public IQueryable<TheaterDeliveryServiceFacility> QueryTheaterDeliveries(DbContext db) {
			return db.QueryCollection(this, e => e.TheaterDeliveries);
		}
		#endregion
	}
}
