/*
 * Maps a user's copy of a message, keyed by (UserId, MessageId), with a nullable read time and a
 * direction flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    /// <summary>Entity model for InboxMessages table: one row per recipient of a message.</summary>
    [Table("InboxMessages")]
    public class InboxMessage
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int UserId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
        public int MessageId { get; set; }

        public DateTimeOffset? DateRead { get; set; }

        /// <summary>
        /// Not part of the key, so a user holds a given message either as incoming or not, never
        /// both.
        /// </summary>
        public bool IsIncoming { get; set; }

        [ForeignKey("UserId"), Required]
        public virtual User User { get; set; }

        [ForeignKey("MessageId"), Required]
        public virtual Message Message { get; set; }
    }
}
