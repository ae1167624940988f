/*
 * Maps a loan row that links a required project and lending institution, with rate, start date,
 * month count and amount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("Loans")]
    public class Loan : INamedEntity<int>, IEntity<int>
    {
        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Empty strings pass validation and are kept as empty rather than turned into null.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Description { get; set; }

        public double InterestRate { get; set; }

        public DateTimeOffset DateStarted { get; set; }

        public short Duration_Month { get; set; }

        public decimal Amount { get; set; }

        public virtual Collection DocumentationCollection { get; set; }

        /// <summary>
        /// Project and Lender must both be set for validation to pass, while
        /// DocumentationCollection may be null.
        /// </summary>
        [Required]
        public virtual Project Project { get; set; }

        [Required]
        public virtual Institution Lender { get; set; }
    }
}
