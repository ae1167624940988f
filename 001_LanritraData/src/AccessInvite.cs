/*
 * Records an invitation from a sending user to an e-mail address to join an access control list,
 * with a required invite expiry and an optional expiry for the access it grants.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Lanritra.Data
{
    [Table("AccessInvites")]
    public class AccessInvite : IEntity<int>
    {
        #region Instance Properties
        [Key]
        public int Id
        {
            get;
            internal set;
        }
        /// <summary>
        /// An empty string passes validation and is kept as empty rather than converted to null;
        /// only null fails the Required check.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string EmailAddress
        {
            get;
            set;
        }
        public DateTimeOffset DateInviteExpires
        {
            get;
            set;
        }
        public DateTimeOffset? DateAccessExpires
        {
            get;
            set;
        }
        #endregion
        #region Associations
        [Required]
        public virtual AccessControlList AccessControlList
        {
            get;
            set;
        }
        [Required]
        public virtual User Sender
        {
            get;
            set;
        }
        #endregion
    }
}
