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
	/// Crowdfunding drive for a project, with its levels, polls, FAQs and received pledges.
	/// </summary>
	[Table("PledgeDrives")]
	public class PledgeDrive : INamedEntity<int>
	{
		/// <summary>
		/// Id is set only inside the assembly or by the database.
		/// </summary>
		[Key]
		public int Id { get; internal set; }

		/// <summary>
		/// Stored as empty rather than null when blank.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the detailed description of the drive. Sometimes corresponds to the description of the project.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Description { get; set; }

		/// <summary>
		/// Creates a new pledge drive instance.
		/// </summary>
		public PledgeDrive()
		{
			// Every child collection starts empty so a new drive can take items before it is
			// saved.
			PledgeLevels = new HashSet<PledgeLevel>();
			CrowdFundPolls = new HashSet<CrowdFundPoll>();
			FAQs = new HashSet<FAQ>();
			Pledges = new HashSet<Pledge>();
		}

		/// <summary>
		/// Gets the date it was defined in UTC format.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTime DateCreated { get; internal set; }

		/// <summary>
		/// Gets or sets the minimum pledging amount of $.
		/// </summary>
		public decimal Amount { get; set; }

		/// <summary>
		/// Gets or sets the orignally planned duration in days.
		/// </summary>
		public int Duration { get; set; }

		/// <summary>
		/// Gets or sets the date the funds have been transferred in UTC format. Null if not transferred.
		/// </summary>
		public DateTime? DateTransferred { get; set; }

		/// <summary>
		/// Gets or sets the balanced credits uri.
		/// </summary>
		public string BalancedCreditsUri { get; set; }

		/// <summary>
		/// Gets or sets the date the drive has started. Null if it has not started.
		/// </summary>
		public DateTime? DateStarted { get; set; }

		/// <summary>
		/// Gets the pledge levels of this drive.
		/// </summary>
		[InverseProperty("PledgeDrive")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<PledgeLevel> PledgeLevels { get; private set; }

		/// <summary>
		/// Queries pledge levels in the database instead of loading the collection.
		/// </summary>
		public IQueryable<PledgeLevel> QueryPledgeLevels(DbContext db)
		{
			return db.QueryCollection(this, e => e.PledgeLevels);
		}

		/// <summary>
		/// Gets the creator of the drive.
		/// </summary>
		[Required]
		public virtual User Creator { get; set; }

		/// <summary>
		/// Gets the associated profile asset.
		/// </summary>
		public virtual Asset ProfileAsset { get; set; }

		/// <summary>
		/// Gets the project is getting fund using this drive.
		/// </summary>
		[Required]
		public virtual Project Project { get; set; }

		/// <summary>
		/// Gets the crowd fund polls of this drive.
		/// </summary>
		[InverseProperty("PledgeDrive")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<CrowdFundPoll> CrowdFundPolls { get; private set; }

		/// <summary>
		/// Queries polls in the database instead of loading the collection.
		/// </summary>
		public IQueryable<CrowdFundPoll> QueryCrowdFundPolls(DbContext db)
		{
			return db.QueryCollection(this, e => e.CrowdFundPolls);
		}
		/// <summary>
		/// Gets the FAQs of this drive.
		/// </summary>
		[InverseProperty("PledgeDrive")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<FAQ> FAQs { get; private set; }

		/// <summary>
		/// Queries FAQs in the database instead of loading the collection.
		/// </summary>
		public IQueryable<FAQ> QueryFAQs(DbContext db)
		{
			return db.QueryCollection(this, e => e.FAQs);
		}

		/// <summary>
		/// Pledges made to this drive.
		/// </summary>
		[InverseProperty("PledgeDrive")]
		[IgnoreDataMember, JsonIgnore]
		public virtual ICollection<Pledge> Pledges { get; private set; }

		/// <summary>
		/// Queries pledges in the database, so totals can be computed without loading every pledge.
		/// </summary>
		public IQueryable<Pledge> QueryPledges(DbContext db)
		{
			return db.QueryCollection(this, e => e.Pledges);
		}
	}
}
