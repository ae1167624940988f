/*
 * Maps one row of the PledgeLevels table to a priced level within a required pledge drive, for
 * Entity Framework. The constructor seeds the three child collections with empty HashSets before
 * calling the OnCreated hook, so items, pledges and crowd-fund polls can be added to a new level
 * before it is ever saved. Each Query method hands the context, this level and a selector for one
 * of those collections to the QueryCollection extension on DbContext and returns an IQueryable
 * rather than the loaded collection.
 */
namespace Lanritra.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("PledgeLevels")]
    public partial class PledgeLevel : Lanritra.Data.INamedEntity<int>
    {
    	
    	public PledgeLevel()
    	{
			this.PledgeItems = new HashSet<Lanritra.Data.PledgeItem>();
			this.Pledges = new HashSet<Lanritra.Data.Pledge>();
			this.CrowdFundPolls = new HashSet<Lanritra.Data.CrowdFundPoll>();
			
			// Called after the collections exist, so any OnCreated implementation can use them
			// without null checks.
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        public Nullable<int> Quantity { get; set; }

        public int FulfillQty { get; set; }

        public DateTime EstFulfillDate { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// Null fails validation but an empty string passes. ConvertEmptyStringToNull=false keeps a
        /// posted empty value as empty instead of turning it into null, which would then fail.
        /// </summary>
        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Description { get; set; }

        public Nullable<decimal> ShipCharge { get; set; }

        public virtual PledgeLevel ParentLevel { get; set; }

        [Required]
        public virtual PledgeDrive PledgeDrive { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("PledgeLevel")]
        public virtual ICollection<Lanritra.Data.PledgeItem> PledgeItems { get; private set; }

        public IQueryable<PledgeItem> QueryPledgeItems(DbContext db)
        {
            return db.QueryCollection<PledgeLevel, PledgeItem>(this,
                 e => e.PledgeItems);
        }

        [IgnoreDataMember, JsonIgnore, InverseProperty("PledgeLevel")]
        public virtual ICollection<Lanritra.Data.Pledge> Pledges { get; private set; }

        public IQueryable<Pledge> QueryPledges(DbContext db)
        {
            return db.QueryCollection<PledgeLevel, Pledge>(this,
                 e => e.Pledges);
        }

        public virtual AddressCountry ShipTo { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("PledgeLevel")]
        public virtual ICollection<Lanritra.Data.CrowdFundPoll> CrowdFundPolls { get; private set; }

        public IQueryable<CrowdFundPoll> QueryCrowdFundPolls(DbContext db)
        {
            return db.QueryCollection<PledgeLevel, CrowdFundPoll>(this,
                 e => e.CrowdFundPolls);
        }
    }
}
