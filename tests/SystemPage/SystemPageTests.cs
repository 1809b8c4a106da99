/*
 * Drives the System page view model against a stored device access policy and a hand-built machine
 * configuration. Each test gets a fresh instance, so the constructor clears the service key, saves
 * a default policy with alice denied Bluetooth, and describes a machine with an administrator,
 * alice, drive E: and a modem class. LoadedPage builds a TestPage over the shared TestFactory and
 * loads it. The tests then check loading, saving, merging of edits, refresh and switching the
 * engine on and off. Dispose clears the static groups that the page fills.
 */
using System;
using System.Linq;
using DRARORO.DeviceAccessManager;
using Microsoft.Win32;
using Xunit;
using Resources = DRARORO.DeviceAccessManager.Strings.Properties.Resources;

namespace Security.Tests.SystemPage {
    public class SystemPageTests : IDisposable {
        const string AliceSid = "S-1-5-21-1-2-3-1001";
        readonly TestFactory factory = new TestFactory();
        readonly MachineConfiguration machine = new MachineConfiguration();
        readonly Guid modems = DeviceClassGuids.Modems;

        public SystemPageTests() {
            // The false argument means no error is raised if the key is absent. Deleting it keeps
            // a policy saved by an earlier test from leaking into this one.
            Registry.LocalMachine.DeleteSubKeyTree(TestRegistry.Service, false);
            // Stored: the default policy with alice denied Bluetooth devices.
            DeviceAccessPolicy stored = DeviceAccessPolicy.SystemDefaultPolicy;
            BluetoothClass(stored).AccessControlList.Add(new AccessEntry { Entity = new User { Sid = AliceSid }, AccessLevel = DeviceAccessLevel.Deny });
            // Saved straight through a new adapter, so the page reads this policy from the
            // registry like any other stored policy.
            new RegistryStorageAdapter().Save(stored);

            // The machine: an administrator, alice, drive E: and a modem.
            machine.Users.Add(new User { Sid = "S-1-5-21-1-2-3-500", DisplayName = "admin", DisplayNameAlias = "admin", IsAdmin = true });
            machine.Users.Add(new User { Sid = AliceSid, DisplayName = "alice", DisplayNameAlias = "alice" });
            machine.Drives.Add(new Drive { DriveLetter = @"E:\", DisplayName = @"E:\", IsEditable = true });
            // This class is on the machine but not in the stored policy, so loading has to add it.
            DeviceClass modemClass = new DeviceClass { UniqueId = modems, DisplayName = "Modems" };
            modemClass.Devices.Add(new Device { UniqueId = "MODEM1", DisplayName = "Modem 1", Parent = modemClass });
            machine.NonJitaDeviceClasses.Add(modemClass);
        }

        // The page fills the shared static groups; other tests expect them empty.
        public void Dispose() {
            // Members and warning messages are both reset, because these groups are static and
            // outlive this test instance.
            foreach (Group group in new[] { Group.AdminGroup, Group.NonAdminGroup }) {
                group.Members.Clear();
                group.WarningMessage = string.Empty;
            }
        }

        static DeviceClass BluetoothClass(DeviceAccessPolicy policy) {
            // Single throws unless the policy has exactly one Bluetooth class.
            return policy.NonJitaDeviceClasses.Single(dc => dc.UniqueId == DeviceClassGuids.Bluetooth);
        }

        static DeviceAccessLevel AliceBluetoothLevel(DeviceAccessPolicy policy) {
            // Looks up alice's own entry by SID and throws if she has none or more than one.
            return BluetoothClass(policy).AccessControlList.Single(ace => ace.Entity.Sid == AliceSid).AccessLevel;
        }

        TestPage LoadedPage() {
            var page = new TestPage(factory, machine);
            // Load(true) drops any unsaved edits and reads the stored policy again (see the last
            // Load in the merge test).
            page.Load(true);
            return page;
        }

        [Fact]
        public void LoadBringsTheStoredPolicyUpToDateWithTheMachine() {
            TestPage page = LoadedPage();

            DeviceClass modemClass = page.SystemPolicy.NonJitaDeviceClasses.Single(dc => dc.UniqueId == modems);
            // The modem class is added with entries for the built-in Administrators and Users SIDs
            // only. The SIDs are sorted because the test does not fix the order of the entries.
            Assert.Equal(new[] { "S-1-5-32-544", "S-1-5-32-545" }, modemClass.AccessControlList.Select(ace => ace.Entity.Sid).OrderBy(s => s).ToArray());
            Assert.Equal("Modem 1", modemClass.Devices.Single().DisplayName);
            // Bringing the policy up to date must keep the deny entry saved in the constructor.
            Assert.Equal(DeviceAccessLevel.Deny, AliceBluetoothLevel(page.SystemPolicy));
            Assert.Equal(@"E:\", page.SystemPolicy.Drives.Single().DriveLetter);

            // alice's own entry makes the policy advanced: the tabs list the users under their groups
            Assert.False(page.IsSimpleView);
            Assert.Equal(new[] { "admin", "alice" }, page.Users.Select(u => u.DisplayName).ToArray());
            // The first group lists the group's own SID first and then the administrator user.
            Assert.Equal(new[] { "S-1-5-32-544", "S-1-5-21-1-2-3-500" }, page.Groups[0].Members.Select(m => m.Sid).ToArray());
            Assert.Equal("S-1-5-32-544", page.CurrentEntity.Sid);
            Assert.Contains(page.DeviceClasses, dc => dc.UniqueId == modems);
            Assert.Equal(2, page.JitaDeviceClasses.Count);
            // TestRuntime starts disabled, so the button offers to switch the engine on.
            Assert.Equal(Resources.SwitchDeviceAccessManagerOn, page.SwitchOnOffText);
            Assert.False(page.IsDirty);
        }

        [Fact]
        public void SaveStoresThePolicyAndClearsTheChanges() {
            TestPage page = LoadedPage();
            // Read before saving; a save is expected to raise the revision by exactly one.
            int revision = factory.Storage.StoredPolicyRevision;

            // Calling with false is expected to leave drive E: stored as pass-through.
            page.ChangeDriveStatus(page.SystemPolicy.Drives.Single(), false);
            Assert.True(page.IsDirty);
            page.Save();

            Assert.False(page.IsDirty);
            DeviceAccessPolicy stored = new RegistryStorageAdapter().Load();
            Assert.Equal(revision + 1, stored.Revision);
            Assert.True(stored.Drives.Single(d => d.DriveLetter == @"E:\").IsPassthrough);
            // The modem class added during loading is written out by the save as well.
            Assert.Contains(stored.NonJitaDeviceClasses, dc => dc.UniqueId == modems);
        }

        [Fact]
        public void EditsAreMergedOnSelectingAnotherEntityKeptOnRefreshAndDroppedOnCancel() {
            TestPage page = LoadedPage();
            page.CurrentTab = 1;
            page.CurrentEntity = page.Users.Single(u => u.Sid == AliceSid);

            // what the view does on a changed access level of alice's Bluetooth class
            BluetoothClass(page.CurrentPolicy).AccessControlList[0].AccessLevel = DeviceAccessLevel.Allow;
            page.IsDirty = true;
            // Selecting another entity merges the pending edit into SystemPolicy.
            page.CurrentEntity = page.Groups[1].Members[0];
            Assert.Equal(DeviceAccessLevel.Allow, AliceBluetoothLevel(page.SystemPolicy));

            // Load(false) keeps edits that were already merged.
            page.Load(false);
            Assert.Equal(DeviceAccessLevel.Allow, AliceBluetoothLevel(page.SystemPolicy));

            // an edit not merged yet is dropped too
            page.CurrentEntity = page.Users.Single(u => u.Sid == AliceSid);
            BluetoothClass(page.CurrentPolicy).AccessControlList[0].AccessLevel = DeviceAccessLevel.Allow;
            page.IsDirty = true;
            // Load(true) throws away the edit that was never merged and clears the dirty flag.
            page.Load(true);
            Assert.Equal(DeviceAccessLevel.Deny, AliceBluetoothLevel(page.SystemPolicy));
            Assert.False(page.IsDirty);
        }

        [Fact]
        public void RefreshShowsTheDrivesTheMachineGained() {
            TestPage page = LoadedPage();
            // The old collection is kept so the test can check that Refresh replaces it instead of
            // changing it in place.
            var shown = page.Drives;

            machine.Drives.Add(new Drive { DriveLetter = @"F:\", DisplayName = @"F:\", IsEditable = true });
            // TestPage returns the same machine object, so the drive added above appears when the
            // configuration is read again.
            page.Refresh.Execute(null);

            Assert.NotSame(shown, page.Drives);
            Assert.Equal(new[] { @"E:\", @"F:\" }, page.Drives.Select(d => d.DriveLetter).ToArray());
        }

        [Fact]
        public void SwitchOnOffSwitchesTheEngineAndAuditsEachSwitch() {
            TestPage page = LoadedPage();

            // The button text follows CurrentStatus, which TestRuntime takes from IsEnabled.
            page.SwitchOnOff.Execute(null);
            Assert.True(factory.TestRuntime.IsEnabled);
            Assert.Equal(Resources.SwitchDeviceAccessManagerOff, page.SwitchOnOffText);
            page.SwitchOnOff.Execute(null);

            Assert.False(factory.TestRuntime.IsEnabled);
            // Each switch is audited once, in order: first on, then off.
            Assert.Equal(new[] { true, false }, factory.TestAudit.Switches.ToArray());
            Assert.Equal(Resources.SwitchDeviceAccessManagerOn, page.SwitchOnOffText);
        }
    }
}
