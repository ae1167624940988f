/*
 * Extension helpers that turn sequences, tuples and key/value pairs into dictionaries, multi-maps
 * and lookups, read dictionaries with fallbacks, convert between query strings and pairs, cache a
 * sequence on first use, merge incoming records into existing objects by key, and binary-search a
 * read-only list. Several helpers build on each other: the multi-map builders rely on the
 * list-appending Add extension, CreateObservableMap parses with AllPairs and writes back through
 * ToQueryString, the property-bag ToDictionary feeds the tuple overload, and GroupLookup's indexer
 * reads through SafeGet. All of them are stateless static methods except the two private classes,
 * which keep their own dictionary or cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;

// ReSharper disable NotResolvedInText

namespace Utils {
   public static class CollectionUtils {
      public static PaginatedList<T> ToPaginatedList<T>(this IQueryable<T> @this, int pageIndex, int pageSize = 10) => new PaginatedList<T>(@this, pageIndex, pageSize);

      /// <summary>
      /// A null pageIndex is treated as page 1 before the list is built, so callers can pass an
      /// optional route or query value straight through.
      /// </summary>
      public static PaginatedList<T> ToPaginatedList<T>(this IQueryable<T> @this, int? pageIndex, int pageSize = 10) {
         if (pageIndex == null) pageIndex = 1;        // default
         return new PaginatedList<T>(@this, pageIndex.Value, pageSize);
      }

      /// <summary>
      /// Reads every property the TypeDescriptor exposes on obj, so an object with properties A=1
      /// and B="x" yields {A:1, B:"x"}; the entries go through the tuple ToDictionary below, which
      /// throws if two properties share a name.
      /// </summary>
      public static Dictionary<string, object> ToDictionary(object obj) => TypeDescriptor.GetProperties(obj).Cast<PropertyDescriptor>().Select(pd => Tuple.Create(pd.Name, pd.GetValue(obj))).ToDictionary();

      public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> @this, IEqualityComparer<TKey> comparer = null)  {
         // A null comparer makes Dictionary use the default equality comparer for TKey; a
         // duplicate key in the input throws from Add instead of overwriting.
         var dictionary = new Dictionary<TKey, TValue>(comparer);
         foreach (var item in @this) dictionary.Add(item.Key, item.Value);
         return dictionary;
      }

      public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IEnumerable<Tuple<TKey, TValue>> @this, IEqualityComparer<TKey> comparer = null) {
         var dictionary = new Dictionary<TKey, TValue>(comparer);
         foreach (var item in @this) dictionary.Add(item.Item1, item.Item2);
         return dictionary;
      }

      public static ILookup<TKey, TValue> ToLookup<TKey, TValue>(this IEnumerable<Tuple<TKey, TValue>> @this, IEqualityComparer<TKey> comparer = null) => @this.ToLookup(i => i.Item1, i => i.Item2, comparer);

      public static IDictionary<TKey, IList<TValue>> ToMultiMap<TKey, TValue>(this IEnumerable<Tuple<TKey, TValue>> @this, IEqualityComparer<TKey> comparer = null) {
         var dictionary = new Dictionary<TKey, IList<TValue>>(comparer);
         // Item2 is a TValue rather than an IList<TValue>, so this call binds to the Add extension
         // below, which appends to the key's list and creates it on first use; pairs
         // (a,1),(a,2),(b,3) give {a:[1,2], b:[3]}.
         foreach (var item in @this) dictionary.Add(item.Item1, item.Item2);
         return dictionary;
      }

      /// <summary>
      /// Groups whole items under the key that keyFunction computes, keeping input order inside
      /// each list.
      /// </summary>
      public static IDictionary<TKey, IList<TValue>> ToMultiMap<TKey, TValue>(this IEnumerable<TValue> @this, Func<TValue, TKey> keyFunction, IEqualityComparer<TKey> comparer = null) {
         var dictionary = new Dictionary<TKey, IList<TValue>>(comparer);
         foreach (var item in @this) {
            var key = keyFunction(item);
            dictionary.Add(key, item);
         }
         return dictionary;
      }

      /// <summary>
      /// Like the overload above, but valueFunction chooses what is stored, so one pass both groups
      /// and projects.
      /// </summary>
      public static IDictionary<TKey, IList<TValue>> ToMultiMap<T, TKey, TValue>(this IEnumerable<T> @this, Func<T, TKey> keyFunction, Func<T, TValue> valueFunction, IEqualityComparer<TKey> comparer = null) {
         var dictionary = new Dictionary<TKey, IList<TValue>>(comparer);
         foreach (var item in @this) {
            var key = keyFunction(item);
            var value = valueFunction(item);
            dictionary.Add(key, value);
         }
         return dictionary;
      }

      public static ObservableDictionary<string, string> CreateObservableMap(this string value, Action<string> setter) {
         // Parses the string as a query string into a map whose edits are written back as a new
         // query string through setter.
         var map = new ObservableDictionary<string, string>(new Dictionary<string, string>());
         // The pairs are loaded before the handler below is attached, so filling the map does not
         // call setter.
         if (!string.IsNullOrWhiteSpace(value)) map.AddRange(HttpUtility.ParseQueryString(value).AllPairs());
         // Every change rebuilds the whole string from the current contents, leaving out entries
         // whose value is null, empty or whitespace; setting a key to "" therefore drops it from
         // the written string.
         map.CollectionChanged += (sender, e) => setter(map.Where(p => !string.IsNullOrWhiteSpace(p.Value)).ToQueryString());
         return map;
      }

      public static void Add<TKey, TValue>(this IDictionary<TKey, IList<TValue>> @this, TKey key, TValue value) {
         // Creates and stores an empty list the first time a key is seen, so the caller never
         // needs to check for the key first.
         if (!@this.TryGetValue(key, out var list)) @this[key] = list = new List<TValue>();
         list.Add(value);
      }

      public static bool TrySet<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue value) {
         // Reports a change when the key was absent or the stored value differs by object.Equals;
         // the value is written in every case, so TrySet(d, "k", 5) on {k:5} returns false and on
         // {k:4} returns true.
         var fChanged = !@this.TryGetValue(key, out var current);
         if (!fChanged) fChanged = !Equals(current, value);
         @this[key] = value;
         return fChanged;
      }


      /// <summary>
      /// A missing key yields a fresh zero-length array that is not stored in the dictionary; it is
      /// fixed-size, so treat the result as read-only rather than appending to it.
      /// </summary>
      public static IList<TValue> Lookup<TKey, TValue>(this IDictionary<TKey, IList<TValue>> @this, TKey key) => @this.TryGetValue(key, out var value) ? value : new TValue[0];

      /// <summary>
      /// A null sequence yields null instead of an empty set.
      /// </summary>
      public static HashSet<T> ToHashSet<T>(this IEnumerable<T> @this, IEqualityComparer<T> comparer = null) => @this == null ? null : new HashSet<T>(@this, comparer);

      /// <summary>
      /// Keys missing from map are skipped, so the output can be shorter than the input; nothing
      /// runs until the result is enumerated.
      /// </summary>
      public static IEnumerable<TValue> LookupIn<TKey, TValue>(this IEnumerable<TKey> @this, IDictionary<TKey, TValue> map) {
         foreach (var key in @this) if (map.TryGetValue(key, out var value)) yield return value;
      }

      public static IEnumerable<Tuple<T1, T2>> Zip<T1, T2>(this IEnumerable<T1> source1, IEnumerable<T2> source2) => source1.Zip(source2, (v1, v2) => Tuple.Create(v1, v2));

      /// <summary>
      /// Unwraps nullable structs, so [1, null, 3] becomes [1, 3] as plain ints.
      /// </summary>
      public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T?> @this) where T : struct {
         foreach (var item in @this) {
            if (item != null) yield return item.Value;
         }
      }

      public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> @this) where T : class {
         foreach (var item in @this) {
            if (item != null) yield return item;
         }
      }

      /// <summary>
      /// True when at least one element of this sequence is absent from other, compared as sets, so
      /// duplicates and order do not matter.
      /// </summary>
      public static bool AnyExcept<T>(this IEnumerable<T> @this, IEnumerable<T> other) => @this.Except(other).Any();

      public static bool AnyExcept<T>(this IQueryable<T> @this, IQueryable<T> other) => @this.Except(other).Any();

      public static IEnumerable<T> Distinct<T, TValue>(this IEnumerable<T> @this, Func<T, TValue> fn) => @this.Distinct(FuncEqualityComparer.Create(fn));

      /// <summary>
      /// Returns true whenever the key exists, even if the stored value is not a string; strValue
      /// is null in that case as well as when the key is absent.
      /// </summary>
      public static bool TryGetValue(this IDictionary<string, object> @this, string key, out string strValue) {
         if (!@this.TryGetValue(key, out var value)) {
            strValue = null;
            return false;
         }
         strValue = value as string;
         return true;
      }

      /// <summary>
      /// A null dictionary or a null key returns defaultValue without calling TryGetValue, so
      /// missing data and missing input read the same.
      /// </summary>
      public static TValue SafeGet<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue defaultValue = null) where TValue : class =>
         @this != null && key != null && @this.TryGetValue(key, out var value) ? value : defaultValue;

      // value type version.  we already have a nullable version
      public static TValue SafeGet<TKey, TValue>(this IDictionary<TKey, object> @this, TKey key, TValue defaultValue = default) where TValue : struct => @this.TryGetValue(key, out var value) ? (TValue) value : defaultValue;

      /// <summary>
      /// Wraps a found struct in a nullable, so callers can tell a missing key (null by default)
      /// from a stored default value such as 0.
      /// </summary>
      public static TValue? GetNullable<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue? defaultValue = null) where TValue : struct => @this.TryGetValue(key, out var value) ? new TValue?(value) : defaultValue;

      /// used for things we don't need type fidelity on.
      public static TValue SafeGet2<TKey, TValue>(this IDictionary<TKey, TValue> @this, TKey key, TValue defaultValue = default) where TValue : struct => @this.TryGetValue(key, out var value) ? value : defaultValue;

      public static void AddRange<T>(this ICollection<T> @this,  IEnumerable<T> items) {
         foreach (var item in items) @this.Add(item);
      }

      public static void RemoveRange<T>(this ICollection<T> @this, IEnumerable<T> items) {
         foreach (var item in items) @this.Remove(item);
      }

      /// <summary>
      /// A null items argument leaves the collection empty instead of throwing.
      /// </summary>
      public static void ReplaceWith<T>(this ICollection<T> @this, IEnumerable<T> items) {
         @this.Clear();
         if (items != null) @this.AddRange(items);
      }


      /// <summary>
      /// Re-keys existing groupings by mapping each grouping's key through keySelector, without
      /// copying the grouped values.
      /// </summary>
      public static ILookup<TKey, TValue> ToLookup<TSource, TKey, TValue>(this IEnumerable<IGrouping<TSource, TValue>> @this, Func<TSource, TKey> keySelector) => new GroupLookup<TSource, TKey, TValue>(@this, keySelector);

      /// <summary>
      /// Read-only lookup over a dictionary of the original groupings' values.
      /// </summary>
      class GroupLookup<TSource, TKey, TValue> : ILookup<TKey, TValue> {
         readonly Dictionary<TKey, IEnumerable<TValue>> _map = new Dictionary<TKey, IEnumerable<TValue>>();

         public GroupLookup(IEnumerable<IGrouping<TSource, TValue>> values, Func<TSource, TKey> keySelector) {
            foreach (var value in values) {
               // Assignment rather than Add, so when two groupings map to the same key the later
               // grouping replaces the earlier one.
               _map[keySelector(value.Key)] = value;
            }
         }

         public bool Contains(TKey key) => _map.ContainsKey(key);

         public int Count => _map.Count;

         /// <summary>
         /// Reads through the class SafeGet, so an unknown key returns null, not an empty sequence.
         /// </summary>
         public IEnumerable<TValue> this[TKey key] => _map.SafeGet(key);

         public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator() {
            // Wraps each stored pair in a Grouping on every enumeration.
            foreach (var kv in _map) yield return new Grouping(kv.Key, kv.Value);
         }

         IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

         class Grouping : IGrouping<TKey, TValue> {
            readonly IEnumerable<TValue> _values;

            public Grouping(TKey key, IEnumerable<TValue> values) {
               Key = key;
               _values = values;
            }

            public IEnumerator<TValue> GetEnumerator() => _values.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => _values.GetEnumerator();

            public TKey Key { get; }
         }

      }

      public static bool IsNullOrEmpty<T>(this IQueryable<T> @this) => @this == null || !@this.Any();

      public static bool IsNullOrEmpty<T>(this IEnumerable<T> @this) => @this == null || !@this.Any();

      /// <summary>
      /// Non-generic form: returns false on the first element found, so only one element is read.
      /// </summary>
      public static bool IsNullOrEmpty(this IEnumerable @this) {
         if (@this == null) return true;
         foreach (var _ in @this) return false;
         return true;
      }

      public static void ForEach<T>(this IEnumerable<T> @this, Action<T> action) {
         foreach (var item in @this) action(item);
      }

      /// <summary>
      /// Passes the first element to firstAction and yields the rest, so [a,b,c] calls
      /// firstAction(a) and yields b, c; an empty source calls nothing and yields nothing, and
      /// nothing runs until the result is enumerated.
      /// </summary>
      public static IEnumerable<T> ActionTail<T>(this IEnumerable<T> @this, Action<T> firstAction)  {
         using (var enumerator = @this.GetEnumerator()) {
            if (enumerator.MoveNext()) {
               firstAction(enumerator.Current);
               while (enumerator.MoveNext()) yield return enumerator.Current;
            }
         }
      }

      /// <summary>
      /// Follows next until it returns null, e.g. walking a parent chain; with skipSelf true the
      /// starting object is left out, and a null start yields nothing.
      /// </summary>
      public static IEnumerable<T> Iterate<T>(T @this, Func<T, T> next, bool skipSelf = true)  where T : class {
         if (@this == null) yield break;
         if (!skipSelf) yield return @this;
         while ((@this = next(@this)) != null) yield return @this;
      }

      /// <summary>
      /// Wraps the sequence so it is enumerated only once, on the first index, count or
      /// enumeration, and later reads reuse that list.
      /// </summary>
      public static IReadOnlyList<T> ToLazy<T>(this IEnumerable<T> @this) => new CachedEnumerable<T>(@this);

      sealed class CachedEnumerable<T> : IReadOnlyList<T> {
         readonly IEnumerable<T> _producer;
         List<T> _cache;
         readonly object _lock = new object();

         public CachedEnumerable(IEnumerable<T> producer) => _producer = producer;

         /// <summary>
         /// Double-checked lock: the unlocked test skips the lock after the list exists, and the
         /// second test inside the lock stops two threads from both running the producer.
         /// </summary>
         List<T> Cache {
            get {
               if (_cache == null) {
                  lock (_lock) {
                     // If the producer throws, _cache stays null and the next access runs the
                     // producer again.
                     if (_cache == null) _cache = _producer.ToList();
                  }
               }
               return _cache;
            }
         }

         public IEnumerator<T> GetEnumerator() => Cache.GetEnumerator();

         IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

         public T this[int index] => Cache[index];

         public int Count => Cache.Count;
      }







      /// <summary>
      /// Given a namevaluecollection, return a query-string.
      /// </summary>
      public static string ToQueryString(this NameValueCollection @this) => string.Join("&",
         (from key in @this.AllKeys
          let encodedKey = Uri.EscapeDataString(key)
          from value in @this.GetValues(key)
          where value != null
          select encodedKey + "=" + Uri.EscapeDataString(value)));

      /// <summary>
      /// Pairs with a null value are skipped; keys and values are percent-encoded, so ("a b",
      /// "x&amp;y") becomes "a%20b=x%26y", and multiple pairs are joined by "&amp;".
      /// </summary>
      public static string ToQueryString(this IEnumerable<KeyValuePair<string, string>> @this) => string.Join("&",
         (from pair in @this
          where pair.Value != null
          let encodedKey = Uri.EscapeDataString(pair.Key)
          let encodedValue = Uri.EscapeDataString(pair.Value)
          select encodedKey + "=" + encodedValue));

      /// <summary>
      /// Yields one pair per value, so a key with several values, as in "a=1&amp;a=2", gives two
      /// pairs that share the key.
      /// </summary>
      public static IEnumerable<KeyValuePair<string, string>> AllPairs(this NameValueCollection @this) {
         foreach (string key in @this.Keys) {
            foreach (string value in @this.GetValues(key)) {
               yield return new KeyValuePair<string, string>(key, value);
            }
         }
      }

      // & always = null/empty-> null
      public static IEnumerable<T> NullIfEmpty<T>(this IEnumerable<T> @this) => @this == null || !@this.Any() ? null : @this;

      // & always = null or empty -> empty
      public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> @this) => @this ?? Enumerable.Empty<T>();

      /// <summary>
      /// Returns default(T) for an empty sequence; the comparison must be strictly negative to
      /// replace, so among equal minimums the first one is kept.
      /// </summary>
      public static T Min<T>(this IEnumerable<T> @this, Comparison<T> comparison) {
         var min = default(T);
         var fFirst = true;
         foreach (var item in @this) {
            if (fFirst || comparison(item, min) < 0) {
               min = item;
               fFirst = false;
            }
         }
         return min;
      }

      /// <summary>
      /// Copies the input into a new list and sorts it in place with List.Sort, whose ordering of
      /// equal elements is not guaranteed to follow input order.
      /// </summary>
      public static List<T> OrderBy<T>(this IEnumerable<T> @this, Comparison<T> comparison) {
         var list = @this.ToList();
         list.Sort(comparison);
         return list;
      }

      public static IEnumerable<T> Order<T>(this IEnumerable<T> @this) where T : IComparable<T> => @this.OrderBy(i => i);

      public static IEnumerable<T> OrderDescending<T>(this IEnumerable<T> @this) where T : IComparable<T> => @this.OrderByDescending(i => i);

      /// <summary>
      /// Chooses ascending or descending from a flag, so the ordering stays part of the query
      /// expression.
      /// </summary>
      public static IQueryable<TSource> OrderBy<TSource, TKey>(this IQueryable<TSource> @this, bool fAscending, System.Linq.Expressions.Expression<Func<TSource, TKey>> keySelector) =>
         fAscending ? @this.OrderBy(keySelector) : @this.OrderByDescending(keySelector);

      /// <summary>
      /// Merge two sets of data, indexed by a unique key.   The goal is to merge the values into provided instances, which you should bind to your objects directly, and create new instances where you don't
      /// </summary>
      public static IDictionary<TKey, T> Merge<T, TNew, TKey>(this ICollection<T> rgExisting, IEnumerable<TNew> rgNew, Func<T, TKey> fnKeyExisting, Func<TNew, TKey> fnKeyNew, Func<TNew, T> fnConstruct, Action<TNew, T> fnCopy = null, IEqualityComparer<TKey> keyComparer = null, IDictionary<string, T> map = null, Action<T> fnRemove = null) where T : class => 
         rgExisting.Merge(rgNew, fnKeyExisting, fnKeyNew, fnConstruct, i => rgExisting.Add(i), fnCopy, keyComparer, map, fnRemove);

      /// <summary>
      /// Matches incoming records to existing objects by key, creating and adding objects for new
      /// keys, copying data into every matched or created object, updating named slots in map, and
      /// removing objects whose keys did not appear; returns the objects that remain, keyed.
      /// </summary>
      public static IDictionary<TKey, T> Merge<T, TNew, TKey>(this IEnumerable<T> rgExisting, IEnumerable<TNew> rgNew, Func<T, TKey> fnKeyExisting, Func<TNew, TKey> fnKeyNew, Func<TNew, T> fnConstruct, Action<T> fnAdd, Action<TNew, T> fnCopy = null, IEqualityComparer<TKey> keyComparer = null, IDictionary<string, T> map = null, Action<T> fnRemove = null) where T : class {
         // Existing keys must be unique; any repeat aborts the merge with a message that lists
         // each repeated key and its values.
         var dupesInExisting = rgExisting.GroupBy(fnKeyExisting, keyComparer).Where(g => g.Count() > 1);
         if (dupesInExisting.Any()) {
            var sb = new StringBuilder("Duplicate existing keys:\n");
            foreach (var g in dupesInExisting) {
               sb.AppendLine("key: " + g.Key);
               foreach (var value in g) {
                  sb.AppendLine("  value: " + value);
               }
            }
            throw new Exception(sb.ToString());
         }
         var existing = rgExisting.ToDictionary(fnKeyExisting, keyComparer);

         // Reverse index from an object's key to the first name in map holding that object, so a
         // merged object can be put back into the same slot.
         Dictionary<TKey, string> keyMap = null;
         if (map != null) {
            keyMap = new Dictionary<TKey, string>();
            foreach (var item in map) {
               var key = fnKeyExisting(item.Value);
               if (!keyMap.ContainsKey(key)) keyMap[key] = item.Key;
            }
         }
      
         var listKeyNew = new List<TKey>();
         foreach (var item in rgNew) {
            var key = fnKeyNew(item);
            listKeyNew.Add(key);
            // A key seen twice in rgNew finds the object created on its first occurrence, so it is
            // built only once and copied into twice.
            if (!existing.TryGetValue(key, out var obj)) {
               // doesn't already exist - we need to add.
               obj = fnConstruct(item);
               fnAdd(obj);
               existing.Add(key, obj);
            }
            // Runs for newly constructed objects as well as existing ones, so fnConstruct only
            // needs to set what copying does not.
            fnCopy?.Invoke(item, obj);
            if (map != null) {
               if (keyMap.TryGetValue(key, out var mapKey)) {        // see if teh id key maps to a key in MAP
                  map[mapKey] = obj;
               }
            }
         }
         // remove any remaining.  do this last so that we don't remove something new (since we don't call Distinct on the values in the "keep" list).
         if (fnRemove != null) {
            // Keys are snapshotted with ToList because the loop removes from existing while going
            // through them.
            foreach (var key in existing.Keys.Except(listKeyNew, keyComparer).ToList()) {
               if (existing.TryGetValue(key, out var obj)) {   // in case teh object better not exist.  we snapshot keys.
                  existing.Remove(key);                  // this is a dictionary clone, remove the reference
                  fnRemove(obj);
               }
            }
         }
         return existing;
      }

      #region Binary Search

      /// <summary>
      /// Binary Search for T using TValue.
      /// </summary>
      public static int BinarySearch<T, TValue>(this IReadOnlyList<T> array, TValue value, Comparison<T, TValue> comparer) => BinarySearch(array, 0, array.Count, value, comparer);

      /// <summary>
      /// Searches array[index .. index+length-1], where comparer returns negative when the element
      /// sorts before value; a miss returns the bitwise complement of the insertion point.
      /// </summary>
      public static int BinarySearch<T, TValue>(this IReadOnlyList<T> array, 
                                                int index,
                                                int length,
                                                TValue value, 
                                                Comparison<T, TValue> comparer) {
         var left = index;
         var right = index + length - 1;

         while (left <= right) {
            // Computing the midpoint as left plus half the span avoids the overflow that
            // left+right could hit on very large indexes.
            var middle = left + ((right - left) >> 1);
            var result = comparer(array[middle], value);
            if (result == 0) return middle;

            if (result < 0) left = middle + 1;
            else right = middle - 1;

         }

         // Example: searching [1,3,5] for 4 compares 3 (left becomes 2), then 5 (right becomes 1),
         // stops, and returns ~2, which is -3; ~result recovers index 2.
         return ~left;
      }

      /// <summary>
      /// Comparison between an element and a search value of another type, letting BinarySearch
      /// look up records by a single field.
      /// </summary>
      public delegate int Comparison<in T1, in T2>(T1 x, T2 y);


      #endregion Binary Search

      /// <summary>
      /// Returns the zero-based position of the first match, or -1 when none matches or the
      /// sequence is empty.
      /// </summary>
      public static int IndexOf<T>(this IEnumerable<T> @this, Func<T, bool> predicate) {
         int index = 0;
         foreach (var item in @this) {
            if (predicate(item)) return index;
            index++;
         }
         return -1;
      }

      /// <summary>
      /// The temporary holds the first value so both slots can be overwritten; x equal to y leaves
      /// the list unchanged.
      /// </summary>
      public static void Swap<T>(this IList<T> @this, int x, int y) {
         var tmp = @this[x];
         @this[x] = @this[y];
         @this[y] = tmp;
      }
   }
}
