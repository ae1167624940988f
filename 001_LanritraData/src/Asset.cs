/*
 * Describes an uploaded file as an Entity subtype stored in Entities_Asset. It holds the file
 * name, size and MIME type, view and download records, and an optional Collection that makes the
 * asset a node in an asset tree. The constructor empties both collections and sets the entity type
 * to Asset. The Is properties classify the asset from FileName and ContentType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using Utils;

namespace Lanritra.Data
{
	[Table("Entities_Asset")]
	[DebuggerDisplay("Asset: {Name}")]
	public class Asset : Entity
	{
		public struct ContentTypes
		{
			public const string YouTube = "youtube";
			public const string BitsOnTheRun = "botr";
			public const string Vimeo = "vimeo";
			public const string Folder = "folder";
			public const string DCP = "dcp";
		}

		public const string SharedDirectory = "assets";

		public Asset()
		{
			VideoViews = new HashSet<VideoView>();
			AssetDownloads = new HashSet<AssetDownload>();
			Constructor();
		}

		private void Constructor()
		{
			Type = EntityType.Asset;
		}

		public DateTimeOffset DateUploaded { get; set; }


		// Original name, cannot contain regex characters
		// Warning: AssetsController.ViewAsset relies on filename for content type
		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public new string FileName { get; set; }

		public long FileSize { get; set; }


		// mime-type for asset
		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string ContentType { get; set; }

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Asset")]
		public virtual ICollection<VideoView> VideoViews { get; private set; }
		public IQueryable<VideoView> QueryVideoViews(DbContext db)
		{
			return db.QueryCollection(this, e => e.VideoViews);
		}


		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Asset")]
		public virtual ICollection<AssetDownload> AssetDownloads { get; private set; }
		public IQueryable<AssetDownload> QueryAssetDownloads(DbContext db)
		{
			return db.QueryCollection(this, e => e.AssetDownloads);
		}


		// really a Collection, but to implement Asset tree structure, do not use inheritance to distinguish between them
		public virtual Collection Children { get; set; }			// null if not a collection



		/// <summary>
		/// The match is ordinal, so only a literal leading '//' counts: '//host/x' is a redirect
		/// and '/x' is not.
		/// </summary>
		public bool IsRedirect { get { return FileName.StartsWith("//", StringComparison.Ordinal); } }

		public bool IsImage { get { return ImageUtils.IsImageMimeType(ContentType); } }

		/// <summary>
		/// Only the YouTube, Vimeo and BitsOnTheRun markers count; Folder, DCP and real MIME types
		/// all give false.
		/// </summary>
		public bool IsVideo { get { return ContentType == ContentTypes.YouTube || ContentType == ContentTypes.Vimeo || ContentType == ContentTypes.BitsOnTheRun; } }


		/// <summary>
		/// Fixes the generic type to Asset for the inherited IsAdministeredByExpr.
		/// </summary>
		public static Expression<Func<Asset, bool>> IsAdministeredByExpr(User user)
		{
			return IsAdministeredByExpr<Asset>(user);
		}
	}
}
