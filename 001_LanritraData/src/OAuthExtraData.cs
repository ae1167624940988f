/*
 * Entity row holding one provider-specific key/value pair for a user, optionally tied to an
 * Entity. The database fills in the creation time and nValue, and the modification time is stamped
 * through SetDateModified.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
    [Table("OAuthExtraDatas")]
    public class OAuthExtraData : IHaveDateModified, IEntity<int>
    {
        public void SetDateModified(DateTimeOffset date)
        {
            this.DateModified = date;
        }

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Required with AllowEmptyStrings plus ConvertEmptyStringToNull = false lets an empty
        /// string pass validation and be stored as "", while null still fails; Key, Value and
        /// ProviderUserId use the same pair.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Provider { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Key { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Value { get; set; }

        /// <summary>
        /// Computed: the database supplies this value and Entity Framework reads it back after
        /// saving instead of writing it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        /// <summary>
        /// The protected setter leaves SetDateModified as the way other classes change this value.
        /// </summary>
        public DateTimeOffset DateModified { get; protected set; }

        [Required]
        public virtual User User { get; set; }

        public virtual Entity Entity { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string ProviderUserId { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public long? nValue { get; internal set; }
    }
}
