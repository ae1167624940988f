using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
	/// <summary>
	/// Represents a video format.
	/// </summary>
	[Table("VideoFormats")]
	public class VideoFormat : IHaveDateDeleted, INamedEntity<int>
	{
		/// <summary>
		/// All three collections start empty so new formats can take children without null checks.
		/// </summary>
		public VideoFormat()
		{
			Projects = new HashSet<Project>();
			Children = new HashSet<VideoFormat>();
			IconChildren = new HashSet<VideoFormat>();
		}

		/// <summary>
		/// Gets the id of the video format.
		/// </summary>
		[Key]
		public int Id { get; internal set; }

		/// <summary>
		/// Gets or sets the name of the video format.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false), StringLength(100)]
		public string Name { get; set; }

		/// <summary>
		/// Gets the date the video format was created in UTC format.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTimeOffset DateCreated { get; internal set; }

		/// <summary>
		/// Gets or sets the date this video format was deleted in UTC format.
		/// </summary>
		public DateTimeOffset? DateDeleted { get; set; }

		/// <summary>
		/// Gets or sets the description of the video format.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the vertical resolution in pixels.
		/// </summary>
		public int? VerticalResolution { get; set; }

		/// <summary>
		/// Gets or sets the horizontal resolution in pixels.
		/// </summary>
		public int? HorizontalResolution { get; set; }

		/// <summary>
		/// Gets or sets the number full fields scanned per second.
		/// </summary>
		public float? FieldsPerSecond { get; set; }

		/// <summary>
		/// Gets or sets whether or not the fields are interlaced.
		/// </summary>
		public bool? IsInterlaced { get; set; }

		/// <summary>
		/// Gets or sets the icon for the format.
		/// </summary>
		[StringLength(100)]
		public string Icon { get; set; }

		/// <summary>
		/// Whitespace-only icons count as no icon.
		/// </summary>
		public bool HasIcon { get { return !string.IsNullOrWhiteSpace(Icon); } }

		/// <summary>
		/// Uses only the direct IconParent's own Icon; no further chain is walked here, and the
		/// result is null when neither has one.
		/// </summary>
		public string VirtualIcon { get { return this.HasIcon ? this.Icon : this.IconParent?.Icon; } }

		/// <summary>
		/// Walks Parent (not IconParent) upward to the first ancestor, or this format itself, that
		/// has an icon and is not deleted; returns null if none qualifies. A cycle in Parent links
		/// would never end.
		/// </summary>
		public VideoFormat GetIconParent()
		{
			var parent = this;
			while (parent != null && (!parent.HasIcon || parent.DateDeleted.HasValue))
				parent = parent.Parent;
			return parent;
		}

		/// <summary>
		/// Gets the collection of projects that use this video format.
		/// </summary>
		[InverseProperty("VideoFormats")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<Project> Projects { get; private set; }

		public IQueryable<Project> QueryProjects(DbContext db)
		{
			return db.QueryCollection(this, e => e.Projects);
		}
		/// <summary>
		/// Gets the collection of child video formats.
		/// </summary>
		[InverseProperty("Parent")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<VideoFormat> Children { get; private set; }

		public IQueryable<VideoFormat> QueryChildren(DbContext db)
		{
			return db.QueryCollection(this, e => e.Children);
		}
		/// <summary>
		/// The Parent chain is used for the hierarchy and by GetIconParent.
		/// </summary>
		public virtual VideoFormat Parent { get; set; }

		/// <summary>
		/// Gets the collection of video formats that take their icon from this video format.
		/// </summary>
		[InverseProperty("IconParent")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<VideoFormat> IconChildren { get; private set; }

		public IQueryable<VideoFormat> QueryIconChildren(DbContext db)
		{
			return db.QueryCollection(this, e => e.IconChildren);
		}
		/// <summary>
		/// The format whose icon VirtualIcon shows when this one has none.
		/// </summary>
		public virtual VideoFormat IconParent { get; set; }
	}
}
