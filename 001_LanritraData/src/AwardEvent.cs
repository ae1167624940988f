/*
 * Maps a named award event run by a required Institution, with its categories, an optional default
 * profile asset and an imported external key exposed through SourceKeys. Categories link back
 * through their AwardEvent navigation.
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
	[Table("AwardEvents")]
	[DebuggerDisplay("AwardEvent: {Name}")]
	public class AwardEvent : INamedEntity<int>
	{
		public AwardEvent()
		{
			AwardCategories = new HashSet<AwardCategory>();
		}

		[Key]
		public int Id { get; internal set; }


		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }       // Award event name


		//
		// Imported External Identifiers
		//

		private ObservableDictionary<string, string> _mapSourceKeys;

		[StringLength(255)]
		public string SourceKey { get; internal set; }    // Source, Id

		/// <summary>
		/// Wraps SourceKey in a map on first read and caches it. The map's callback writes into
		/// SourceKey, but assigning SourceKey directly afterwards leaves the cached map unchanged.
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
		[InverseProperty("AwardEvent")]
		public virtual ICollection<AwardCategory> AwardCategories { get; private set; }
		public IQueryable<AwardCategory> QueryAwardCategories(DbContext db)
		{
			return db.QueryCollection(this, e => e.AwardCategories);
		}


		[Required]
		public virtual Institution Institution { get; set; }


		// default profile image for AwardEvent
		public virtual Asset ProfileAsset { get; set; }


		/// <summary>
		/// Returns '(null)' instead of null when Name is missing.
		/// </summary>
		public override string ToString()
		{
			return Name ?? "(null)";
		}
	}
}
