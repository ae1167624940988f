/*
 * Entity linking a person to a role on a project, with hire and verification dates, a status and
 * an invitee email. Rights and notifications are split between two sides, the person's admins and
 * the admins of the role's project. IsVisibleBy states the visibility rule as an expression tree
 * so it can be used as a LINQ query filter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics;
using Utils;
using static Utils.ExpressionUtils;

namespace Lanritra.Data
{
    [DebuggerDisplay("RoleHire: ({Person.Name}, {Role.Project.Name}, {Role.ShortName})")]
    [Table("RoleHires")]
    public class RoleHire : ISubject, IEntity<int>
    {
        public override string ToString()
        {
            // ToNullSafeString with ?? "(null)" keeps ToString working when Person or Role is
            // missing.
            return (this.Person.ToNullSafeString() ?? "(null)") + " : " + (this.Role.ToNullSafeString() ?? "(null)");
        }

        public static Expression<Func<RoleHire, bool>> IsVisibleBy(User user)
        {
            // Visible when the status is not Deleted and either the hire is Active or the user
            // administers the role's project or the person; a hire that is neither Active nor
            // Deleted shows only to admins of one of those two sides.
            return Expr((RoleHire rh) => rh.Status != RoleHireStatus.Deleted).And(

                Expr((RoleHire rh) => rh.Status == RoleHireStatus.Active).Or(
                    Project.IsAdministeredByExpr(user).Of((RoleHire rh) => rh.Role.Project)).Or(
                    Person.IsAdministeredByExpr(user).Of((RoleHire rh) => rh.Person)));
        }

        SubjectType ISubject.SubjectType
        {
            get
            {
                return SubjectType.RoleHire;
            }
        }

        bool ISubject.IsOwner(User user)
        {
            return user.IsAdminOf(this.Role.Project);
        }

        string ISubject.SubjectTitle
        {
            get
            {
 
                var role = this.Role;
                var crew = role.Crew;
                var part = role as Part;
                // A crew name wins over a Part's character name; a role that is neither gets the
                // fixed "Role" suffix.
                if (crew != null) return this.Person.DisplayName + " - " + crew.Name;
                else if (part != null) return this.Person.DisplayName + " - " + part.CharacterName;
                else return this.Person.DisplayName + " - Role";
            }
        }

        public IEnumerable<User> Recipients
        {
            get
            {
                // Person admins first, then project admins, with no de-duplication.
                return this.Person.EffectiveAdmins.Concat(this.Role.Project.EffectiveAdmins);
            }
        }

        bool ISubject.CanPerformActions(User user)
        {
            return user.IsAdminOf(this.Role.Project);
        }

        public bool CanViewDetail(User user)
        {
            // Detail is open to both sides, while IsOwner and CanPerformActions admit only project
            // admins.
            return user.IsAdminOf(this.Person) || user.IsAdminOf(this.Role.Project);
        }

        [Key]
        public int Id { get; internal set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset? DateHired { get; set; }

        public DateTimeOffset? DateVerified { get; set; }

        public RoleHireStatus Status { get; set; }

        public string InviteeEmail { get; set; }

        [Required]
        public virtual Person Person { get; set; }

        [Required]
        public virtual Role Role { get; set; }

        [Required]
        public virtual User Creator { get; set; }
    }
}
