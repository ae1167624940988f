using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Utils;

namespace Lanritra.Data
{
	/// <summary>
	/// Cast role kept in its own table; the base constructor sets Crew first, then this constructor
	/// changes Type to Cast.
	/// </summary>
	[Table("Roles_Part"), System.Diagnostics.DebuggerDisplay("Part: ({Project.Name}, {CharacterName})")]
	public class Part : Role
	{
		public Part()
		{
			Type = RoleType.Cast;
		}

		/// <summary>
		/// Uses the character name instead of the crew position, so no Crew is needed here.
		/// </summary>
		public override string ShortName
		{
			get
			{
				return this.CharacterName;
			}
		}

		/// <summary>
		/// Gets or sets the name of the character the project position relates to.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string CharacterName { get; set; }

		/// <summary>
		/// Prints the character in place of the crew position, with "(null)" for missing values.
		/// </summary>
		public override string ToString()
		{
			return (StringUtils.ToNullSafeString(Project) ?? "(null)") + ", " + (this.CharacterName ?? "(null)");
		}
	}
}
