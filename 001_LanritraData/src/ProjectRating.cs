/*
 * Maps a project-rating link keyed by (ProjectId, RatingId), so a rating is attached to a project
 * at most once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    /// <summary>Entity model for ProjectRatings table.</summary>
    [Table("ProjectRatings")]
    public class ProjectRating
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int ProjectId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
        public int RatingId { get; set; }

        /// <summary>
        /// Plain text; this model neither enforces nor parses any format.
        /// </summary>
        public string RatedAt { get; set; }

        [ForeignKey("ProjectId"), Required]
        public virtual Project Project { get; set; }

        [ForeignKey("RatingId"), Required]
        public virtual Rating Rating { get; set; }
    }
}
