using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Lanritra.Data;
using Xunit;

namespace Tests.Data
{
    public class ModelBuildTests
    {
        // The EF model of each context builds offline and holds an entity type for every DbSet.
        [Fact]
        public void BothContextsBuildAModelHoldingEverySet()
        {
            using (var db = new ModelContext())
                AssertModelHoldsEverySet(db);
            using (var db = new EntityContext())
                AssertModelHoldsEverySet(db);
        }

        // SaveChanges loads a failing reference and saves again; a failing scalar property is
        // reported at once, with the entity and property named.
        [Fact]
        public void SaveChangesReportsValidationErrors()
        {
            using (var db = new ModelContext())
            {
                var role = new MembershipRole { RoleId = 1, RoleName = "admin" };
                db.MembershipRoles.Attach(role);
                role.RoleName = null;
                Assert.Contains("\"MembershipRole.RoleName\"", Assert.Throws<Exception>(() => db.SaveChanges()).Message);
            }
        }

        static void AssertModelHoldsEverySet(DbContext db)
        {
            var sw = new StringWriter();
            using (var xw = XmlWriter.Create(sw))
                EdmxWriter.WriteEdmx(db, xw);
            var rgTypes = XDocument.Parse(sw.ToString()).Descendants()
                .Where(x => x.Name.LocalName == "EntityType" && x.Name.NamespaceName.Contains("/edm"))
                .Select(x => (string)x.Attribute("Name")).ToList();

            var rgSets = db.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0].Name).ToList();
            Assert.NotEmpty(rgSets);
            Assert.Empty(rgSets.Except(rgTypes));
        }
    }
}
