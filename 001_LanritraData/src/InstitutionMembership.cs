/*
 * Records one person's staff membership in an institution, with its type, name, optional dates, a
 * moderation timestamp and an invitation status, and exposes it to notifications and permissions
 * through ISubject. Institution admins own it and alone may act on it, while admins of either the
 * institution or the person may view it, and both groups receive notifications. Every ISubject
 * member reads the Institution or Person navigation, so both must be loaded or lazily loadable
 * when these members are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Utils;

namespace Lanritra.Data
{
    [Table("InstitutionMemberships")]
    public class InstitutionMembership : INamedEntity<int>, ISubject
    {
        [Key]
        public int                              Id { get; internal set; }
        public int                              InstitutionId { get; internal set; }
        public int                              PersonId { get; internal set; }
        public InstitutionMembershipType        Type { get; set; }

        /// <summary>
        /// Empty strings pass validation and stay empty instead of becoming null; only null is
        /// rejected.
        /// </summary>
        [Required( AllowEmptyStrings = true )]
        [System.ComponentModel.DataAnnotations.DisplayFormat( ConvertEmptyStringToNull = false)]
        public String                           Name { get; set; }

        public DateTime?                        StartDate { get; set; }
        public DateTime?                        EndDate { get; set; }
        public String                           Description { get; set; }

        /// <summary>
        /// The database fills this in; the internal setter keeps application code outside the
        /// assembly from assigning it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset                   DateCreated { get; internal set; }

        #region Moderation
        public DateTimeOffset?                  DateVerified { get; set; }
        #endregion
        #region Invitation
        public RoleHireStatus                   Status { get; set; }
        public String                           InviteeEmail { get; set; }
        #endregion

        #region Relationships
        [ForeignKey( "InstitutionId" )]
        [Required]
        public virtual Institution              Institution { get; set; }

        [ForeignKey( "PersonId" )]
        [Required]
        public virtual Person                   Person { get; set; }

        [Required]
        public virtual User                     Creator { get; set; }
        #endregion

        #region ISubject

        public SubjectType SubjectType
        {
            get     { return SubjectType.InstitutionMembership; }
        }
        public String SubjectTitle
        {
            get     { return Person.DisplayName + " - Staff"; }
        }
        public IEnumerable<User> Recipients
        {
            // Concat keeps duplicates, so a user who administers both the institution and the
            // person appears twice.
            get     { return Institution.EffectiveAdmins.Concat( Person.EffectiveAdmins ); }
        }

        public bool IsOwner(User user)
        {
            return user.IsAdminOf( Institution );
        }
        bool ISubject.CanPerformActions(User user)
        {
            // Explicit implementation, so this check is reachable only through an ISubject
            // reference.
            return user.IsAdminOf( Institution );    // person cannot create a membership
        }
        public bool CanViewDetail(User user)
        {
            return user.IsAdminOf( Institution ) || user.IsAdminOf( Person );
        }
        #endregion
    }
}
