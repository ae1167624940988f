/*
 * Models a location row that can stand for a territory at any level: a named city, a whole state
 * when Name is null, a whole country when the state Code is null, a whole continent when the
 * country Code2 is null, and the world when the continent Code is null. The predicates compare two
 * rows at the most specific level they share. Each comes both as an in-memory method and as an
 * expression tree, so the same test can run inside a LINQ-to-Entities query.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("AddressCities")]
    [DebuggerDisplay("City: {Name}, State: {State?.Name}, Country: {State?.Country?.Name}, Continent: {State?.Country?.Continent?.Name}")]
    public class AddressCity : INamedEntity<int>
    {
        /// <summary>
        /// Empty sets let a new, unsaved city be enumerated or added to without null checks.
        /// </summary>
        public AddressCity() : base()
        {
            this.Institutions = new HashSet<Institution>();
            this.ScriptLocations = new HashSet<ScriptLocation>();
            this.DistributionDeals = new HashSet<DistributionDeal>();
            this.People = new HashSet<Person>();
            this.Licenses = new HashSet<License>();
            this.Users = new HashSet<User>();
            this.AvailableForProjects = new HashSet<Project>();
            this.FacilityAddresses = new HashSet<FacilityAddress>();
        }

        /// <summary>
        /// Picks the most specific argument given: the city itself, else the state's row from
        /// ToCity, else the country's; with all three null it returns null. A passed city is
        /// returned as is, without checking it against state or country.
        /// </summary>
        public static AddressCity From(AddressCountry country, AddressState state, AddressCity city)
        {
            if (city != null)
                return city;
            if (state != null)
                return state.ToCity();
            if (country != null)
                return country.ToCity();
            return null;
        }

        #region Instance Properties

        [Key]
        public int Id
        {
            get;
            // Only code in this assembly can assign the key.
            internal set;
        }
        /// <summary>
        /// Capped at 75 characters; a null Name makes the row cover its whole state in the
        /// predicates below.
        /// </summary>
        [StringLength(75)]
        public string Name
        {
            get;
            set;
        }
        public long? Population
        {
            get;
            set;
        }
        public double? Latitude
        {
            get;
            set;
        }
        public double? Longitude
        {
            get;
            set;
        }
        #endregion

        #region Associations

        /// <summary>
        /// The predicates below follow State, its Country and that Continent, so that whole chain
        /// must be reachable when they run.
        /// </summary>
        [Required]
        public virtual AddressState State
        {
            get;
            set;

        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("City")]
        public virtual ICollection<Institution> Institutions
        {
            get;
            private set;
        }
        public IQueryable<Institution> QueryInstitutions(DbContext db)
        {
            return db.QueryCollection(this, e => e.Institutions);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("City")]
        public virtual ICollection<ScriptLocation> ScriptLocations
        {
            get;
            private set;
        }
        public IQueryable<ScriptLocation> QueryScriptLocations(DbContext db)
        {
            return db.QueryCollection(this, e => e.ScriptLocations);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Territories")]
        public virtual ICollection<DistributionDeal> DistributionDeals
        {
            get;
            private set;
        }
        public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db)
        {
            return db.QueryCollection(this, e => e.DistributionDeals);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("City")]
        public virtual ICollection<Person> People
        {
            get;
            private set;
        }
        public IQueryable<Person> QueryPeople(DbContext db)
        {
            return db.QueryCollection(this, e => e.People);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Territories")]
        public virtual ICollection<License> Licenses
        {
            get;
            private set;
        }
        public IQueryable<License> QueryLicenses(DbContext db)
        {
            return db.QueryCollection(this, e => e.Licenses);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("City")]
        public virtual ICollection<User> Users
        {
            get;
            private set;
        }
        public IQueryable<User> QueryUsers(DbContext db)
        {
            return db.QueryCollection(this, e => e.Users);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("AvailableTerritories")]
        public virtual ICollection<Project> AvailableForProjects
        {
            get;
            private set;
        }
        public IQueryable<Project> QueryAvailableForProjects(DbContext db)
        {
            return db.QueryCollection(this, e => e.AvailableForProjects);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("City")]
        public virtual ICollection<FacilityAddress> FacilityAddresses
        {
            get;
            private set;
        }
        public IQueryable<FacilityAddress> QueryFacilityAddresses(DbContext db)
        {
            return db.QueryCollection(this, e => e.FacilityAddresses);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null for a row without a name; GetDisplayName gives a fallback.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Query form of IsWorldwide: a row whose continent has no code covers everything.
        /// </summary>
        public static readonly Expression<Func<AddressCity, bool>> IsWorldwideExpr = 
            c => c.State.Country.Continent.Code == null;
        /// <summary>
        /// Two-parameter query form of Overlaps, for joins where neither row is fixed in advance.
        /// Example: a named city against a row with no Name skips the first test; if both states
        /// have codes, they overlap when their state Ids match.
        /// </summary>
        public static readonly Expression<Func<AddressCity, AddressCity, bool>> OverlapsExpr2 = 
            (c1, c2) =>
            c1.Name != null && c2.Name != null ? c1.Id == c2.Id :
            c1.State.Code != null && c2.State.Code != null ? c1.State.Id == c2.State.Id :
            c1.State.Country.Code2 != null && c2.State.Country.Code2 != null ? c1.State.Country.Id == c2.State.Country.Id :
            c1.State.Country.Continent.Code != null && c2.State.Country.Continent.Code != null ? c1.State.Country.Continent.Id == c2.State.Country.Continent.Id :
            true;
        /// <summary>
        /// Two-parameter query form of IsInTerritory without the exclusive flag, so at city level
        /// it always needs the same Id. It reads outer's level from broadest down: a worldwide
        /// outer contains everything, a continent-level outer contains any inner on that continent,
        /// and so on.
        /// </summary>
        public static readonly Expression<Func<AddressCity, AddressCity, bool>> InTerritoryExpr2 = 
            (inner, outer) =>
            outer.State.Country.Continent.Code == null ? true :
            outer.State.Country.Code2 == null ? outer.State.Country.Continent.Id == inner.State.Country.Continent.Id :
            outer.State.Code == null ? outer.State.Country.Id == inner.State.Country.Id :
            outer.Name == null ? outer.State.Id == inner.State.Id :
            outer.Id == inner.Id;

        public bool IsWorldwide()
        {
            return State.Country.Continent.Code == null;
        }

        /// <summary>
        /// Country level: the state has no code, but the country has Code2.
        /// </summary>
        public bool IsCountry()
        {
            return State.Code == null && State.Country.Code2 != null;
        }

        /// <summary>
        /// Continent level: the country has no Code2, but the continent has a code.
        /// </summary>
        public bool IsContinent()
        {
            return State.Country.Code2 == null && State.Country.Continent.Code != null;
        }

        /// <summary>
        /// Compares at the first level, from city up to continent, where both rows have a value,
        /// and returns that comparison. If no level is set on both sides, as when either row is
        /// worldwide, the result is true. Example: a city against a row with no Name and no state
        /// Code skips the first two tests and compares countries if both have Code2.
        /// </summary>
        public bool Overlaps(AddressCity c2)
        {
            var c1 = this;
            if (c1.Name != null && c2.Name != null) return c1.Id == c2.Id;
            if (c1.State.Code != null && c2.State.Code != null) return c1.State.Id == c2.State.Id;
            if (c1.State.Country.Code2 != null && c2.State.Country.Code2 != null) return c1.State.Country.Id == c2.State.Country.Id;
            if (c1.State.Country.Continent.Code != null && c2.State.Country.Continent.Code != null) return c1.State.Country.Continent.Id == c2.State.Country.Continent.Id;
            return true;
        }

        /// <summary>
        /// Same test as Overlaps with c1 fixed, so a query can filter for rows that overlap a known
        /// row.
        /// </summary>
        public static Expression<Func<AddressCity, bool>> OverlapsExpr(AddressCity c1)
        {
            return c2 => c1.Name != null && c2.Name != null ? c1.Id == c2.Id :
                c1.State.Code != null && c2.State.Code != null ? c1.State.Id == c2.State.Id :
                c1.State.Country.Code2 != null && c2.State.Country.Code2 != null ? c1.State.Country.Id == c2.State.Country.Id :
                c1.State.Country.Continent.Code != null && c2.State.Country.Continent.Code != null ? c1.State.Country.Continent.Id == c2.State.Country.Continent.Id :
                true;
        }

        /// <summary>
        /// Builds a filter for rows inside outer, with outer's level picking the comparison. Only
        /// at city level does exclusive matter: when it is true, every inner passes that last test
        /// instead of needing outer's Id.
        /// </summary>
        public static Expression<Func<AddressCity, bool>> InTerritoryExpr(AddressCity outer, bool exclusive = false)
        {
            return inner => outer.State.Country.Continent.Code == null ? true :
                outer.State.Country.Code2 == null ? outer.State.Country.Continent.Id == inner.State.Country.Continent.Id :
                outer.State.Code == null ? outer.State.Country.Id == inner.State.Country.Id :
                outer.Name == null ? outer.State.Id == inner.State.Id :
                exclusive || outer.Id == inner.Id;
        }

        /// <summary>
        /// In-memory twin of InTerritoryExpr. Example: for a country-level outer (state Code null,
        /// country Code2 set), inner is inside when its country Id equals outer's, whatever inner's
        /// own level is.
        /// </summary>
        public static bool IsInTerritory(AddressCity inner, AddressCity outer, bool exclusive = false)
        {
            return outer.State.Country.Continent.Code == null ? true :
                outer.State.Country.Code2 == null ? outer.State.Country.Continent.Id == inner.State.Country.Continent.Id :
                outer.State.Code == null ? outer.State.Country.Id == inner.State.Country.Id :
                outer.Name == null ? outer.State.Id == inner.State.Id :
                exclusive || outer.Id == inner.Id;
        }

        /// <summary>
        /// Falls back from the city name to the state name, then to the country name for a
        /// country-level row, otherwise to the continent name.
        /// </summary>
        public string GetDisplayName()
        {
            return this.Name ?? State.Name ?? (IsCountry() ? State.Country.Name : State.Country.Continent.Name);
        }

        #endregion
    }
}
