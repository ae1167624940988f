using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
	/// <summary>
	/// Delivery of a collection of assets to a set of cinema facilities, stored in its own table
	/// alongside the base service row.
	/// </summary>
	[Table("Services_TheaterDeliveryService")]
	public class TheaterDeliveryService : Service
	{
		/// <summary>
		/// Creates a new delivery service.
		/// </summary>
		public TheaterDeliveryService()
		{
			DeliveryFacilities = new HashSet<TheaterDeliveryServiceFacility>();
		}

		/// <summary>
		/// Puts the entity name first and the type description second, e.g. "Acme Film Delivery"
		/// for entity "Acme Film" and description "Delivery".
		/// </summary>
		public override string SubjectTitle { get { return string.Format("{1} {0}", Type.Description(), Entity.DisplayName); } }

		public override SubjectType SubjectType { get { return SubjectType.TheaterDeliveryService; } }

		/// <summary>
		/// Null means no DCP delivery date has been set.
		/// </summary>
		public DateTimeOffset? DateDCPDelivery { get; set; }

		public DateTimeOffset? DateDCPDeliveryEnds { get; set; } 

		public DateTimeOffset? DateKDMDelivery { get; set; }

		public string LabContactEmail { get; set; }

		public string LabContactPhone { get; set; }

		public string ProjectionistInstructions { get; set; }

		/// <summary>
		/// Gets or sets the projectionist instructions (events, documents) this delivery service references.
		/// </summary>
		public virtual Collection ProjectionistDocuments { get; set; }

		/// <summary>
		/// Gets or sets the contained assets this delivery service delivers.
		/// </summary>
		[Required]
		public virtual Collection Deliverables { get; set; }

		/// <summary>
		/// Gets the collection of target facilities.
		/// </summary>
		[InverseProperty("TheaterDeliveryService")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<TheaterDeliveryServiceFacility> DeliveryFacilities { get; private set; }

		/// <summary>
		/// Queries the facility links in the database instead of loading the whole navigation
		/// collection into memory.
		/// </summary>
		public IQueryable<TheaterDeliveryServiceFacility> QueryDeliveryFacilities(DbContext db)
		{
			return db.QueryCollection(this, e => e.DeliveryFacilities);
		}

		/// <summary>
		/// Calculates the total amount.
		/// </summary>
		public decimal CalculateAmount()
		{
			// A service with no billing package costs nothing, so callers get 0 rather than a null
			// reference.
			if (BillingPackage == null)
				return 0M;
			decimal amount = this.BillingPackage.Amount;
			return amount;
		}

		/// <summary>
		/// Determines whether deliverable contained within this delivery service.
		/// </summary>
		public bool Contains(Asset find)
		{
			// A null asset always yields false; the deliverables collection is not touched then.
			return this == null || find == null ? false : Deliverables.Contains(find);
		}

		/// <summary>
		/// Gets the facilities this delivery service delivers to.
		/// </summary>
		public IEnumerable<Facility> Facilities
		{
			// Walks the loaded link rows, so each link's Facility must be loaded or lazy-loadable.
			get { return DeliveryFacilities.Select(df => df.Facility); }
		}

		/// <summary>
		/// Filters by this service's Id, so an unsaved service (Id 0) matches no rows.
		/// </summary>
		public IQueryable<Facility> QueryFacilities(ModelContext db) =>
			from df in db.TheaterDeliveryServiceFacilities
			where df.TheaterDeliveryServiceId == this.Id
			select df.Facility;
		/// <summary>
		/// Same filter as QueryFacilities but returns the link rows themselves, which carry Status
		/// and Succeeded.
		/// </summary>
		public IQueryable<TheaterDeliveryServiceFacility> QueryTheaterDeliveryServiceFacilities(ModelContext db) =>
			from df in db.TheaterDeliveryServiceFacilities
			where df.TheaterDeliveryServiceId == this.Id
			select df;

		/// <summary>
		/// Gets the circuits of the companies exhibiting on target theater, circuits and chains locations.
		/// </summary>
		public IEnumerable<Entity> Circuits
		{
			get
			{
				// Runs in memory over loaded links; inactive facilities and circuits with a
				// DateDeleted are dropped, and Distinct removes the repeats when several
				// facilities share one circuit.
				return (from d in DeliveryFacilities
						join f in Facilities on d.FacilityId equals f.Id
						select new {d, f})
						.Where(a => a.f.IsActive && !a.f.Circuit.DateDeleted.HasValue)
						.Select(a => a.f.Circuit)
						.Distinct();
			}
		}
		
		/// <summary>
		/// Same in-memory filter as Circuits, narrowed to one circuit by Id; a null circuit throws.
		/// </summary>
		public IEnumerable<Facility> FacilitiesByCircuit(Entity circuit)
		{
			return (from d in DeliveryFacilities
					join f in Facilities on d.FacilityId equals f.Id
					select new { d, f })
					.Where(a => a.f.IsActive && a.f.Circuit.Id == circuit.Id && !a.f.Circuit.DateDeleted.HasValue)
					.Select(a => a.d.Facility)
					.Distinct();
		}

		/// <summary>
		/// Database-side version of Circuits; the active and not-deleted filters are applied before
		/// the join.
		/// </summary>
		public IEnumerable<Entity> QueryCircuits(ModelContext db) =>
			(from d in db.TheaterDeliveryServiceFacilities
			 join f in db.Facilities.Where(f => f.IsActive && f.Circuit.DateDeleted == null) on d.FacilityId equals f.Id
			 where d.TheaterDeliveryServiceId == this.Id
			 select f.Circuit).Distinct();
	}
}
