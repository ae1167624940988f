/*
 * Stores one street address of a required Facility, with a required city, in the FacilityAddresses
 * table, and serves it through IAddress.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("FacilityAddresses")]
	public class FacilityAddress : IEntity<int>, IAddress
	{
		#region Database fields
		[Key]
		public int Id { get; internal set; }
		/// <summary>
		/// Address, Suite and PostalCode are optional.
		/// </summary>
		public string Address { get; set; }
		public string Suite { get; set; }
		public string PostalCode { get; set; }


		
		[Required]
		public virtual Facility Facility { get; set; }

		[Required]
		public virtual AddressCity City { get; set; }
		#endregion
	}
}
