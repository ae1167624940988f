/*
 * Null-tolerant helpers for Collection and AccessControlList: two emptiness checks that treat a
 * null object, a null inner list and an empty list alike, and a membership test that finds an
 * asset in a collection or under its assets' Children.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using Utils;

namespace Lanritra.Data
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Looks at Entities, not Assets, so a collection holding assets but no entities still
        /// counts as empty here.
        /// </summary>
        public static bool IsNullOrEmpty(this Collection @this)
        {
            return @this == null || @this.Entities == null || !@this.Entities.Any();
        }

        public static bool IsNullOrEmpty(this AccessControlList @this)
        {
            return @this == null || @this.AccessControlListEntries == null || !@this.AccessControlListEntries.Any();
        }

        /// <summary>
        /// Checks the collection's own Assets first, then asks each asset with non-null Children; a
        /// null collection, null asset or empty Assets gives false without throwing.
        /// </summary>
        public static bool Contains(this Collection @this, Asset find)
        {
            if (@this == null || find == null)
                return false;

            if (@this.Assets.IsNullOrEmpty())
                return false;

            if (@this.Assets.Contains(find))
                return true;

            foreach (var asset in @this.Assets.Where(a => a.Children != null))
                if (asset.Children.Contains(find))
                    return true;

            return false;
        }
    }
}
