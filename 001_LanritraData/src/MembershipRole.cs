/*
 * Maps a role row whose database-generated key and name, capped at 256 characters, link to the
 * users who hold that role.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("webpages_Roles")]
    public class MembershipRole
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int RoleId { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        [StringLength(256)]
        public string RoleName { get; set; }

        public virtual ICollection<User> Users { get; private set; }

        public MembershipRole()
        {
            // Starts with an empty set so Users is never null before loading or adding.
            Users = new HashSet<User>();
        }
    }
}
