using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using CodeFirstStoreFunctions;
using Xunit;

namespace Tests.Data
{
    public class FunctionsConventionTests
    {
        public class Hit
        {
            public int KEY { get; set; }
            public int RANK { get; set; }
        }

        public class Thing
        {
            public int Id { get; set; }
        }

        public class SearchContext : DbContext
        {
            public DbSet<Thing> Things { get; set; }

            [DbFunction("Search", "spSearch")]
            public IQueryable<Hit> spSearch(string query)
            {
                return null;
            }
        }

        [Fact]
        public void DbFunctionReturningComplexTypeBecomesComposableStoreFunction()
        {
            var builder = new DbModelBuilder();
            builder.Entity<Thing>();
            builder.ComplexType<Hit>();
            builder.Conventions.Add(new FunctionsConvention<SearchContext>("dbo"));
            DbModel model = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2012"));

            using (var ctx = model.Compile().CreateObjectContext<ObjectContext>(new SqlConnection("Data Source=127.0.0.1")))
            {
                var query = ctx.CreateQuery<Hit>("[CodeFirstContainer].[spSearch](@query)", new ObjectParameter("query", "x*"));
                Assert.Contains("[dbo].[spSearch](@query)", query.ToTraceString());
            }
        }
    }
}
