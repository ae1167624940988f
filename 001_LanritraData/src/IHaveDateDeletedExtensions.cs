/*
 * Filters a sequence down to the items whose DateDeleted has no value, so soft-deleted items are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanritra.Data {
	public static class IHaveDateDeletedExtensions {
		public static IEnumerable<T> WhereNotDeleted<T>(this IEnumerable<T> @this)
			where T : IHaveDateDeleted
		{
			return @this.Where(e => !e.DateDeleted.HasValue);
		}
	}

}
