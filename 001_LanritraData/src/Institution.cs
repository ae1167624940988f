/*
 * Stores an institution as an Entity subtype in its own Entities_Institution table. The
 * constructor creates empty collections and then stamps the entity type. Each collection is left
 * out of serialization and paired with a Query method that returns it as an IQueryable from a
 * given DbContext. QueryActiveStaff narrows the People memberships to current staff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Utils;

namespace Lanritra.Data
{
	[Table("Entities_Institution")]
	public partial class Institution : Entity, IAddress
	{
		public Institution()
		{
			Interests = new HashSet<Interest>();
			DistributionDeals = new HashSet<DistributionDeal>();
			InstitutionForms = new HashSet<InstitutionForm>();
			People = new HashSet<InstitutionMembership>();
			Loans = new HashSet<Loan>();
			Licenses = new HashSet<License>();
			AwardEvents = new HashSet<AwardEvent>();
			InstitutionKinds = new HashSet<InstitutionKind>();
			RatingSystems = new HashSet<RatingSystem>();
			DeviceModels = new HashSet<DeviceModel>();
			// Sets Type last, so a new instance reports EntityType.Institution without the caller
			// setting it.
			Constructor();
		}

		private void Constructor()
		{
			Type = EntityType.Institution;
		}

		#region Database fields
		public string Phone { get; set; }
		public string Address { get; set; }
		public string Suite { get; set; }
		public string PostalCode { get; set; }
		/// <summary>
		/// The tagline is capped at 140 characters.
		/// </summary>
		[StringLength(140)] public string Tagline { get; set; }
		public bool IsCertifiedBuyer { get; set; }

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institutions")]
		public virtual ICollection<Interest> Interests { get; private set; }
		public IQueryable<Interest> QueryInterests(DbContext db) {
			return db.QueryCollection(this, e => e.Interests);
		}

		/// <summary>
		/// InverseProperty("Buyer") binds this to DistributionDeal.Buyer, so these are the deals
		/// where this institution buys. Licenses below works the same way.
		/// </summary>
		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Buyer")]
		public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }
		public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db) {
			return db.QueryCollection(this, e => e.DistributionDeals);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institution")]
		public virtual ICollection<InstitutionForm> InstitutionForms { get; private set; }
		public IQueryable<InstitutionForm> QueryInstitutionForms(DbContext db) {
			return db.QueryCollection(this, e => e.InstitutionForms);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institution")]
		public virtual ICollection<InstitutionMembership> People { get; private set; }
		public IQueryable<InstitutionMembership> QueryPeople(DbContext db) {
			return db.QueryCollection(this, e => e.People);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Lender")]
		public virtual ICollection<Loan> Loans { get; private set; }
		public IQueryable<Loan> QueryLoans(DbContext db) {
			return db.QueryCollection(this, e => e.Loans);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Buyer")]
		public virtual ICollection<License> Licenses { get; private set; }
		public IQueryable<License> QueryLicenses(DbContext db) {
			return db.QueryCollection(this, e => e.Licenses);
		}

		/// <summary>
		/// City has no [Required] here, so an institution may have no city.
		/// </summary>
		public virtual AddressCity City { get; set; }


		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institution")]
		public virtual ICollection<AwardEvent> AwardEvents { get; private set; }
		public IQueryable<AwardEvent> QueryAwardEvents(DbContext db) {
			return db.QueryCollection(this, e => e.AwardEvents);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institution")]
		public virtual ICollection<InstitutionKind> InstitutionKinds { get; private set; }
		public IQueryable<InstitutionKind> QueryInstitutionKinds(DbContext db) {
			return db.QueryCollection(this, e => e.InstitutionKinds);
		}

		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Institution")]
		public virtual ICollection<RatingSystem> RatingSystems { get; private set; }
		public IQueryable<RatingSystem> QueryRatingSystems(DbContext db) {
			return db.QueryCollection(this, e => e.RatingSystems);
		}

		/// <summary>
		/// PrimaryContact is optional.
		/// </summary>
		public virtual Person PrimaryContact { get; set; }


		[IgnoreDataMember][JsonIgnore]
		[InverseProperty("Manufacturer")]
		public virtual ICollection<DeviceModel> DeviceModels { get; private set; }
		public IQueryable<DeviceModel> QueryDeviceModels(DbContext db) {
			return db.QueryCollection(this, e => e.DeviceModels);
		}




		#endregion
		#region Queries
		/// <summary>
		/// Narrows the generic Entity expression to Institution so it can filter an
		/// IQueryable&lt;Institution&gt; in the database.
		/// </summary>
		public static Expression<Func<Institution, bool>> IsAdministeredByExpr(User user) => Entity.IsAdministeredByExpr<Institution>(user);
		#endregion
		#region Methods

		/// <summary>
		/// The first filter keeps staff memberships that are not Deleted and whose person has no
		/// DateDeleted. The second keeps Active members and invites that have a DateVerified. For
		/// example, an Invite with a null DateVerified is left out, as is an Active staff member
		/// whose person has been deleted.
		/// </summary>
		public IQueryable<InstitutionMembership> QueryActiveStaff(ModelContext db) {
			return QueryPeople(db).Where(im => 
				im.Type == InstitutionMembershipType.Staff &&
				im.Status != RoleHireStatus.Deleted &&
				im.Person.DateDeleted == null)
				.Where(Utils.ExpressionUtils.Expr((InstitutionMembership im) => im.Status == RoleHireStatus.Active || (im.Status == RoleHireStatus.Invite && im.DateVerified != null)));
		}
		#endregion
	}
}
