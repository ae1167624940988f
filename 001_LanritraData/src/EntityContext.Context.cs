/*
 * Context constructor requires a connection string named EntityContext in the configuration file.
 */
using System.Data.Entity;

namespace Lanritra.Data
{
    public partial class EntityContext : DbContext
    {
        public EntityContext() : base("name=EntityContext") {
        }
    }
}
