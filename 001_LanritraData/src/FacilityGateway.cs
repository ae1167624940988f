/*
 * Holds a facility gateway's certificate, its installed and released software versions, and the
 * time of its last request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("FacilityGateways")]
	public class FacilityGateway : IEntity<int>
	{
		#region Database fields
		[Key]
		public int Id { get; internal set; }
		/// <summary>
		/// Certificate maps this column as its foreign key, so the key can be read without loading
		/// the X509Key.
		/// </summary>
		public int CertificateId { get; internal set; }

		public string InstalledSoftwareVersion { get; set; }

		public string ReleasedSoftwareVersion { get; set; }

		/// <summary>
		/// This is nullable, so a gateway can exist with no request recorded.
		/// </summary>
		public DateTimeOffset? DateLastRequest { get; set; }


		
		[Required]
		[ForeignKey("CertificateId")]
		public virtual X509Key Certificate { get; set; }

		public virtual Facility Facility { get; set; }
		#endregion
	}
}
