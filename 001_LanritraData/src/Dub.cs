/*
 * Entity Framework entity in the Dubs table that records one language dub of a project; Language
 * and Project are both required, and the database computes DateCreated when the row is inserted.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq.Expressions;

using Utils;

namespace Lanritra.Data
{
    [Table("Dubs")]
    public class Dub : IEntity<int>
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; internal set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        [System.ComponentModel.DataAnnotations.Required]
        public virtual Language Language { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public virtual Project Project { get; set; }
    }
}
