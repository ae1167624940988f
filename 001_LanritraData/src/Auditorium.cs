/*
 * Maps a numbered auditorium inside a required Facility, with a name that may be empty but not
 * null and the devices placed in it. QueryDevices passes the Devices selector to
 * db.QueryCollection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
	[Table("Auditoriums")]
	public class Auditorium : INamedEntity<int>
	{
		public Auditorium()
		{
			Devices = new HashSet<Device>();
		}

		[Key]
		public int Id { get; internal set; }

		public int Number { get; set; }

		/// <summary>
		/// ConvertEmptyStringToNull set to false keeps an empty name as '', so Required with
		/// AllowEmptyStrings accepts it.
		/// </summary>
		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		[Required]
		public virtual Facility Facility { get; set; }

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Auditorium")]
		public virtual ICollection<Device> Devices { get; private set; }
		public IQueryable<Device> QueryDevices(DbContext db)
		{
			return db.QueryCollection(this, e => e.Devices);
		}
	}
}
