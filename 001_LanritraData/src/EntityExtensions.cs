/*
 * Projects entities to their Id keys, with one overload for in-memory sequences and one for
 * queries. SafeId yields null when the entity itself is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Lanritra.Data
{
	public static class EntityExtensions
	{
		public static IEnumerable<T> SelectIds<T>(this IEnumerable<IEntity<T>> @this) => @this.Select((i => i.Id));
		public static IQueryable<T> SelectIds<T>(this IQueryable<IEntity<T>> @this) => @this.Select(i => i.Id);

		public static T? SafeId<T>(this IEntity<T> @this) where T: struct => @this?.Id;
	}
}
