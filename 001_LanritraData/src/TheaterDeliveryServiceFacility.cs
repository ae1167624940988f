using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	/// <summary>
	/// Link row between a delivery service and a facility, holding the per-facility delivery
	/// outcome.
	/// </summary>
	[Table("TheaterDeliveryServiceFacilities")]
	public class TheaterDeliveryServiceFacility : IHaveDateModified
	{
		/// <summary>
		/// Composite key with FacilityId; both values are assigned by the application, never by the
		/// database, so one facility appears at most once per service.
		/// </summary>
		[Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
		public int TheaterDeliveryServiceId { get; internal set; }

		[Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
		public int FacilityId { get; internal set; }

		/// <summary>
		/// true for succeeded; false for failed; null for incomplete.
		/// </summary>
		public bool? Succeeded { get; set; }

		/// <summary>
		/// Set through SetDateModified, which the IHaveDateModified contract exposes.
		/// </summary>
		public DateTimeOffset DateModified { get; set; }

		public void SetDateModified(DateTimeOffset date)
		{
			DateModified = date;
		}

		/// <summary>
		/// Tracked separately from Succeeded, which stays null until the delivery to this facility
		/// finishes.
		/// </summary>
		public TheaterDeliveryStatus Status { get;set; }

		/// <summary>
		/// The associated delivery service.
		/// </summary>
		[Required, ForeignKey("TheaterDeliveryServiceId")]
		public virtual TheaterDeliveryService TheaterDeliveryService { get; set; }

		/// <summary>
		/// The associated facility.
		/// </summary>
		[Required, ForeignKey("FacilityId")]
		public virtual Facility Facility { get; set; }
	}
}
