/*
 * Links an Entity to one administrator, who is either a registered User or an invitee known only
 * by email. Ownership, action rights and detail viewing all come down to whether the asking user
 * administers the linked Entity. Notifications go to the entity's effective admins plus the linked
 * user.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Utils;

namespace Lanritra.Data
{
	[Table("EntityAdmins")]
	public class EntityAdmin : IEntity<int>, ISubject
	{
		[Key]
		public int Id { get; internal set; }

		public EntityAdminStatus Status { get; set; }
		public string InviteeEmail { get; set; }
		
		[Required] public virtual Entity Entity { get; set; }
		public virtual User User { get; set; }

		// ISubject
		SubjectType ISubject.SubjectType { get { return SubjectType.EntityAdmin; } }
		bool ISubject.IsOwner(User user) { return user.IsAdminOf(Entity); }
		string ISubject.SubjectTitle { get {
			// Before an invite is accepted there is no User, so the title falls back to
			// InviteeEmail.
			var name = User == null ? InviteeEmail : User.DisplayName;
			return $"{name}, admin of {Entity.Name}";
		} }
		public IEnumerable<User> Recipients { get {
			IEnumerable<User> recipients = Entity.EffectiveAdmins;
			// Concat keeps repeats, so a linked user who is also an effective admin is listed
			// twice.
			if (User != null) recipients = recipients.Concat(new[] { User });
			return recipients;
		} }
		bool ISubject.CanPerformActions(User user) {
			return user.IsAdminOf(Entity);
		}

		public bool CanViewDetail(User user) {
			return user.IsAdminOf(Entity);
		}
	}
}
