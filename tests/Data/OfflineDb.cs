using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Entity.SqlServer;
using System.Linq;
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
    /// <summary>
    /// Runs code that executes queries on a context without a server: its connection seems open
    /// (so EF leaves it alone), and each reader command is kept and answered with no rows. The
    /// context must be new: one that has already seen its connection closed will not take it.
    /// </summary>
    class OfflineSql : DbCommandInterceptor, IDbConnectionInterceptor
    {
        readonly DbContext _db;
        readonly List<string> _rgSql = new List<string>();

        OfflineSql(DbContext db) { _db = db; }

        public static List<string> Capture(DbContext db, Action action)
        {
            var capture = new OfflineSql(db);
            DbInterception.Add(capture);
            try { action(); }
            finally { DbInterception.Remove(capture); }
            return capture._rgSql;
        }

        bool Mine(DbInterceptionContext c) => c.DbContexts.Contains(_db);

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> c)
        {
            if (!Mine(c)) return;
            _rgSql.Add(command.CommandText);
            c.Result = new DataTable().CreateDataReader();
        }

        public void StateGetting(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> c)
        {
            if (connection == _db.Database.Connection) c.Result = ConnectionState.Open;
        }

        public void BeganTransaction(DbConnection connection, BeginTransactionInterceptionContext c) { }
        public void BeginningTransaction(DbConnection connection, BeginTransactionInterceptionContext c) { }
        public void Closed(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void Closing(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void ConnectionStringGetting(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void ConnectionStringGot(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void ConnectionStringSet(DbConnection connection, DbConnectionPropertyInterceptionContext<string> c) { }
        public void ConnectionStringSetting(DbConnection connection, DbConnectionPropertyInterceptionContext<string> c) { }
        public void ConnectionTimeoutGetting(DbConnection connection, DbConnectionInterceptionContext<int> c) { }
        public void ConnectionTimeoutGot(DbConnection connection, DbConnectionInterceptionContext<int> c) { }
        public void DatabaseGetting(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void DatabaseGot(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void DataSourceGetting(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void DataSourceGot(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void Disposed(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void Disposing(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void EnlistedTransaction(DbConnection connection, EnlistTransactionInterceptionContext c) { }
        public void EnlistingTransaction(DbConnection connection, EnlistTransactionInterceptionContext c) { }
        public void Opened(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void Opening(DbConnection connection, DbConnectionInterceptionContext c) { }
        public void ServerVersionGetting(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void ServerVersionGot(DbConnection connection, DbConnectionInterceptionContext<string> c) { }
        public void StateGot(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> c) { }
    }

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
