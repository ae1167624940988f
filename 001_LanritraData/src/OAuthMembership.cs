using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    //
    // Summary:
    //     The OAuthMembership class links a user to an account of an external login provider.
    [Table("webpages_OAuthMembership")]
    public class OAuthMembership
    {
        [Key, Column(Order = 0)]
        [StringLength(30)]
        public string Provider { get; set; }

        [Key, Column(Order = 1)]
        [StringLength(100)]
        public string ProviderUserId { get; set; }

        public int UserId { get; set; }

        [ForeignKey("UserId"), Required]
        public virtual User User { get; set; }
    }
}
