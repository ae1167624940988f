using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace Lanritra.Data.Migrations
{
	#region Implementaton

	/// <summary>
	/// Contract for one lookup strategy used to match records during a migration; Initialize must
	/// run before TryGet or Add.
	/// </summary>
	public interface IEntityFinder<T> : IDisposable where T : class
	{
		void Initialize(IEnumerable<T> items);

		/// <summary>
		/// Returns true with a null value when the match is ambiguous, so callers must check value
		/// as well as the result.
		/// </summary>
		bool TryGet(T keyItem, out T value);

		void Add(T newItem);
	}

	public static class EntityFinder
	{
		/// <summary>
		/// Items share a bucket by key, then are told apart by comparing the unique part by
		/// reference, or by value when it is a value type.
		/// </summary>
		public static EntityFinder<T, TKey, TUnique> Create<T, TKey, TUnique>(Func<T, TKey> funcKey, Func<T, TUnique> funcUnique) where T : class
		{
			return new EntityFinder<T, TKey, TUnique>(funcKey, funcUnique);
		}

		/// <summary>
		/// Uses the key as its own unique part, so a match needs the same key reference, or an
		/// equal key when it is a value type.
		/// </summary>
		public static EntityFinder<T, TKey, TKey> Create<T, TKey>(Func<T, TKey> funcKey) where T : class
		{
			return new EntityFinder<T, TKey, TKey>(funcKey, funcKey);
		}
	}

	public static class EntityFinders
	{
		public static EntityFinders<T> Create<T>(IList<T> items, params IEntityFinder<T>[] rgFinders) where T : class
		{
			return new EntityFinders<T>(items, rgFinders);
		}
	}

	/// <summary>
	/// Chains several finders; the first one that reports a hit wins, in array order.
	/// </summary>
	public class EntityFinders<T> : IDisposable where T : class
	{
		private readonly IEntityFinder<T>[] _rgFinders;

		/// <summary>
		/// Every finder is filled from the same list, so each sees the same starting set.
		/// </summary>
		public EntityFinders(IList<T> rgItems, params IEntityFinder<T>[] rgFinders)
		{
			_rgFinders = rgFinders;
			foreach (var finder in rgFinders)
				finder.Initialize(rgItems);
		}

		public bool TryGetValue(T keyItem, out T value)
		{
			value = null;
			for (var i = 0; i < _rgFinders.Length; i++)
			{
				var finder = _rgFinders[i];
				// A finder that returns true with a null value, an ambiguous match, still stops
				// the search and later finders are not asked.
				if (!finder.TryGet(keyItem, out value))
					continue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// New items go into every finder so later lookups by any strategy can find them.
		/// </summary>
		internal void Add(T newItem)
		{
			for (var i = 0; i < _rgFinders.Length; i++)
			{
				var finder = _rgFinders[i];
				finder.Add(newItem);
			}
		}

		internal bool Contains(T keyItem)
		{
			T outer;
			// Ambiguous hits return true with null, so the null check turns them into "not
			// contained".
			return TryGetValue(keyItem, out outer) && outer != null;
		}

		public void Dispose()
		{
			foreach (var finder in _rgFinders)
				finder.Dispose();
		}
	}

	public class EntityFinder<T, TKey, TUnique> : IEntityFinder<T> where T : class
	{
		private readonly Func<T, TKey> _funcKey;
		private readonly Func<T, TUnique> _funcUnique;
		private Dictionary<TKey, List<T>> _map;

		public EntityFinder(Func<T, TKey> funcKey, Func<T, TUnique> funcUnique)
		{
			_funcKey = funcKey;
			_funcUnique = funcUnique;
		}

		/// <summary>
		/// Rebuilds the map from scratch; items with a null key are dropped by Add.
		/// </summary>
		public void Initialize(IEnumerable<T> items)
		{
			_map = new Dictionary<TKey, List<T>>();
			foreach (var item in items)
				Add(item);
		}

		public bool TryGet(T keyItem, out T value)
		{
			// A null key can never match because such items are never stored.
			var key = _funcKey(keyItem);
			if (key == null)
			{
				value = null;
				return false;
			}

			List<T> target;
			if (!_map.TryGetValue(key, out target))
			{
				value = null;
				return false;
			}

			Debug.Assert(target.Count > 0);
			var keyUnique = _funcUnique(keyItem);
			// For reference types uniqueness is by reference, not Equals, so two equal strings
			// that are distinct instances do not match; value types compare by value. A null
			// unique part matches only items whose unique part is also null.
			var list = (keyUnique == null ? target.Where(i => _funcUnique(i) == null) : target.Where(i => typeof(TUnique).IsValueType ? EqualityComparer<TUnique>.Default.Equals(keyUnique, _funcUnique(i)) : ReferenceEquals(keyUnique, _funcUnique(i)))).ToList();
			switch (list.Count)
			{
				case 0:
					value = null;
					return false;

				case 1:
					value = list[0];
					return true;

				// Two or more candidates: reports found but gives no value, so the caller cannot
				// pick the wrong one.
				default:
					value = null;
					return true;
			}
		}

		public void Add(T newItem)
		{
			var key = _funcKey(newItem);
			if (key == null) return;

			List<T> target;
			if (!_map.TryGetValue(key, out target))
				_map[key] = target = new List<T>();
			target.Add(newItem);
		}

		public void Dispose()
		{
			// Clears the map in place; Initialize must run again before further use.
			_map.Clear();
		}
	}
	#endregion
}
