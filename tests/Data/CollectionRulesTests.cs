using System;
using Lanritra.Data;
using Xunit;

namespace Tests.Data
{
    public class CollectionRulesTests
    {
        // Links go after the highest sequence unless one is given; AddEntities numbers on from there.
        [Fact]
        public void AddEntityTakesTheNextSequence()
        {
            var c = new Collection();
            Assert.Equal(0, c.NextSequence);
            Assert.Equal(0, c.AddEntity(new Asset()).Sequence);
            Assert.Equal(4, c.AddEntity(new Asset(), 4).Sequence);
            Assert.Equal(5, c.NextSequence);
            c.AddEntities(new Entity[] { new Asset(), new Asset() });
            Assert.Equal(7, c.NextSequence);
            Assert.Equal(4, c.Entities.Count);
        }

        // A collection without permissions is open to all; otherwise the asset must be in it
        // and the user needs a live share or must administer the list's owner.
        [Fact]
        public void CanAccessFollowsPermissionsAndShares()
        {
            User owner = Make.User(1), guest = Make.User(2), stranger = Make.User(3);
            var asset = Make.Entity<Asset>(30, owner);
            var c = new Collection();
            c.AddEntity(asset);
            Assert.True(((User)null).CanAccess(asset, c));

            c.Permissions = new AccessControlList { OwnerEntity = Make.Entity<Institution>(20, owner) };
            Assert.False(((User)null).CanAccess(asset, c));
            Assert.True(owner.CanAccess(asset, c));
            Assert.False(guest.CanAccess(asset, c));
            Assert.False(owner.CanAccess(Make.Entity<Asset>(31, stranger), c));

            var share = new AccessControlListEntry { Entity = Make.Entity<Institution>(21, guest), Status = ShareAccessStatus.Active };
            c.Permissions.AccessControlListEntries.Add(share);
            Assert.True(guest.CanAccess(asset, c));
            Assert.True(guest.CanAccess(c));
            share.DateAccessExpires = DateTimeOffset.Now.AddDays(-1);
            Assert.False(guest.CanAccess(asset, c));
            Assert.Null(guest.GetAccess(c));
            Assert.False(stranger.CanAccess(null, c));
        }
    }
}
