/*
 * Maps one row that pairs an institution with one InstitutionType, so an institution can hold
 * several types.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    partial class Institution
    {
        [Table("InstitutionKinds")]
        public class InstitutionKind
        {
            /// <summary>
            /// The column orders make the composite key (InstitutionId, InstitutionType).
            /// </summary>
            [Required]
            [Key, Column(Order = 0)]
	        public int InstitutionId { get; set; }

            [Required]
            [Key, Column(Order = 1)]
	        public InstitutionType InstitutionType { get; set; }

            public virtual Institution Institution { get; set; }
        }
    }
}
