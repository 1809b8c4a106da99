/*
 * Tests DeviceAccessPolicy from its defaults: default entries per class, user and group views
 * merged back, group-wide sets and resets, warning and simple-policy checks, and merging a
 * machine's classes and devices. Four of the five tests start from a SystemDefaultPolicy read with
 * a COM1 device under Ports; the first relies on an edited read leaving the next read at the
 * defaults. A member added to the shared Group.NonAdminGroup is removed again in a finally block.
 */
using System;
using System.Linq;
using DRARORO.DeviceAccessManager;
using DRARORO.DeviceAccessManager.Strings.Properties;
using Xunit;

namespace Security.Tests.Core {
    public class PolicyTests {
        /// <summary>
        /// Well-known SIDs of the built-in Administrators and Users groups; every default class
        /// list holds exactly these two, in this order.
        /// </summary>
        const String Admins = "S-1-5-32-544", Users = "S-1-5-32-545";

        // The system default policy with a device "COM1" in the Ports class.
        static DeviceAccessPolicy PolicyWithDevice(out Device device) {
            DeviceAccessPolicy policy = DeviceAccessPolicy.SystemDefaultPolicy;
            DeviceClass ports = policy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            device = new Device { UniqueId = "COM1", DisplayName = "COM1", Parent = ports };
            ports.Devices.Add(device);
            return policy;
        }

        static User NewUser(Boolean isAdmin = false) {
            // A GUID's hash gives a fresh SID suffix per call, possibly negative as in
            // S-1-5-21-7-7-7--42; only inequality between users matters.
            return new User { Sid = "S-1-5-21-7-7-7-" + Guid.NewGuid().GetHashCode(), IsAdmin = isAdmin };
        }

        [Fact]
        public void DefaultPoliciesGiveAdministratorsAndUsersTheirDefaultEntriesOnEveryClass() {
            DeviceAccessPolicy edited = DeviceAccessPolicy.SystemDefaultPolicy;
            edited.JitaDeviceClasses[0].AccessControlList.Add(new JitaAccessEntry { Entity = NewUser(), AccessLevel = DeviceAccessLevel.Deny });
            // An extra Deny for a new user followed by ResetToDefault must leave this policy
            // passing every check of the loop like a fresh default.
            edited.ResetToDefault();

            var policies = new[] { DeviceAccessPolicy.SystemDefaultPolicy, DeviceAccessPolicy.DefaultRemoteManagementPolicy, edited };
            // The simple and remote-management defaults are told apart by their non-JIT class
            // lists, each compared in order.
            Assert.Equal(DeviceClassGuids.NonJitaSimpleDeviceClassGuids, policies[0].NonJitaDeviceClasses.Select(dc => dc.UniqueId));
            Assert.Equal(DeviceClassGuids.NonJitaRemoteManagementDeviceClassGuids, policies[1].NonJitaDeviceClasses.Select(dc => dc.UniqueId));
            foreach (DeviceAccessPolicy policy in policies) {
                Assert.Equal(DeviceClassGuids.JitaDeviceClassGuids, policy.JitaDeviceClasses.Select(dc => dc.UniqueId));
                foreach (JitaDeviceClass dc in policy.JitaDeviceClasses) {
                    // Removable media is the only JIT class whose defaults are timed, AllowJita
                    // with duration 15; every other JIT class gets AllowFull with -1.
                    Boolean removable = dc.UniqueId == DeviceClassGuids.RemovableMedia;
                    Assert.Equal(new[] { Admins, Users }, dc.AccessControlList.Select(ae => ae.Entity.Sid));
                    Assert.All(dc.AccessControlList.Cast<JitaAccessEntry>(), ae => {
                        Assert.Equal(removable ? DeviceAccessLevel.AllowJita : DeviceAccessLevel.AllowFull, ae.AccessLevel);
                        Assert.Equal(removable ? 15 : -1, ae.JitaDuration);
                    });
                }
                foreach (DeviceClass dc in policy.NonJitaDeviceClasses) {
                    Assert.Equal(new[] { Admins, Users }, dc.AccessControlList.Select(ae => ae.Entity.Sid));
                    Assert.All(dc.AccessControlList, ae => Assert.Equal(DeviceAccessLevel.Allow, ae.AccessLevel));
                }
                Assert.True(policy.IsDefaultJitaPolicy);
            }
        }

        [Fact]
        public void AnEditedViewOfAUserOrGroupMergesBackIntoThePolicy() {
            Device device;
            DeviceAccessPolicy policy = PolicyWithDevice(out device);
            User user = NewUser();

            // With no entries of their own, the user's view shows the CD/DVD default as an
            // inherited AllowFull entry.
            DeviceAccessPolicy userView = policy.GetPolicy(user);
            JitaDeviceClass cdView = userView.JitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.CdDvd);
            Assert.Equal(DeviceAccessLevel.AllowFull, cdView.AccessControlList[0].AccessLevel);
            Assert.True(cdView.AccessControlList[0].IsInherited);
            cdView.AccessControlList[0].AccessLevel = DeviceAccessLevel.AllowJita;
            ((JitaAccessEntry)cdView.AccessControlList[0]).JitaDuration = 30;

            DeviceAccessPolicy groupView = policy.GetPolicy(Group.NonAdminGroup);
            DeviceClass portsView = groupView.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            // The non-admin group's view of Ports lists COM1 with only the Users entry, whose
            // level is then set to Deny.
            Assert.Equal(Users, portsView.Devices.Single().AccessControlList.Single().Entity.Sid);
            portsView.Devices[0].AccessControlList[0].AccessLevel = DeviceAccessLevel.Deny;

            policy.MergePolicy(userView);
            policy.MergePolicy(groupView);

            // After the merge the CD/DVD list is expected to start with the user's own entry,
            // carrying the edited level and duration 30.
            JitaAccessEntry merged = (JitaAccessEntry)policy.JitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.CdDvd).AccessControlList[0];
            Assert.Equal(user.Sid, merged.Entity.Sid);
            Assert.Equal(DeviceAccessLevel.AllowJita, merged.AccessLevel);
            Assert.Equal(30, merged.JitaDuration);
            Assert.Equal(DeviceAccessLevel.Deny, device.AccessControlList.Single(ae => ae.Entity.Sid == Users).AccessLevel);
            Assert.Equal(DeviceAccessLevel.Deny, policy.GetPolicy(user).NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports).Devices[0].AccessControlList[0].AccessLevel);

            // Resetting the user's devices to the class level merges back as well.
            DeviceAccessPolicy resetView = policy.GetPolicy(user);
            // ResetToSimplePolicy is a command run on the user's Ports view; merging that view
            // must bring the user's COM1 entry back to the class level Allow.
            resetView.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports).ResetToSimplePolicy.Execute(null);
            policy.MergePolicy(resetView);
            Assert.Equal(DeviceAccessLevel.Allow, policy.GetPolicy(user).NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports).Devices[0].AccessControlList[0].AccessLevel);
        }

        [Fact]
        public void GroupWideChangesSetAndClearEntriesForTheGroupAndItsUsers() {
            Device device;
            DeviceAccessPolicy policy = PolicyWithDevice(out device);
            User user = NewUser(), admin = NewUser(true);
            JitaDeviceClass cd = policy.JitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.CdDvd);
            // Individual Deny entries for a user and an admin on CD/DVD, and for the user on COM1
            // and the first non-JIT class, give the group-wide calls below something to set and
            // clear.
            cd.AccessControlList.Add(new JitaAccessEntry { Entity = user, AccessLevel = DeviceAccessLevel.Deny });
            cd.AccessControlList.Add(new JitaAccessEntry { Entity = admin, AccessLevel = DeviceAccessLevel.Deny });
            device.AccessControlList.Add(new AccessEntry { Entity = user, AccessLevel = DeviceAccessLevel.Deny });
            policy.NonJitaDeviceClasses[0].AccessControlList.Add(new AccessEntry { Entity = user, AccessLevel = DeviceAccessLevel.Deny });

            policy.SetDeviceAccessForGroup(device, Group.AdminGroup, DeviceAccessLevel.Deny);
            Assert.Equal(DeviceAccessLevel.Deny, device.AccessControlList.Single(ae => ae.Entity.Sid == Admins).AccessLevel);

            // The Users entry takes AllowJita with duration 15, which the passed entry does not
            // set, and the non-admin user's own CD/DVD entry goes while the admin's stays, leaving
            // Admins, Users, admin.
            policy.SetJitaDeviceClassAccessForGroup(cd, Group.NonAdminGroup, new JitaAccessEntry { AccessLevel = DeviceAccessLevel.AllowJita });
            Assert.Equal(new[] { Admins, Users, admin.Sid }, cd.AccessControlList.Select(ae => ae.Entity.Sid));
            Assert.Equal(DeviceAccessLevel.AllowJita, cd.AccessControlList[1].AccessLevel);
            Assert.Equal(15, ((JitaAccessEntry)cd.AccessControlList[1]).JitaDuration);

            // Clearing the admin group's entries under COM1's class removes its COM1 entry and
            // leaves only the user's.
            policy.RemoveDeviceAccessEntries(device.Parent, Group.AdminGroup);
            Assert.Equal(new[] { user.Sid }, device.AccessControlList.Select(ae => ae.Entity.Sid));

            policy.Reset(user);
            Assert.Empty(device.AccessControlList);
            Assert.Equal(new[] { Admins, Users }, policy.NonJitaDeviceClasses[0].AccessControlList.Select(ae => ae.Entity.Sid));
            policy.Reset(admin);
            Assert.Equal(new[] { Admins, Users }, cd.AccessControlList.Select(ae => ae.Entity.Sid));
        }

        [Fact]
        public void WarningsAndSimplePolicyChecksFollowUserAndDeviceEntries() {
            Device device;
            DeviceAccessPolicy policy = PolicyWithDevice(out device);
            User user = NewUser();
            // Called for its effect: it sets the IsSimplePolicy value read next, so it must be
            // repeated after entries change.
            policy.IsSimpleSystemPolicy();
            Assert.True(policy.IsSimplePolicy);
            Assert.True(policy.GetPolicy(user).IsSimplePolicy);

            // A group Deny on COM1 plus an Allow for one of its members are what CheckForWarnings
            // is expected to flag, on the group and on the user.
            device.AccessControlList.Add(new AccessEntry { Entity = Group.NonAdminGroup, AccessLevel = DeviceAccessLevel.Deny });
            device.AccessControlList.Add(new AccessEntry { Entity = user, AccessLevel = DeviceAccessLevel.Allow });
            Group.NonAdminGroup.Members.Add(user);
            try {
                policy.CheckForWarnings();
                Assert.False(Group.AdminGroup.IsWarningMessagePresent);
                Assert.Equal(Resources.WarningGroupHasIndividualDevicePolicy, Group.NonAdminGroup.WarningMessage);
                Assert.Equal(Resources.WarningUserHasOwnPolicy, user.WarningMessage);
            } finally {
                Group.NonAdminGroup.Members.Remove(user);
            }
            policy.IsSimpleSystemPolicy();
            // Device-level entries are expected to end simplicity for the policy and for the
            // user's view, while the JIT classes stay default.
            Assert.False(policy.IsSimplePolicy);
            Assert.False(policy.GetPolicy(user).IsSimplePolicy);
            Assert.True(policy.IsDefaultJitaPolicy);

            // Since AllowFull here must break the default, the second JIT class is the
            // removable-media one, whose default is AllowJita.
            policy.JitaDeviceClasses[1].AccessControlList[0].AccessLevel = DeviceAccessLevel.AllowFull;
            Assert.False(policy.IsDefaultJitaPolicy);

            DeviceAccessPolicy simple = policy.GetPolicy(Group.NonAdminGroup);
            simple.NonJitaDeviceClasses.Add(new DeviceClass { UniqueId = DeviceClassGuids.Usb });
            // MakeSimple, given the policy's warnings, must reduce the class set to the simple
            // list, compared ignoring order, with every device removed.
            simple.MakeSimple(policy.CheckForSimplePolicyWarnings());
            Assert.Equal(DeviceClassGuids.NonJitaSimpleDeviceClassGuids.OrderBy(g => g), simple.NonJitaDeviceClasses.Select(dc => dc.UniqueId).OrderBy(g => g));
            Assert.All(simple.NonJitaDeviceClasses, dc => Assert.Empty(dc.Devices));
            Assert.Equal(new[] { DeviceClassGuids.Ports }, simple.NonJitaDeviceClasses.Where(dc => dc.IsWarningMessagePresent).Select(dc => dc.UniqueId));
        }

        [Fact]
        public void UpdateFromConfigurationAddsTheMachinesClassesAndDevicesAndKeepsEntries() {
            Device device;
            DeviceAccessPolicy policy = PolicyWithDevice(out device);
            device.AccessControlList.Add(new AccessEntry { Entity = Group.NonAdminGroup, AccessLevel = DeviceAccessLevel.Deny });
            MachineConfiguration machine = new MachineConfiguration();
            DeviceClass ports = new DeviceClass { UniqueId = DeviceClassGuids.Ports, DisplayName = "Ports (COM & LPT)" };
            ports.Devices.Add(new Device { UniqueId = "COM1", DisplayName = "COM1", Parent = ports });
            ports.Devices.Add(new Device { UniqueId = "COM2", DisplayName = "COM2", Parent = ports });
            DeviceClass usb = new DeviceClass { UniqueId = DeviceClassGuids.Usb, DisplayName = "USB" };
            // The machine reports COM1 again, a new COM2 and a USB class.
            machine.NonJitaDeviceClasses.AddRange(new[] { ports, usb });

            policy.UpdateFromConfiguration(machine);

            DeviceClass policyPorts = policy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            Assert.Equal(new[] { "COM1", "COM2" }, policyPorts.Devices.Select(d => d.DisplayName));
            // The policy keeps its own COM1 object and reparents the new COM2 to its own Ports
            // class rather than the machine's.
            Assert.Same(device, policyPorts.Devices[0]);
            Assert.Same(policyPorts, policyPorts.Devices[1].Parent);
            Assert.Equal(DeviceAccessLevel.Deny, device.AccessControlList.Single().AccessLevel);
            Assert.Equal(2, policyPorts.AccessControlList.Count);
            // The machine's USB class object is expected in the policy, and the update gives it an
            // icon.
            Assert.Contains(usb, policy.NonJitaDeviceClasses);
            Assert.NotNull(usb.Icon);
        }
    }
}
