/*
 * Models one grant on an access control list. The grant holds an access level and optional expiry
 * for either a linked entity or an invitee e-mail, plus a share status and an invite expiry. As an
 * ISubject it produces a readable title, the users to notify and admin checks. All of these read
 * the parent list's owner entity, and some also read the list's first collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;

namespace Lanritra.Data
{
    [Table("AccessControlListEntries")]
    public class AccessControlListEntry : IEntity<int>, ISubject
    {
        #region Instance Properties
        [Key]
        public int Id
        {
            get;
            internal set;
        }
        public AccessType Access
        {
            get;
            set;
        }
        public DateTimeOffset? DateAccessExpires
        {
            get;
            set;
        }
        public ShareAccessStatus Status
        {
            get;
            set;
        }
        public string InviteeEmail
        {
            get;
            set;
        }
        public DateTimeOffset? DateInviteExpires
        {
            get;
            set;
        }
        #endregion
        #region Associations
        public virtual Entity Entity
        {
            get;
            set;
        }
        [Required]
        public virtual AccessControlList AccessControlList
        {
            get;
            set;
        }
        #endregion
        #region Properties
        public VirtualCollection VirtualCollection
        {
            get
            {
                // Looks up the list's first collection, by its Id as a string, within the owner
                // entity; returns null when there is no owner or no collection, so callers must
                // handle null.
                var entity = AccessControlList.OwnerEntity;
                if (entity == null)
                    return null;
                var coll = AccessControlList.Collections.FirstOrDefault();
                if (coll == null)
                    return null;
                return entity.GetVirtualCollection(coll.Id.ToString());
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// A user counts when their e-mail matches InviteeEmail ignoring case, when they administer
        /// the granted Entity, or when they are a global admin; the checks run in that order and
        /// stop at the first true. A null user is never an invitee.
        /// </summary>
        public bool IsInvitee(User user)
        {
            if (user == null)
                return false;
            return user.Email.Equals(InviteeEmail, StringComparison.InvariantCultureIgnoreCase)
                || user.IsAdminOf(Entity)
                || user.IsAdmin;
        }
        #endregion
        #region Interfaces
        SubjectType ISubject.SubjectType
        {
            get { return SubjectType.AccessControlListEntry; }
        }
        /// <summary>
        /// Ownership, actions and detail viewing all use the same test: the user must administer
        /// the list's owner entity.
        /// </summary>
        bool ISubject.IsOwner(User user)
        {
            return user.IsAdminOf(AccessControlList.OwnerEntity);
        }
        string ISubject.SubjectTitle
        {
            get
            {
                var acl = AccessControlList;
                var owner = acl.OwnerEntity;
                var coll = acl.Collections.FirstOrDefault();
                string subjTitle;
                // With no collection the subject is just the owner's name, or empty with no owner;
                // otherwise collection "Drafts" under owner "Studio" gives "Drafts of Studio".
                if (coll == null)
                    subjTitle = owner == null ? "" : owner.Name;
                else
                {
                    subjTitle = coll.Name;
                    if (owner != null)
                        subjTitle += " of " + owner.Name;
                }
                // With no linked entity the invitee e-mail is shown instead, so the title reads
                // like "<name> accessing Drafts of Studio".
                var recipientDisplayName = Entity == null ? InviteeEmail : Entity.DisplayName;
                return string.Format("{0} accessing {1}", recipientDisplayName, subjTitle);
            }
        }
        public IEnumerable<User> Recipients
        {
            get
            {
                // Yields the granted entity's admins first, then the list owner's admins; nothing
                // removes repeats, so a user in both groups comes out once per group.
                if (Entity != null)
                    foreach (var admin in Entity.EffectiveAdmins)
                        yield return admin;
                if (AccessControlList.OwnerEntity != null)
                    foreach (var admin in AccessControlList.OwnerEntity.EffectiveAdmins)
                        yield return admin;
            }
        }
        bool ISubject.CanPerformActions(User user)
        {
            return user.IsAdminOf(AccessControlList.OwnerEntity);
        }
        #endregion

        /// <summary>
        /// Same check as the ISubject members, exposed publicly.
        /// </summary>
        public bool CanViewDetail(User user)
        {
            return user.IsAdminOf(AccessControlList.OwnerEntity);
        }
    }
}
