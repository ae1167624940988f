/*
 * Defines a named, priced billing package with a service type, an optional billing interval and
 * interval count, and a default flag, plus the services and invoices that reference it. The
 * database computes DateCreated, DateModified changes only through SetDateModified, and
 * DateDeleted is a nullable date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using Lanritra.Data.Models;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
	[Table("BillingPackages")]
	public class BillingPackage : INamedEntity<int>, IHaveDateModified, IHaveDateDeleted
	{
		public BillingPackage()
		{
			Services = new HashSet<Service>();
			Invoices = new HashSet<Invoice>();
		}



		#region INamedEntity

		[Key]
		public int Id { get; internal set; }


		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		#endregion

		#region IHaveDateModified

		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTimeOffset DateCreated { get; internal set; }


		public DateTimeOffset? DateDeleted { get; set; }


		public DateTimeOffset DateModified { get; protected set; }
		public void SetDateModified(DateTimeOffset date)
		{
			DateModified = date;
		}

		#endregion


		public string Description { get; set; }

		public decimal Amount { get; set; }

		/// <summary>
		/// Interval and IntervalCount are both nullable, and nothing here requires them to be set
		/// together.
		/// </summary>
		public BillingInterval? Interval { get; set; }

		public int? IntervalCount { get; set; }

		public ServiceType Type { get; set; }

		public bool IsDefault { get; set; }




		/// <summary>
		/// Both collections pair with a BillingPackage navigation on Service and Invoice, and the
		/// constructor starts them as empty HashSets.
		/// </summary>
		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("BillingPackage")]
		public virtual ICollection<Service> Services { get; private set; }
		public IQueryable<Service> QueryServices(DbContext db)
		{
			return db.QueryCollection(this, e => e.Services);
		}



		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("BillingPackage")]
		public virtual ICollection<Invoice> Invoices { get; private set; }
		public IQueryable<Invoice> QueryInvoices(DbContext db)
		{
			return db.QueryCollection(this, e => e.Invoices);
		}
	}
}
