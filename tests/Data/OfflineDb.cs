using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using Lanritra.Data;

namespace Tests.Data
{
    /// <summary>
    /// EF set up (by tests/App.config) to build models and write SQL without a server: the manifest
    /// token is answered ("2012", SQL Server 2012) and no initializer runs, so no connection opens.
    /// </summary>
    public class OfflineDbConfiguration : DbConfiguration
    {
        public OfflineDbConfiguration()
        {
            SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
            SetManifestTokenResolver(new TokenResolver());
            SetDatabaseInitializer<ModelContext>(null);
            SetDatabaseInitializer<EntityContext>(null);
        }

        class TokenResolver : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection) => "2012";
        }
    }
}

namespace Tests.Data
{
    static class OfflineDbInit
    {
        /// <summary>
        /// EF reads the connection strings and its section from the test config when first used.
        /// Under Mono, System.Web (MachineKey in the Utils tests) swaps the configuration system
        /// for the web one, so EF is made to read them before any test runs.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            new ModelContext().Dispose();
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}
