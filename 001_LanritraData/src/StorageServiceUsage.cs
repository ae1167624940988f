using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    /// <summary>Entity model for StorageServiceUsages table: one row per service per date.</summary>
    [Table("StorageServiceUsages")]
    public class StorageServiceUsage
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
        public int StorageServiceId { get; set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
        public DateTime Date { get; set; }

        /// <summary>Storage used, in bytes (the migration names its column Hits).</summary>
        [Column("Hits")]
        public long Size { get; set; }

        [ForeignKey("StorageServiceId"), Required]
        public virtual StorageService StorageService { get; set; }
    }
}
