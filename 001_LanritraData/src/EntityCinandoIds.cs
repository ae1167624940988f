/*
 * Maps one row linking a Cinando id to an entity; the pair (CinandoId, EntityId) is the key, so
 * each link is stored once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    /// <summary>Entity model for EntityCinandoIds table: the Cinando ids of an entity.</summary>
    [Table("EntityCinandoIds")]
    public class EntityCinandoIds
    {
        /// <summary>
        /// The caller supplies these values; the database never generates them.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int CinandoId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
        public int EntityId { get; set; }

        [ForeignKey("EntityId"), Required]
        public virtual Entity Entity { get; set; }
    }
}
