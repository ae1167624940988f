/*
 * Maps a message that a user posts into a thread, with typed, versioned text and optional extra
 * data and attachments. Its inbox entries hang off the InboxMessages navigation, which
 * QueryInboxMessages exposes as a query through the given context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("Messages")]
    public class Message : IEntity<int>
    {
        public Message() => InboxMessages = new HashSet<InboxMessage>();

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// The database fills this value, and Entity Framework reads it back after an insert or
        /// update instead of sending it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public MessageType Type { get; set; }

        public byte Version { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Text { get; set; }

        public string ExtraData { get; set; }

        public bool SentByOwner { get; set; }

        [Required]
        public virtual Thread Thread { get; set; }

        [Required]
        public virtual User Sender { get; set; }

        public virtual Collection AttachmentCollection { get; set; }

        /// <summary>
        /// Left out of JSON and data-contract serialization, so serialized messages carry no inbox
        /// entries; InboxMessage.Message is the matching side.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Message")]
        public virtual ICollection<InboxMessage> InboxMessages { get; private set; }

        public IQueryable<InboxMessage> QueryInboxMessages(DbContext db) =>
            DbContextExtensions.QueryCollection(db, this, e => e.InboxMessages);
    }
}
