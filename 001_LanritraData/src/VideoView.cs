/*
 * Records one viewing of an asset by a user from a collection, with duration, client IP and an
 * optional accessor entity.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Utils;

namespace Lanritra.Data
{
    [DebuggerDisplay("VideoView: {Name}")]
    [Table("VideoViews")]
    public class VideoView: IHaveDateModified, IEntity<int>
    {
        public void SetDateModified(DateTimeOffset date)
        {
            this.DateModified = date;
        }

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Not marked database-computed, unlike DateCreated on the other entities here, so the
        /// caller sets it; left alone it keeps the DateTimeOffset default.
        /// </summary>
        public DateTimeOffset DateCreated { get; set; }

        public DateTimeOffset DateModified { get; set; }

        public int Duration { get; set; }

        /// <summary>
        /// An empty string is accepted and stored as "", but null fails validation.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string ClientIP { get; set; }

        [Required]
        public virtual Asset Asset { get; set; }

        [Required]
        public virtual User User { get; set; }

        public virtual Entity Accessor { get; set; }

        [Required]
        public virtual Collection Collection { get; set; }
    }
}
