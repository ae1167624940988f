/*
 * Asset subtype mapped to the Entities_DCP table, adding no members.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Lanritra.Data
{
    [Table("Entities_DCP")]
    public class DCP : Asset
    {
    }
}
