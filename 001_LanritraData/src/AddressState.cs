/*
 * Maps a state row under a required country, with an optional code, a name and a set of cities.
 * ToCity returns the one city whose Name is null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
	[Table("AddressStates")]
	[DebuggerDisplay("State: {Name}")]
	public class AddressState : INamedEntity<int>
	{
		public AddressState()
		{
			Cities = new HashSet<AddressCity>();
		}

		[Key]
		public int Id { get; internal set; }


		// may not always have state code
		[StringLength(12)]
		[Column(TypeName= "varchar")]
		public string Code { get; set; }


		[StringLength(75)]
		public string Name { get; set; }


		[Required]
		public virtual AddressCountry Country { get; set; }

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("State")]
		public virtual ICollection<AddressCity> Cities { get; private set; }
		public IQueryable<AddressCity> QueryCities(DbContext db)
		{
			return db.QueryCollection(this, e => e.Cities);
		}

		/// <summary>
		/// Returns null when no city has a null Name, and SingleOrDefault throws if more than one
		/// does. AddressCountry.ToCity reaches this method through ToState.
		/// </summary>
		public AddressCity ToCity()
		{
			return Cities.SingleOrDefault(c => c.Name == null);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
