/*
 * Person is an entity that keeps a full display Name alongside separate FirstName and LastName,
 * and offers query helpers over its related rows. SetName splits a free-text name into first and
 * last parts, using a table of surname prefixes. GetName and FixName go the other way and rebuild
 * Name from the two parts. SetUser keeps both ends of the Person–User link in step and grants the
 * linked user active admin status. The second partial holds the mapped columns, together with
 * navigation collections that the constructor always initialises to empty sets.
 */
using Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Lanritra.Data {
	
	[System.Diagnostics.DebuggerDisplay("Person: {Name}")]
	[System.ComponentModel.DataAnnotations.Schema.Table("Entities_Person")]
	public partial class Person {
		
		/// <summary>
		/// Joins the trimmed parts with one space, and drops the space when either part is empty.
		/// For example ("Ada", "Lovelace") gives "Ada Lovelace", and ("", " Lovelace ") gives
		/// "Lovelace".
		/// </summary>
		public static string GetName(string strFirstName, string strLastName) {
	
			strFirstName = Utils.StringUtils.SafeTrim(strFirstName);
			strLastName = Utils.StringUtils.SafeTrim(strLastName);
	
			if (String.IsNullOrEmpty(strFirstName))
				return strLastName;
	
			if (String.IsNullOrEmpty(strLastName))
				return strFirstName;
	
			return strFirstName + " " + strLastName;
		}
	
	
	
	
		/// <summary>
		/// SetName compares these words, ignoring case, with every word of a name after the first.
		/// The first one found marks where the surname begins.
		/// </summary>
		public static readonly IEnumerable<string> Prefixes = new[]{
			"a",
	"ab",
	"am",
	"antune",
	"ap",
	"abu",
	"al",
	"alm",
	"aus'm",
	"bab",
	"bäck",
	"bar",
	"bath",
	"bat",
	"beau",
	"beck",
	"ben",
	"berg",
	"bet",
	"bin",
	"bint",
	"birch",
	"björk",
	"björn",
	"bjur",
	"d'",
	"da",
	"dal",
	"dahl",
	"de",
	"degli",
	"dele",
	"del",
	"della",
	"den",
	"der",
	"des",
	"de la",
	"de las",
	"di",
	"dos",
	"du",
	"e",
	"ek",
	"el",
	"escob",
	"esch",
	"fleisch",
	"fitz",
	"fors",
	"gott",
	"griff",
	"haj",
	"hadj",
	"hajj",
	"haug",
	"holm",
	"ibn",
	"kauf",
	"kil",
	"koop",
	"kvarn",
	"la",
	"las",
	"le",
	"li",
	"lind",
	"lo",
	"Lönn",
	"lund",
	"mac",
	"mhic",
	"mic",
	"mc",
	"mir",
	"na",
	"naka",
	"neder",
	"nic",
	"ni",
	"nin",
	"nord",
	"norr",
	"ny",
	"o",
	"ofver",
	"ost",
	"Öz",
	"op de",
	"papa",
	"pour",
	"quarn",
	"skog",
	"skoog",
	"sten",
	"stor",
	"ström",
	"söder",
	"san",
	"st",
	"ste",
	"te",
	"ter",
	"ten",
	"tre",
	"türk",
	"ua",
	"ui",
	"van",
	"vander",
	"vast",
	"vaster",
	"vest",
	"vel",
	"von",
	"van de",
	"van den",
	"van der",
	"van 't",
	"vom",
	"zum",
	"zur"
		};
	
		/// <summary>
		/// The name must not be null, because Trim is called on it. The full trimmed string goes
		/// into Name unchanged, and only FirstName and LastName get split. An empty or all-space
		/// name gives zero words, so both parts stay "".
		/// </summary>
		public void SetName(string name) {
		
			name = name.Trim();
	
			var nameFirst = "";
			var nameLast = "";
			base.Name = name;
	
			var nameWords = name.Split(new[]{' '}, StringSplitOptions.RemoveEmptyEntries);
			if (nameWords.Length == 1) {
				nameFirst = name;
			} else if (nameWords.Length == 2) {
				nameFirst = nameWords[0];
				nameLast = nameWords[1];
			} else if (nameWords.Length > 2) {
	
				// Intersect keeps the order of nameWords and skips the first word, so First() is
				// the earliest prefix that appears after the given name.
				var surnamePrefixes = nameWords.Skip(1).Intersect(Prefixes, StringComparer.OrdinalIgnoreCase);
				if (surnamePrefixes.Any()) {
					// deal with 'Van Rossum', 'Da Silve', 'St Charles'...
					var prefixIndex = nameWords.Skip(1).ToList().FindIndex(n => n.ToLower() == surnamePrefixes.First().ToLower()) + 1;
	
					nameFirst = String.Join(" ", nameWords, 0, prefixIndex);
					nameLast = String.Join(" ", nameWords, prefixIndex, nameWords.Length - prefixIndex);
				} else {
					// With no prefix, every word except the last is the first name. For example
					// "Mary Ann Smith" gives "Mary Ann" and "Smith".
					nameFirst = String.Join(" ", nameWords, 0, nameWords.Length - 1);
					nameLast = nameWords.Last();
				}
			}
	
			FirstName = nameFirst;
			LastName = nameLast;
		}
	
		/// <summary>
		/// Exposes the stored Name as read-only. In this class, writes go through SetName, FixName
		/// or _Name.
		/// </summary>
		public string Name {
			get {
				return base.Name;
			}
		}
	
		internal string _Name { get => base.Name; set => base.Name = value; }
		
		/// <summary>
		/// Overwrites Name with the GetName join of the current parts. Any extra words that SetName
		/// stored in Name but did not place in either part are lost.
		/// </summary>
		public void FixName() {
			base.Name = GetName(FirstName, LastName);
		}
	
	
		/// <summary>
		/// Projects reached through this person's visible role hires, with each project listed once
		/// even when several hires share it.
		/// </summary>
		public IQueryable<Project> QueryProjects(ModelContext db, User user) {
			return QueryRoleHires(db, user)
				.Select(r => r.Role.Project)
				.Distinct();
		}
	
		/// <summary>
		/// Stays an IQueryable, so the filters on person Id, non-deleted project and the
		/// IsVisibleBy predicate all run inside the database query.
		/// </summary>
		public IQueryable<RoleHire> QueryRoleHires(ModelContext db, User user) {
			return db.RoleHires
				.Where(rh => rh.Person.Id == Id && rh.Role.Project.DateDeleted == null)
				.Where(RoleHire.IsVisibleBy(user));
		}
	
		public static Expression<Func<Person, bool>> IsAdministeredByExpr(User user) => IsAdministeredByExpr<Person>(user);
		
		/// <summary>
		/// The early return stops a repeat call from touching the admin list again. The old user's
		/// back-reference is cleared before the new one is set, so no two users point at this
		/// person at once.
		/// </summary>
		public void SetUser(User user) {
			var oldUser = User;
			if (oldUser == user) return;
			if (oldUser != null) oldUser.Person = null;
			if (user != null) user.Person = this;
			User = user;
			AddAdmin(user, EntityAdminStatus.Active);
		}
	
		/// <summary>
		/// Users holding Active admin entries on this person. When there are none, DefaultIfEmpty
		/// yields the Creator alone, so the sequence is never empty.
		/// </summary>
		public static Expression<Func<Person, IEnumerable<User>>> AdminsExpr => e =>
			e.EntityAdmins
				.Where(ea => ea.Status == EntityAdminStatus.Active)
				.Select(ea => ea.User)
				.DefaultIfEmpty(e.Creator)
		;
	
	}
	
	public partial class Person : Entity, IAddress
	{
		/// <summary>
		/// Every navigation collection starts as an empty HashSet, so callers can add to it right
		/// away without null checks.
		/// </summary>
		public Person()
		{		  
			this.Skills = new System.Collections.Generic.HashSet<Skill>();
			this.Interests = new System.Collections.Generic.HashSet<Interest>();
			this.Institutions = new System.Collections.Generic.HashSet<InstitutionMembership>();
			this.Languages = new System.Collections.Generic.HashSet<Language>();
			this.Hires = new System.Collections.Generic.HashSet<RoleHire>();
			this.Represented = new System.Collections.Generic.HashSet<Person>();
			Constructor();
		}
		private void Constructor()
		{
			// Marks the shared entity record as a person.
			this.Type = EntityType.Person;
	    }
	
		/// <summary>
		/// Empty strings pass validation and are not turned into null, so an empty first name from
		/// SetName is still valid. A null first name does not pass.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
		[System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull=false)]
		public string FirstName { get; set; }

		public string LastName { get; set; }
	
		public double? Height_Cm { get; set; }
	
		public EyeColor? EyeColor { get; set; }
	
		public BodyType? BodyType { get; set; }
	
		public Gender? Gender { get; set; }
	
		public System.DateTime? DateOfBirth { get; set; }
	
		public Ethnicity? Ethnicity { get; set; }
	
		public AgeRange? AgeRange { get; set; }
	
		public string Summary { get; set; }
	
		public string Email { get; set; }
	
		public string Phone { get; set; }
	
		public string Address { get; set; }
	
		public string Suite { get; set; }
	
		public string PostalCode { get; set; }
	
		public short? Age { get; set; }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("People")]
		public virtual System.Collections.Generic.ICollection<Skill> Skills { get; private set; }
	
		/// <summary>
		/// Each Query method passes its navigation property to QueryCollection as an expression, so
		/// the related rows are read through the given context as a query rather than from the
		/// loaded collection.
		/// </summary>
		public IQueryable<Skill> QuerySkills(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Skills); }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("People")]
		public virtual System.Collections.Generic.ICollection<Interest> Interests { get; private set; }
	
		public IQueryable<Interest> QueryInterests(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Interests); }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("Person")]
		public virtual System.Collections.Generic.ICollection<InstitutionMembership> Institutions { get; private set; }
	
		public IQueryable<InstitutionMembership> QueryInstitutions(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Institutions); }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("People")]
		public virtual System.Collections.Generic.ICollection<Language> Languages { get; private set; }
	
		public IQueryable<Language> QueryLanguages(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Languages); }
	
		
		public virtual AddressCity City { get; set; }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("Person")]
		public virtual System.Collections.Generic.ICollection<RoleHire> Hires { get; private set; }
	
		public IQueryable<RoleHire> QueryHires(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Hires); }
	
		[System.Runtime.Serialization.IgnoreDataMember]
		[Newtonsoft.Json.JsonIgnore]
		[System.ComponentModel.DataAnnotations.Schema.InverseProperty("Representative")]
		public virtual System.Collections.Generic.ICollection<Person> Represented { get; private set; }
	
		public IQueryable<Person> QueryRepresented(System.Data.Entity.DbContext db) { return db.QueryCollection(this, e => e.Represented); }
	
		public virtual Person Representative { get; set; }
	
		/// <summary>
		/// The setter is private, so SetUser is how this link changes from outside the class.
		/// </summary>
		public virtual User User { get; private set; }
	}

}
