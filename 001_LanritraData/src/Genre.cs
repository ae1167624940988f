/*
 * Stores a genre name and the projects tagged with it. A Genres collection on Project pairs with
 * Projects here, so one genre can have many projects and one project many genres.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
	[Table("Genres")]
	public class Genre : INamedEntity<int>
	{
		public Genre()
		{
			Projects = new HashSet<Project>();
		}

		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		/// <summary>
		/// The name may be empty but not null, and is capped at 100 characters.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false), StringLength(100)]
		public string Name { get; set; }


		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Genres")]
		public virtual ICollection<Project> Projects { get; private set; }
		#endregion
		#region Queries
		/// <summary>
		/// Returns the genre's projects as a query through the given DbContext.
		/// </summary>
		public IQueryable<Project> QueryProjects(DbContext db) {
			return db.QueryCollection(this, e => e.Projects);
		}
		#endregion
	}
}
