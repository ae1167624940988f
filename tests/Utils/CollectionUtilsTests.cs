/*
 * Tests the Utils collection extensions. Merge reconciles an existing list with incoming data by
 * key, CreateObservableMap gives a map over a query string that writes back, and TrySet reports
 * whether a dictionary value changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class CollectionUtilsTests
    {
        private class Item
        {
            public int Id;
            public string Name;
        }

        [Fact]
        public void MergeUpdatesMatchesAddsNewAndRemovesTheRest()
        {
            var one = new Item { Id = 1, Name = "one" };
            var two = new Item { Id = 2, Name = "two" };
            var rgExisting = new List<Item> { one, two };
            var rgRemoved = new List<Item>();

            // Existing items are keyed by Id and incoming tuples by Item1. Key 2 updates the
            // existing 'two' in place, key 3 is created and added to rgExisting, and 'one' is
            // handed to fnRemove because key 1 is not incoming. The returned map holds just keys 2
            // and 3.
            var map = rgExisting.Merge(new[] { Tuple.Create(2, "TWO"), Tuple.Create(3, "THREE") }, i => i.Id, t => t.Item1,
                t => new Item { Id = t.Item1 }, (t, i) => i.Name = t.Item2, fnRemove: rgRemoved.Add);

            Assert.Equal(new[] { 2, 3 }, map.Keys.OrderBy(k => k));
            Assert.Same(two, map[2]);
            Assert.Equal("TWO", two.Name);
            Assert.Equal("THREE", map[3].Name);
            Assert.Contains(map[3], rgExisting);
            Assert.Equal(new[] { one }, rgRemoved);
        }

        [Fact]
        public void MergeThrowsOnDuplicateExistingKeys()
        {
            var rgExisting = new List<Item> { new Item { Id = 1 }, new Item { Id = 1 } };
            // The incoming set is empty, yet Merge still throws, so duplicate existing keys are
            // detected before any matching; the message names the key.
            var ex = Assert.Throws<Exception>(() => rgExisting.Merge(new int[0], i => i.Id, n => n, n => new Item()));
            Assert.Contains("key: 1", ex.Message);
        }

        [Fact]
        public void ObservableMapReadsAndRewritesTheQueryString()
        {
            string strStored = "a=1&b=x%20y";
            // Reads decode percent-escapes ("x%20y" gives "x y"), and each write hands the
            // re-encoded query string to the callback.
            var map = strStored.CreateObservableMap(s => strStored = s);
            Assert.Equal("x y", map["b"]);

            // '&' must be escaped as %26, or it would split the pair when the string is read back.
            map["c"] = "&";
            Assert.Equal("a=1&b=x%20y&c=%26", strStored);
            // Setting a blank value removes the key: 'a' disappears rather than being stored as
            // a%20.
            map["a"] = " ";
            Assert.Equal("b=x%20y&c=%26", strStored);
        }

        [Fact]
        public void TrySetTellsWhetherTheValueChanged()
        {
            var map = new Dictionary<string, int> { ["a"] = 1 };
            // TrySet returns false only when the key already holds an equal value; adding a new
            // key counts as a change.
            Assert.False(map.TrySet("a", 1));
            Assert.True(map.TrySet("a", 2));
            Assert.True(map.TrySet("b", 0));
            Assert.Equal(2, map["a"]);
        }
    }
}
