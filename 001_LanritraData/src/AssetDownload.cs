/*
 * Logs one user's download of an asset from a collection. The database fills DateCreated, and
 * DateCompleted stays null until code sets it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("AssetDownloads")]
	public class AssetDownload : IEntity<int>
	{
		[Key]
		public int Id { get; internal set; }

		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTimeOffset DateCreated { get; internal set; }


		public DateTimeOffset? DateCompleted { get; set; }


		[Required]
		public virtual Asset Asset { get; set; }

		[Required]
		public virtual Collection Collection { get; set; }

		[Required]
		public virtual User User { get; set; }
	}
}
