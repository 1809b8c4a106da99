/*
 * Round-trips device access policies through the registry storage adapter and checks what Load
 * builds from registry values. xUnit makes a new instance for every test, and the constructor
 * clears the service key, so each case starts from an empty store. Saving goes through one adapter
 * and loading through a fresh one, so a passing result must come from what was written to the
 * registry and not from the saving instance. Other cases merge a per-group view back into a loaded
 * policy, load hand-written SDDL and JITA values, and check how SetManagementMode adds or drops
 * the system page plugin key.
 */
using System;
using System.Linq;
using DRARORO.DeviceAccessManager;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests.Core {
    // The adapter keeps the policy in Mono's registry (HKLM under MONO_REGISTRY_PATH).
    public class RegistryStorageAdapterTests {
        /// <summary>
        /// Admins and Users are the SIDs the tests expect for Group.AdminGroup and
        /// Group.NonAdminGroup. UserSid is an account SID, which Load turns into a User entity.
        /// </summary>
        const String Admins = "S-1-5-32-544", Users = "S-1-5-32-545", UserSid = "S-1-5-21-7-7-7-1001";

        public RegistryStorageAdapterTests() {
            // Passing false makes the delete do nothing when the key does not exist yet.
            Registry.LocalMachine.DeleteSubKeyTree(TestRegistry.Service, false);
        }

        /// <summary>
        /// The two adapter instances are separate, so the loaded policy can only reflect what is in
        /// the registry.
        /// </summary>
        static DeviceAccessPolicy SavedAndLoaded(DeviceAccessPolicy policy) {
            new RegistryStorageAdapter().Save(policy);
            return new RegistryStorageAdapter().Load();
        }

        /// <summary>
        /// Flattens an access list into "sid level duration" strings so lists can be compared as
        /// sequences. For a plain AccessEntry the null-conditional yields null, which concatenates
        /// as empty, so the string ends in a space, e.g. "S-1-5-32-545 Deny ".
        /// </summary>
        static String[] Entries(AccessResource resource) {
            return resource.AccessControlList.Select(ae => ae.Entity.Sid + " " + ae.AccessLevel + " " + ((ae as JitaAccessEntry)?.JitaDuration)).ToArray();
        }

        [Fact]
        public void SavedPolicyLoadsBackInANewAdapter() {
            DeviceAccessPolicy policy = DeviceAccessPolicy.SystemDefaultPolicy;
            JitaDeviceClass cd = policy.JitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.CdDvd);
            // The new user entry goes to the front and shifts every default entry down by one.
            cd.AccessControlList.Insert(0, new JitaAccessEntry { Entity = new User { Sid = UserSid }, AccessLevel = DeviceAccessLevel.AllowJita, JitaDuration = 30 });
            // Because of that insert, index 2 is the entry that was second in the default list.
            cd.AccessControlList[2].AccessLevel = DeviceAccessLevel.AllowReadOnly;
            DeviceClass ports = policy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            ports.AccessControlList[1].AccessLevel = DeviceAccessLevel.Deny;
            // The device gets both a Parent and a place in the class's Devices list, and the
            // device comparison below checks that its display name and entries come back.
            Device com1 = new Device { UniqueId = "COM1", DisplayName = @"ACPI\PNP0501\1", Parent = ports };
            com1.AccessControlList.Add(new AccessEntry { Entity = Group.NonAdminGroup, AccessLevel = DeviceAccessLevel.Allow });
            ports.Devices.Add(com1);
            // Only the passthrough drive is expected after the round trip; F: is saved without the
            // flag and does not reappear.
            policy.Drives.Add(new Drive { DriveLetter = @"E:\", IsPassthrough = true });
            policy.Drives.Add(new Drive { DriveLetter = @"F:\" });
            policy.Revision = 6;
            policy.IsManagedCentrally = true;

            DeviceAccessPolicy loaded = SavedAndLoaded(policy);

            // Ids are sorted before comparing, so the test does not depend on the order in which
            // Load returns classes.
            Assert.Equal(policy.JitaDeviceClasses.Select(dc => dc.UniqueId).OrderBy(g => g), loaded.JitaDeviceClasses.Select(dc => dc.UniqueId).OrderBy(g => g));
            Assert.Equal(policy.NonJitaDeviceClasses.Select(dc => dc.UniqueId).OrderBy(g => g), loaded.NonJitaDeviceClasses.Select(dc => dc.UniqueId).OrderBy(g => g));
            foreach (DeviceClass dc in policy.JitaDeviceClasses.Concat(policy.NonJitaDeviceClasses)) {
                // Single also checks that each class id comes back exactly once across the JITA
                // and non-JITA lists.
                DeviceClass loadedClass = loaded.JitaDeviceClasses.Concat(loaded.NonJitaDeviceClasses).Single(l => l.UniqueId == dc.UniqueId);
                Assert.Equal(Entries(dc), Entries(loadedClass));
                // Devices are compared in list order, each as its display name followed by its
                // joined entries.
                Assert.Equal(dc.Devices.Select(d => d.DisplayName + String.Join(",", Entries(d))), loadedClass.Devices.Select(d => d.DisplayName + String.Join(",", Entries(d))));
            }
            // The account SID inserted at the front must be rebuilt as a User, not as a Group.
            Assert.IsType<User>(loaded.JitaDeviceClasses.Single(dc => dc.UniqueId == DeviceClassGuids.CdDvd).AccessControlList[0].Entity);
            Assert.Equal(new[] { @"E:\" }, loaded.Drives.Select(d => d.DriveLetter));
            Assert.True(loaded.Drives[0].IsPassthrough);
            Assert.Equal(6, loaded.Revision);
            Assert.True(loaded.IsManagedCentrally);
            // Revision and the management flag can also be read straight from a new adapter,
            // without calling Load.
            Assert.Equal(6, new RegistryStorageAdapter().StoredPolicyRevision);
            Assert.True(new RegistryStorageAdapter().IsManagedCentrally);

            // Clearing the only passthrough flag and saving again leaves no drives in the loaded
            // policy.
            policy.Drives[0].IsPassthrough = false;
            Assert.Empty(SavedAndLoaded(policy).Drives);
        }

        [Fact]
        public void EditsOfAGroupsViewMergeIntoTheDevicesLoadedFromTheRegistry() {
            // Two port devices are saved and loaded first, and each carries only an Admins entry.
            DeviceAccessPolicy policy = DeviceAccessPolicy.SystemDefaultPolicy;
            DeviceClass ports = policy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            foreach (String name in new[] { "COM1", "COM2" }) {
                Device device = new Device { UniqueId = name, DisplayName = name, Parent = ports };
                device.AccessControlList.Add(new AccessEntry { Entity = Group.AdminGroup, AccessLevel = DeviceAccessLevel.Allow });
                ports.Devices.Add(device);
            }
            DeviceAccessPolicy loaded = SavedAndLoaded(policy);

            // In the non-admin group's view, the second device's entry at index 0 is that group's
            // entry, even though the saved device held only Admins.
            DeviceAccessPolicy view = loaded.GetPolicy(Group.NonAdminGroup);
            view.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports).Devices[1].AccessControlList[0].AccessLevel = DeviceAccessLevel.Deny;
            // After the merge, the untouched first device still has only its Admins entry, while
            // the edited one gains a Users entry set to Deny.
            loaded.MergePolicy(view);

            DeviceClass loadedPorts = loaded.NonJitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.Ports);
            Assert.Equal(new[] { Admins }, loadedPorts.Devices[0].AccessControlList.Select(ae => ae.Entity.Sid));
            Assert.Equal(DeviceAccessLevel.Deny, loadedPorts.Devices[1].AccessControlList.Single(ae => ae.Entity.Sid == Users).AccessLevel);
        }

        [Fact]
        public void LoadReadsTheStoredSddlAndSkipsWhatIsNotAClassEntry() {
            // Value names use the braced, upper-case form of the class GUID, and a suffix after
            // the GUID names a device of that class.
            String ports = DeviceClassGuids.Ports.ToString("B").ToUpperInvariant(), cd = DeviceClassGuids.CdDvd.ToString("B").ToUpperInvariant();
            using (RegistryKey cache = Registry.LocalMachine.CreateSubKey(TestRegistry.Service + @"\Devices\Cache"))
            using (RegistryKey jita = Registry.LocalMachine.CreateSubKey(TestRegistry.Service + @"\Devices\JITA")) {
                // Each ACE becomes one entry, in order, and the SID decides between a User and a
                // Group entity.
                cache.SetValue(ports, "D:(A;;0x001f01ff;;;" + UserSid + ")(D;;0x001f01ff;;;" + Users + ")");
                cache.SetValue(ports + "COM1", "D:(D;;0x001f01ff;;;" + Admins + ")");
                // The two Admins ACEs collapse into a single AllowReadOnly entry.
                cache.SetValue(cd, "D:(D;;0x001f01ff;;;" + Users + ")(A;;0x001200a9;;;" + Admins + ")(D;;0x000d0156;;;" + Admins + ")");
                // This device value under the cd class is not loaded, and the class comes back
                // with no devices.
                cache.SetValue(cd + "DVD1", "D:(D;;0x001f01ff;;;" + Users + ")");
                // With this JITA value the class loads as a JitaDeviceClass. Its Users entry
                // becomes AllowJita with duration 0, and its Admins entry keeps duration -1.
                jita.SetValue(cd, "(" + Users + ",E=t,D=0,X=f)(" + Admins + ",E=f,D=0,X=f)");
                // The empty DACL, the name that is not a GUID and the Root value all produce no
                // class, which the Single calls below check.
                cache.SetValue(DeviceClassGuids.Usb.ToString("B"), "D:");
                cache.SetValue("not a class", "D:(A;;0x001f01ff;;;" + Users + ")");
                cache.SetValue(SpecialRegValueNames.Root, "D:(A;;0x001f01ff;;;S-1-1-0)");
            }

            // Load works on values written directly, with no prior Save.
            DeviceAccessPolicy loaded = new RegistryStorageAdapter().Load();

            DeviceClass loadedPorts = loaded.NonJitaDeviceClasses.Single();
            Assert.Equal(DeviceClassGuids.Ports, loadedPorts.UniqueId);
            // Non-JITA entries end in a space because Entries appends an empty duration.
            Assert.Equal(new[] { UserSid + " Allow ", Users + " Deny " }, Entries(loadedPorts));
            Assert.IsType<User>(loadedPorts.AccessControlList[0].Entity);
            Assert.IsType<Group>(loadedPorts.AccessControlList[1].Entity);
            Assert.Equal(new[] { "COM1" }, loadedPorts.Devices.Select(d => d.DisplayName));
            Assert.Equal(new[] { Admins + " Deny " }, Entries(loadedPorts.Devices[0]));
            JitaDeviceClass loadedCd = loaded.JitaDeviceClasses.Single();
            Assert.Equal(new[] { Users + " AllowJita 0", Admins + " AllowReadOnly -1" }, Entries(loadedCd));
            Assert.Empty(loadedCd.Devices);
        }

        [Fact]
        public void SetManagementModeAddsTheSystemPageWhenManagedLocallyAndRemovesItWhenManagedCentrally() {
            // With no plugins key at all, SetManagementMode creates nothing.
            String plugins = TestRegistry.Plugins;
            Registry.LocalMachine.DeleteSubKeyTree(plugins, false);
            DeviceAccessPolicy policy = new DeviceAccessPolicy();
            policy.SetManagementMode();
            Assert.Null(Registry.LocalMachine.OpenSubKey(plugins));

            // Once the plugins key exists, a locally managed policy gets the system page subkey,
            // holding its class, its code base and Elevation set to 1.
            Registry.LocalMachine.CreateSubKey(plugins).Dispose();
            policy.SetManagementMode();
            using (RegistryKey page = Registry.LocalMachine.OpenSubKey(plugins + @"\DRARORO.DeviceAccessManager.System")) {
                Assert.Equal("DRARORO.DeviceAccessManager.SystemPageNode", page.GetValue("Class"));
                Assert.EndsWith("DRARORO.DeviceAccessManager.ClientSecurityPlugin.dll", (String)page.GetValue("CodeBase"));
                Assert.Equal(1, page.GetValue("Elevation"));
            }

            // Switching to central management removes that subkey but keeps the plugins key
            // itself.
            policy.IsManagedCentrally = true;
            policy.SetManagementMode();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(plugins)) {
                Assert.Empty(key.GetSubKeyNames());
            }
        }
    }
}
