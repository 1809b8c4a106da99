/*
 * Checks two rules of the policy model. SetAccessForGroups reorders a class's access list so user
 * entries come first, then the Administrators group, then the non-admin group. JitaAccessEntry
 * clamps its duration and resets it as values and the access level change.
 */
using System;
using System.Linq;
using DRARORO.DeviceAccessManager;
using Xunit;

namespace Security.Tests.Core {
    public class RuleTests {
        [Fact]
        public void AccessEntriesSortUsersFirstThenAdministratorsThenOtherGroups() {
            // More than 16 entries, so List.Sort partitions around a pivot instead of inserting.
            DeviceClass ports = new DeviceClass { UniqueId = DeviceClassGuids.Ports };
            // Groups sit at both ends with 24 users between, so the sort must move Admins to just
            // after the users and keep the non-admin group last.
            ports.AccessControlList.Add(new AccessEntry { Entity = Group.AdminGroup });
            for (int i = 0; i < 24; i++) {
                ports.AccessControlList.Add(new AccessEntry { Entity = new User { Sid = "S-1-5-21-7-7-7-" + i } });
            }
            ports.AccessControlList.Add(new AccessEntry { Entity = Group.NonAdminGroup });
            DeviceAccessPolicy policy = new DeviceAccessPolicy();
            policy.NonJitaDeviceClasses.Add(ports);

            policy.SetAccessForGroups();

            Assert.All(ports.AccessControlList.Take(24), ae => Assert.IsType<User>(ae.Entity));
            Assert.Equal(new[] { "S-1-5-32-544", "S-1-5-32-545" }, ports.AccessControlList.Skip(24).Select(ae => ae.Entity.Sid));
            // The comparer rejects a null entry with ArgumentNullException instead of ordering it.
            Assert.Throws<ArgumentNullException>(() => AccessEntryComparer.Default.Compare(ports.AccessControlList[0], null));
        }

        [Fact]
        public void JitaDurationStaysWithinItsBoundsAndFollowsTheAccessLevel() {
            JitaAccessEntry entry = new JitaAccessEntry { AccessLevel = DeviceAccessLevel.AllowJita };
            // An AllowJita entry starts at 15, and the setter clamps 900 down to the upper bound
            // of 600.
            Assert.Equal(15, entry.JitaDuration);
            Assert.True(entry.DurationCanBeEdited);
            entry.JitaDuration = 900;
            Assert.Equal(600, entry.JitaDuration);
            // A negative value becomes -1, and at -1 the duration is no longer editable.
            entry.JitaDuration = -5;
            Assert.Equal(-1, entry.JitaDuration);
            Assert.False(entry.DurationCanBeEdited);
            // At duration 0, clearing CanBeEdited also makes the duration non-editable.
            entry.JitaDuration = 0;
            entry.CanBeEdited = false;
            Assert.False(entry.DurationCanBeEdited);
            // Moving to a non-JITA level resets the duration to -1.
            entry.AccessLevel = DeviceAccessLevel.AllowFull;
            Assert.Equal(-1, entry.JitaDuration);
        }
    }
}
