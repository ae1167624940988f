/*
 * Maps the Threads table: a message thread whose subject is named by a SubjectType and a
 * SubjectId. It owns the Messages that the constructor starts empty before OnCreated, and
 * QueryMessages forwards to DbContext.QueryCollection.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("Threads")]
    public partial class Thread : Lanritra.Data.IEntity<int>
    {
    	
    	public Thread()
    	{
			this.Messages = new HashSet<Lanritra.Data.Message>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        public SubjectType SubjectType { get; set; }

        /// <summary>
        /// A plain int with no navigation property or ForeignKey, so no database constraint ties it
        /// to a row of the kind SubjectType names.
        /// </summary>
        public int SubjectId { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Thread")]
        public virtual ICollection<Lanritra.Data.Message> Messages { get; private set; }

        public IQueryable<Message> QueryMessages(DbContext db)
        {
            return db.QueryCollection<Thread, Message>(this,
                 e => e.Messages);
        }
    }
}
