/*
 * Maps a named award category that belongs to a required AwardEvent, with its results and an
 * imported external key. SourceKeys exposes SourceKey as a dictionary built by
 * CreateObservableMap.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Linq;
using System.Runtime.Serialization;
using Utils;

namespace Lanritra.Data
{
	[Table("AwardCategories")]
	[DebuggerDisplay("AwardCategory: {Name}")]
	public class AwardCategory : INamedEntity<int>
	{
		public AwardCategory()
		{
			Results = new HashSet<AwardResult>();
		}

		[Key]
		public int Id { get; internal set; }


		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }       // Category name


		//
		// Imported External Identifiers
		//

		private ObservableDictionary<string, string> _mapSourceKeys;

		[StringLength(255)]
		public string SourceKey { get; internal set; }    // Source, Id

		/// <summary>
		/// The map is built once and cached in _mapSourceKeys. The callback given to
		/// CreateObservableMap assigns SourceKey, but a later direct change to SourceKey does not
		/// rebuild the cached map.
		/// </summary>
		public IDictionary<string, string> SourceKeys
		{
			get
			{
				return _mapSourceKeys ??
					(_mapSourceKeys = SourceKey.CreateObservableMap(s => SourceKey = s));
			}
		}



		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Category")]
		public virtual ICollection<AwardResult> Results { get; private set; }
		public IQueryable<AwardResult> QueryResults(DbContext db)
		{
			return db.QueryCollection(this, e => e.Results);
		}


		[Required]
		public virtual AwardEvent AwardEvent { get; set; }



		/// <summary>
		/// Falls back to '(null)' when Name is null.
		/// </summary>
		public override string ToString()
		{
			return Name ?? "(null)";
		}
	}
}
