/*
 * Builds IEqualityComparer instances from delegates, either from an equality and hash pair or from
 * a key selector, so that items count as equal when their keys are equal.
 */
using System;
using System.Collections.Generic;

namespace Utils
{
	public static class FuncEqualityComparer
	{
		/// <summary>
		/// The non-generic class lets T2 and K be inferred from the selector. A null key makes the
		/// hash delegate throw.
		/// </summary>
		public static IEqualityComparer<T2> Create<T2, K>(Func<T2, K> keyFunc)
		{
			return new FuncEqualityComparer<T2>(
				(i1, i2) => Equals(keyFunc(i1), keyFunc(i2)),
				i => keyFunc(i).GetHashCode());
		}
	}
	
	public class FuncEqualityComparer<T> : IEqualityComparer<T>
	{
		private readonly Func<T, T, bool> _comparer;
		private readonly Func<T, int> _hash;

		public static IEqualityComparer<T> Create<K>(Func<T, K> keyFunc)
		{
			return new FuncEqualityComparer<T>(
				(i1, i2) => Equals(keyFunc(i1), keyFunc(i2)),
				i => keyFunc(i).GetHashCode());
		}

		public FuncEqualityComparer(Func<T, T, bool> comparer, Func<T, int> hash)
		{
			_comparer = comparer;
			_hash = hash;
		}

		public bool Equals(T x, T y)
		{
			return _comparer(x, y);
		}

		public int GetHashCode(T obj)
		{
			return _hash(obj);
		}
	}
}
