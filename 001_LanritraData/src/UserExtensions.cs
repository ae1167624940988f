/*
 * Extension methods that decide whether a user may see a collection, or one entity inside it.
 * IsAdminOf is the base check: a user administers an entity if they appear among its effective
 * admins or hold the global admin role. Both CanAccess overloads treat a collection with no
 * permissions as open. Otherwise they grant access when the user administers the permission owner,
 * or the entity of any share entry that is active, unexpired and not deleted. GetAccess maps that
 * yes or no to Read or null.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Principal;
using System.Web.Hosting;
using Lanritra.Data;
using Utils;

namespace Lanritra.Data
{
    public static class UserExtensions
    {
        /// <summary>
        /// A null user or entity gives false. The global IsAdmin flag is only consulted after
        /// EffectiveAdmins has been scanned.
        /// </summary>
        public static bool IsAdminOf(this User @this, Entity entity) {
            if (@this == null || entity == null) return false;
            else return entity.EffectiveAdmins.Any(u => u.Id == @this.Id) || @this.IsAdmin;
        }


        public static bool CanAccess(this User @this, Entity asset, Collection collection) {
            if (asset == null || collection == null) return false;
            if (collection.Permissions == null) return true;
            if (@this == null) return false;
            if (@this.IsAdminOf(asset)) return true;
            
            // An asset that is not in the collection is refused even when the collection itself is
            // visible. Only admins of the asset get past the check above without this test.
            bool elementInCollectionSoNeedsPermission = collection.Entities.Any(ce => ce.Entity.Id == asset.Id);

            if (elementInCollectionSoNeedsPermission == false) { return false; }

            var acl = collection.Permissions;
            // An expiry equal to the current local time still counts as valid. The owner test sits
            // outside Any, so it applies even when there are no entries.
            return acl.AccessControlListEntries
                .Any(le => @this.IsAdminOf(le.Entity)
                    && !le.Entity.DateDeleted.HasValue
                    && le.Status == ShareAccessStatus.Active
                    && (!le.DateAccessExpires.HasValue
                        || le.DateAccessExpires.Value >= DateTime.Now))
                        || @this.IsAdminOf(acl.OwnerEntity);
        }

        public static bool CanAccess(this User @this, Collection collection) {
            if (collection == null) return false;

            var acl = collection.Permissions;
            if (acl == null) return true;

            if (@this == null) return false;

            return acl.AccessControlListEntries
                .Any(le => @this.IsAdminOf(le.Entity)
                    && !le.Entity.DateDeleted.HasValue
                    && le.Status == ShareAccessStatus.Active
                    && (!le.DateAccessExpires.HasValue
                        || le.DateAccessExpires.Value >= DateTime.Now))
                        || @this.IsAdminOf(acl.OwnerEntity);
        }

        public static AccessType? GetAccess(this User @this, Collection collection) {
            if (!@this.CanAccess(collection)) return null;
            return AccessType.Read;
        }

    }
}
