/*
 * Maps a continent by code and name, with the countries that point to it. It can stand in for a
 * broader territory through its one country row that has no Code3, and through that country's city
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("AddressContinents")]
    [DebuggerDisplay("Continent: {Name}")]
    public class AddressContinent : INamedEntity<int>
    {
        public AddressContinent() : base()
        {
            this.Countries = new HashSet<AddressCountry>();
        }
		#region Instance Properties
		[Key]
		public int Id
		{
			get;
			internal set;
		}
		/// <summary>
		/// Stored as fixed char and, when set, exactly two characters long; AddressCity treats a
		/// null Code as worldwide.
		/// </summary>
		[StringLength(2, MinimumLength=2)]
		[Column(TypeName="char")]
		public string Code
		{
			get;
			set;
		}
		[StringLength(30)]
		public string Name
		{
			get;
			set;
		}
		#endregion
		#region Associations
		[IgnoreDataMember, JsonIgnore]
		[InverseProperty("Continent")]
		public virtual ICollection<AddressCountry> Countries
		{
			get;
            private set;
		}
        public IQueryable<AddressCountry> QueryCountries(DbContext db)
        {
            return db.QueryCollection(this, e => e.Countries);
        }
		#endregion

		public override string ToString()
		{
			return Name ?? "(null)";
		}

		/// <summary>
		/// Searches the Countries set for the row with a null Code3: none gives null, and
		/// SingleOrDefault throws if more than one matches.
		/// </summary>
		public AddressCountry ToCountry()
		{
			return Countries.SingleOrDefault(c => c.Code3 == null);
		}

		/// <summary>
		/// Null when ToCountry finds no such row; otherwise that country's own city row.
		/// </summary>
		public AddressCity ToCity()
		{
			var country = ToCountry();
			return country != null ? country.ToCity() : null;
		}
	}
}
