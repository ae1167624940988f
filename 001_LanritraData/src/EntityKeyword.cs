/*
 * Maps an entity-keyword link keyed by (EntityId, KeywordId, Type), so one keyword can tag an
 * entity once per type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    /// <summary>Entity model for EntityKeywords table.</summary>
    [Table("EntityKeywords")]
    public class EntityKeyword
    {
        /// <summary>
        /// Column orders 0, 1 and 2 fix the key order, so Find takes EntityId, KeywordId and Type
        /// in that order.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int EntityId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
        public int KeywordId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 2)]
        public EntityKeywordType Type { get; set; }

        [ForeignKey("EntityId"), Required]
        public virtual Entity Entity { get; set; }

        [ForeignKey("KeywordId"), Required]
        public virtual Keyword Keyword { get; set; }
    }
}
