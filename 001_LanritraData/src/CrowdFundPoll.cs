/*
 * Links one Poll to one PledgeDrive in the CrowdFundPolls table, optionally narrowed to a
 * PledgeLevel, with the scalar key columns kept beside the navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq.Expressions;

namespace Lanritra.Data
{
    [Table("CrowdFundPolls")]
    public class CrowdFundPoll : IEntity<int>
    {
        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// These keys can be set only inside this assembly. PledgeLevelId is nullable, so the level
        /// link may be absent, unlike Poll and PledgeDrive, which are [Required].
        /// </summary>
        public int PollId { get; internal set; }
        public int PledgeDriveId { get; internal set; }
        public int? PledgeLevelId { get; internal set; }

        #region m-1 Poll

        [ForeignKey("PollId")]
        [Required]
        public virtual Poll Poll { get; set; }

        #endregion

        #region m-1 PledgeDrive

        [ForeignKey("PledgeDriveId")]
        [Required]
        public virtual PledgeDrive PledgeDrive { get; set; }

        #endregion

        #region m-1 PledgeLevel

        public virtual PledgeLevel PledgeLevel { get; set; }

        #endregion
    }
}
