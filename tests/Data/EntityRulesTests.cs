using System;
using System.Collections.Generic;
using System.Linq;
using Lanritra.Data;
using Xunit;

namespace Tests.Data
{
    public class EntityRulesTests
    {
        // A duration sets the format (40 minutes is feature length); a conflict is mended by
        // the duration when the project is completed and by dropping the duration otherwise.
        [Fact]
        public void DurationSetsFormatAndConflictsAreMendedByStatus()
        {
            var p = new Project { Duration_Min = 39 };
            Assert.Equal(ProjectFormat.Short, p.Format);
            p.Duration_Min = 40;
            Assert.Equal(ProjectFormat.FeatureLengthFilm, p.Format);

            var completed = new Project { Duration_Min = 90, Status = ProjectStatus.Completed };
            completed.Format = ProjectFormat.Short;
            completed.FixFormatDurationConflict();
            Assert.Equal(ProjectFormat.FeatureLengthFilm, completed.Format);
            Assert.Equal((short)90, completed.Duration_Min);

            var planned = new Project { Duration_Min = 90, Status = ProjectStatus.PreProduction };
            planned.Format = ProjectFormat.Short;
            planned.FixFormatDurationConflict();
            Assert.Equal(ProjectFormat.Short, planned.Format);
            Assert.Null(planned.Duration_Min);
        }

        // A project's crew person is the active hire on the role of that crew position.
        [Fact]
        public void GetCrewPersonTakesTheActiveHire()
        {
            var project = new Project();
            var role = new Role { Project = project, Crew = new CrewPosition { Name = "Gaffer" } };
            var active = new Person();
            role.Hires.Add(new RoleHire { Role = role, Person = new Person(), Status = RoleHireStatus.Deleted });
            role.Hires.Add(new RoleHire { Role = role, Person = active, Status = RoleHireStatus.Active });
            project.Roles.Add(role);

            Assert.Same(active, project.GetCrewPerson("gaffer"));
            Assert.Null(project.GetCrewPerson("Grip"));
        }

        // SetName splits off the last word, or everything from a surname prefix on; GetName joins trimmed parts.
        [Fact]
        public void SetNameSplitsAtSurnamePrefixOrLastWord()
        {
            var p = new Person();
            p.SetName("  Ludwig van Beethoven ");
            Assert.Equal("Ludwig van Beethoven", p.Name);
            Assert.Equal(("Ludwig", "van Beethoven"), (p.FirstName, p.LastName));
            p.SetName("Mary Jane Smith");
            Assert.Equal(("Mary Jane", "Smith"), (p.FirstName, p.LastName));
            p.SetName("Cher");
            Assert.Equal(("Cher", ""), (p.FirstName, p.LastName));

            Assert.Equal("Ann", Person.GetName("  Ann ", null));
            Assert.Equal("Ann Lee", Person.GetName("Ann", " Lee"));
            Assert.Throws<NullReferenceException>(() => p.SetName(null));
        }

        // The creator administers an entity until an active admin row exists; a site admin
        // administers all, a null user none.
        [Fact]
        public void IsAdministeredByExprCompiledOverAList()
        {
            User creator = Make.User(1), other = Make.User(2);
            var owned = Make.Entity<Project>(10, creator);
            var handedOver = Make.Entity<Project>(11, creator);
            handedOver.EntityAdmins.Add(new EntityAdmin { Entity = handedOver, User = other, Status = EntityAdminStatus.Active });
            var invited = Make.Entity<Project>(12, creator);
            invited.EntityAdmins.Add(new EntityAdmin { Entity = invited, User = other, Status = EntityAdminStatus.Invite });
            var rg = new List<Entity> { owned, handedOver, invited };

            int[] Administered(User u) => rg.Where(Entity.IsAdministeredByExpr<Entity>(u).Compile()).Select(e => e.Id).ToArray();

            Assert.Equal(new[] { 10, 12 }, Administered(creator));
            Assert.Equal(new[] { 11 }, Administered(other));
            Assert.Empty(Administered(null));
            var admin = Make.User(3);
            admin.MembershipRoles.Add(new MembershipRole { RoleName = User.AdminRole });
            Assert.Equal(new[] { 10, 11, 12 }, Administered(admin));
        }

        // MergeSourceKeys takes in the other entity's keys; Flags is written back into its column; ShowCta hides only on "true".
        [Fact]
        public void SourceKeysAndFlagsMapsWriteBackToTheirColumns()
        {
            var p = new Project { SourceKey = "imdb=tt1" };
            var from = new Project { SourceKey = "imdb=tt2&tmdb=7" };
            Entity.MergeSourceKeys(p, from);
            Assert.Equal("tt2", p.SourceKeys["imdb"]);
            Assert.Equal("7", p.SourceKeys["tmdb"]);

            p.Flags["cta"] = "True";
            Assert.Equal("cta=True", p.Flag);
            Assert.False(p.ShowCta("cta"));
            p.Flags["cta"] = "yes";
            Assert.True(p.ShowCta("cta"));
            Assert.True(p.ShowCta("missing"));
        }
    }
}
