/*
 * Records an application from an Applicant entity to a Recipient entity, made by a creator user,
 * with a type, submission and deletion dates and optional permissions. It implements most ISubject
 * members explicitly. Only admins of the Applicant own the application or act on it, while admins
 * of either entity may view its details, and both sides' admins are listed as recipients.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Lanritra.Data.Models;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Utils;

namespace Lanritra.Data
{
	[Table("Applications")]
	public class Application : IEntity<int>, IHaveDateModified, IVirtualCollectionContainer, IPrimaryAdmin, ISubject, IHaveDateDeleted
	{
		[Key]
		public int Id { get; internal set; }

		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public DateTimeOffset DateCreated { get; internal set; }


		public ApplicationType Type { get; set; }

		public DateTimeOffset? DateSubmitted { get; set; }

		public DateTimeOffset? DateDeleted { get; set; }

		public DateTimeOffset DateModified { get; protected set; }
		/// <summary>
		/// DateModified has a protected setter, so outside code can change it only through this
		/// method.
		/// </summary>
		public void SetDateModified(DateTimeOffset date)
		{
			DateModified = date;
		}


		[Required]
		public virtual Entity Applicant { get; set; }

		[Required]
		public virtual Entity Recipient { get; set; }

		[Required]
		public virtual User Creator { get; set; }

		public virtual AccessControlList Permissions { get; set; }





		#region VirtualCollectionContainer

		protected static readonly VirtualCollection[] __rgVirtualConnections = new VirtualCollection[]
		{
		};

		/// <summary>
		/// Yields no collections. The method is virtual, so a subclass can supply its own.
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<VirtualCollection> GetVirtualCollections()
		{
			yield break;
		}

		#endregion



		#region IPrimaryAdmin

		public User GetPrimaryAdmin() { return Creator; }

		#endregion



		#region ISubject

		SubjectType ISubject.SubjectType { get { return SubjectType.Application; } }

		bool ISubject.IsOwner(User user)
		{
			// Applicant admins can review application
			return user.IsAdminOf(Applicant);
		}

		/// <summary>
		/// Built from the applicant's display name, a space, the type's Description() text and '
		/// application'. For display name 'North Studio' and description 'Grant' this gives 'North
		/// Studio Grant application'.
		/// </summary>
		string ISubject.SubjectTitle { get { return Applicant.DisplayName + " " + Type.Description() + " application"; } }

		/// <summary>
		/// Concat keeps duplicates, so a user who administers both entities appears twice.
		/// </summary>
		public IEnumerable<User> Recipients { get { return Applicant.EffectiveAdmins.Concat(Recipient.EffectiveAdmins); } }

		bool ISubject.CanPerformActions(User user)
		{
			// Applicant admins can manage application
			return user.IsAdminOf(Applicant);
		}

		public bool CanViewDetail(User user)
		{
			// Applicant and Recipient admins can see application details
			return user.IsAdminOf(Applicant) || user.IsAdminOf(Recipient);
		}

		#endregion
	}
}
