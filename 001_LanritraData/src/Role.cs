using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
	/// <summary>
	/// Defines a role on a project. 
	/// </summary>
	[Table("Roles")]
	[DebuggerDisplay("Role: ({Project.Name}, {Crew.Name})")]
	public class Role : IEntity<int>
	{
		/// <summary>
		/// Hires is created before Constructor runs, so a new role never has a null collection.
		/// </summary>
		public Role()
		{
			Hires = new HashSet<RoleHire>();
			Constructor();
		}

		/// <summary>
		/// Sets the default Crew type; subclasses such as Part overwrite it in their own
		/// constructors, which run afterwards.
		/// </summary>
		void Constructor()
		{
			Type = RoleType.Crew;
		}

		[Key]
		public int Id { get; internal set; }

		/// <summary>
		/// Throws if Crew is null or not loaded; Part overrides this to use the character name.
		/// </summary>
		public virtual string ShortName { get { return this.Crew.Name; } }

		/// <summary>
		/// Gets the display type of the position. Cast, Crew or Department.
		/// </summary>
		public RoleType Type { get; protected set; }

		/// <summary>
		/// Gets the crew position for this type of position.
		/// </summary>
		public virtual CrewPosition Crew { get; set; }

		/// <summary>
		/// Gets the hires associated with this position.
		/// </summary>
		[InverseProperty("Role")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<RoleHire> Hires { get; private set; }

		/// <summary>
		/// Queries hires in the database rather than through the lazy collection.
		/// </summary>
		public IQueryable<RoleHire> QueryHires(System.Data.Entity.DbContext db)
		{
			return db.QueryCollection(this, e => e.Hires);
		}

		/// <summary>
		/// Gets the associated project.
		/// </summary>
		[Required]
		public virtual Project Project { get; set; }

		/// <summary>
		/// Prints "(null)" for a missing project or crew position, so the text is always built,
		/// e.g. "Film, Gaffer".
		/// </summary>
		public override string ToString()
		{
			return (StringUtils.ToNullSafeString(Project) ?? "(null)") + ", " + (StringUtils.ToNullSafeString(Crew) ?? "(null)");
		}
	}
}
