/*
 * Adds eager-load Include calls to an Entity Framework query for navigation properties of T that
 * are picked out by reflection. The names are worked out on first use per entity type, written to
 * debug output, and stored in a static concurrent dictionary. They are then applied to the query
 * one by one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Utils
{
	public static class EntityFrameworkUtils
	{
		#region IncludeRequired
		private static readonly ConcurrentDictionary<Type, IEnumerable<string>> _mapRequiredEntityProps = new ConcurrentDictionary<Type, IEnumerable<string>>();

		public static DbQuery<T> IncludeRequired<T>(this DbQuery<T> @this)
		{
			var t = typeof(T);
			IEnumerable<string> requiredProps;

			if (!_mapRequiredEntityProps.TryGetValue(t, out requiredProps))
			{
				requiredProps = t.GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.GetCustomAttributesData().Any(cad => cad.AttributeType == typeof(RequiredAttribute)))
					.Where(p =>
					{
						var pt = p.PropertyType;

						if (pt.GetNullableType() != null)
						{
							return false;
						}

						// A property is kept only when its type has a collection-of-T property
						// whose InverseProperty attribute names this property.
						return pt.GetProperties().Any(p2 => p2.PropertyType.IsIEnumerableOf(t) && p2.GetCustomAttributes(typeof(InversePropertyAttribute), true).Any(cad2 => ((InversePropertyAttribute)cad2).Property == p.Name));
					})
					.Select(p => p.Name)
					.ToList();

                System.Diagnostics.Debug.WriteLine("IncludeRequired " + t.Name);
                foreach (var rp in requiredProps) System.Diagnostics.Debug.WriteLine(" ." + rp);

				Debug.Assert(requiredProps != null);

				_mapRequiredEntityProps[t] = requiredProps;
			}

			var temp = @this;

			foreach (var prop in requiredProps)
			{
				// Include returns a new query and leaves the old one unchanged, so the result is
				// reassigned on each pass.
				temp = temp.Include(prop);
			}

			return temp;
		}
		#endregion
	}
}
