/*
 * Stores a form defined by an Institution, with a name, additional info, description and a set of
 * fields. The constructor creates an empty field set so fields can be added before saving. Fields
 * are left out of serialization and can be queried instead through QueryInstitutionFormFields on a
 * given DbContext.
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
	[Table("InstitutionForms")]
	public class InstitutionForm : INamedEntity<int>
	{
		public InstitutionForm()
		{
			InstitutionFormFields = new HashSet<InstitutionFormField>();
		}

		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		/// <summary>
		/// AdditionalInfo and Description may be empty but not null, and blank input stays "".
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string AdditionalInfo { get; set; }

		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Description { get; set; }


		
		[Required]
		public virtual Institution Institution { get; set; }

		/// <summary>
		/// Pairs with InstitutionFormField.InstitutionForm.
		/// </summary>
		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("InstitutionForm")]
		public virtual ICollection<InstitutionFormField> InstitutionFormFields { get; private set; }
		#endregion
		#region Queries
		public IQueryable<InstitutionFormField> QueryInstitutionFormFields(DbContext db) {
			return db.QueryCollection(this, e => e.InstitutionFormFields);
		}
		#endregion
	}
}
