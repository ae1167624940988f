/*
 * Checks the Entity Framework migrations of Lanritra.Data without a database: the list and order
 * of local migrations, that the model matches the last migration's target, how EntityFinders looks
 * items up in a list through its finders, and the CSV split pattern of the migrations
 * Configuration. Item is a bare class for the finder fact, so matching is tested apart from any
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lanritra.Data.Migrations;
using Xunit;

namespace Tests.Data
{
    public class MigrationsTests
    {
        /// <summary>
        /// City is an object so that the finder fact can tell a match by reference from a match by
        /// value.
        /// </summary>
        class Item
        {
            public string Name;
            public object City;
            public string Key;
            public int? Year;
        }

        [Fact]
        public void MigratorListsModelContextMigrationsInOrderOffline()
        {
            // GetLocalMigrations reads the migrations compiled with the Configuration, so no
            // connection is opened.
            List<string> rgIds = new DbMigrator(new Configuration()).GetLocalMigrations().ToList();

            // initial.EntityContextTables.cs has no metadata (an EntityContext step): the list starts at initial2.
            Assert.Equal(181, rgIds.Count);
            // The ids begin with a timestamp, so ordinal order is the order in which the migrator
            // applies them.
            Assert.Equal(rgIds.OrderBy(s => s, StringComparer.Ordinal), rgIds);
            Assert.Equal("201302212037458_initial2", rgIds[0]);
            Assert.Contains("201306190119187_CountryCodes", rgIds);
        }

        // A database holding every migration: the current model is compared with the last migration's
        // Target, and nothing is found to change (no automatic migration, an empty script).
        [Fact]
        public void ModelIsUpToDateWithTheLastMigrationsTarget()
        {
            var migrator = new MigratorScriptingDecorator(new DbMigrator(new Configuration()));

            // ScriptUpdate from the named migration with a null target scripts up to the latest
            // one; an empty string means nothing lies after it and the model needs no change.
            Assert.Equal("", migrator.ScriptUpdate("201703302356424_GatewayDateLastRequest", null));
        }

        [Fact]
        public void FindersMatchOnKeyAndSameUniqueReferenceOrValueAndFirstFinderWins()
        {
            object city = new object();
            var anna = new Item {Name = "Anna", City = city, Year = 2001};
            var bo1 = new Item {Name = "Bo", City = city};
            var bo2 = new Item {Name = "Bo", City = city};
            var keyed = new Item {Name = "Cy", City = new object(), Key = "k1"};
            // Finders are tried in the order given: first by Key alone, then by Name together with
            // City.
            var finders = new EntityFinders<Item>(new List<Item> {anna, bo1, bo2, keyed},
                EntityFinder.Create<Item, string>(i => i.Key),
                EntityFinder.Create<Item, string, object>(i => i.Name, i => i.City));
            Item found;

            // Matched by name and by the very same City object.
            Assert.True(finders.TryGetValue(new Item {Name = "Anna", City = city}, out found));
            Assert.Same(anna, found);
            // An equal name with a different City object finds nothing, since the object part is
            // compared by reference.
            Assert.False(finders.TryGetValue(new Item {Name = "Anna", City = new object()}, out found));
            // two candidates: found, but no value to merge into
            Assert.True(finders.TryGetValue(new Item {Name = "Bo", City = city}, out found));
            Assert.Null(found);
            // the key finder answers first, whatever the name says
            Assert.True(finders.TryGetValue(new Item {Name = "Anna", City = city, Key = keyed.Key}, out found));
            Assert.Same(keyed, found);

            // a value-type unique part matches by value
            var byYear = new EntityFinders<Item>(new List<Item> {anna}, EntityFinder.Create<Item, string, int?>(i => i.Name, i => i.Year));
            // Year, an int?, matches a new Item holding the same value 2001.
            Assert.True(byYear.TryGetValue(new Item {Name = "Anna", Year = 2001}, out found));
            Assert.Same(anna, found);
        }

        [Fact]
        public void SeedCsvSplitKeepsQuotedCommas()
        {
            // The pattern sits in a private instance field of Configuration, so it is read by
            // reflection from a new instance.
            var reSplitCSV = (Regex) typeof(Configuration).GetField("_reSplitCSV", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new Configuration());

            MatchCollection ms = reSplitCSV.Matches("\"Camera, Lighting\",Gaffer");
            // Group 1 of each match is one field; the quoted field keeps its quotes and its inner
            // comma.
            Assert.Equal(new[] {"\"Camera, Lighting\"", "Gaffer"}, ms.Cast<Match>().Select(m => m.Groups[1].Value));
        }
    }
}
