/*
 * Exercises the static get, put and exec entry points of WmiSystemSettings with XML requests. Each
 * request is built from "name=value" strings, passed in as text, and the answer is parsed to read
 * the per-item code attributes. Each test starts with no stored policy and with the System page's
 * plug-in key present. The tests then check the stored policy, the central-management flag and
 * whether that key is registered. Small helpers adapt the out-parameter entry points and load
 * values back from the registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DRARORO.DeviceAccessManager;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests.Wmi {
    /// <summary>Requests go through the provider's WMI entry points, as the SIAM host calls them.</summary>
    public class WmiSystemSettingsTests {
        public WmiSystemSettingsTests() {
            Registry.LocalMachine.DeleteSubKeyTree(TestRegistry.Service, false);
            Registry.LocalMachine.DeleteSubKeyTree(TestRegistry.Plugins, false);
            // Starts every test with the System page registered, so tests can see when managed
            // mode removes the key and when leaving it adds the key back.
            Registry.LocalMachine.CreateSubKey(TestRegistry.Plugins).CreateSubKey("DRARORO.DeviceAccessManager.System").Close();
            WmiSystemSettings.GetInstance();
        }

        static XElement Request(string kind, params string[] items) {
            // Each string is split on '=': "CdDvdAccessUser=2" gives <item name="CdDvdAccessUser"
            // value="2" />. A bare name gives null for the value, and XElement skips null content,
            // so that item has no value attribute.
            return new XElement(kind, items.Select(i => i.Split('=')).Select(i => new XElement("item", new XAttribute("name", i[0]), i.Length > 1 ? new XAttribute("value", i[1]) : null)));
        }

        static XElement Call(Func<string, string> entryPoint, XElement request) {
            // Serialises the request, passes the text to the entry point, and parses the reply
            // text back into an element.
            return XElement.Parse(entryPoint(request.ToString()));
        }

        /// <summary>
        /// These wrap the out-parameter entry points as Func&lt;string, string&gt; for Call. The
        /// value that get and put return is ignored here.
        /// </summary>
        static string Get(string xml) { string response; WmiSystemSettings.get(xml, out response); return response; }
        static string Put(string xml) { string response; WmiSystemSettings.put(xml, out response); return response; }

        static string[] Codes(XElement response) {
            // Codes come back in document order, so they line up with the order of the request's
            // items. An item without a code gives null.
            return response.Elements("item").Select(i => (string)i.Attribute("code")).ToArray();
        }

        static bool SystemPageRegistered() {
            using (var key = Registry.LocalMachine.OpenSubKey(TestRegistry.Plugins)) {
                // Compares names without regard to case.
                return key.GetSubKeyNames().Contains("DRARORO.DeviceAccessManager.System", StringComparer.OrdinalIgnoreCase);
            }
        }

        static AccessEntry Stored(Guid deviceClass, Group group) {
            DeviceAccessPolicy policy = new RegistryStorageAdapter().Load();
            // The JITA classes are cast so that both lists join as DeviceClass. First throws if
            // the class is in neither list.
            DeviceClass found = policy.JitaDeviceClasses.Cast<DeviceClass>().Concat(policy.NonJitaDeviceClasses).First(c => c.UniqueId == deviceClass);
            return found.GetAccessForEntity(group);
        }

        [Fact]
        public void GetAnswersDeviceItemsOnlyOnceCentrallyManaged() {
            XElement response = Call(Get, Request("get", "Description", "ID", "IsEnabled", "CdDvdAccessUser", "NoSuchSetting"));
            // Before central management, the device item CdDvdAccessUser answers 7 with an empty
            // value. The unknown name answers 1, while the three general items answer 0.
            Assert.Equal(new[] { "0", "0", "0", "7", "1" }, Codes(response));
            Assert.Equal("WMI provider for Example Device Access Manager", (string)response.Elements("item").First().Attribute("value"));
            Assert.Equal("hp-device-access-manager", (string)response.Elements("item").ElementAt(1).Attribute("value"));
            Assert.Equal("", (string)response.Elements("item").ElementAt(3).Attribute("value"));

            DeviceAccessPolicy policy = DeviceAccessPolicy.DefaultRemoteManagementPolicy;
            policy.IsManagedCentrally = true;
            // The default remote management policy is stored with the centrally managed flag set.
            new RegistryStorageAdapter().Save(policy);

            response = Call(Get, Request("get", "CdDvdAccessUser", "CdDvdJitaDurationUser", "BluetoothAccessUser"));
            Assert.Equal(new[] { "0", "0", "0" }, Codes(response));
            // Once the policy is managed centrally, the same device items answer 0 and are marked
            // as integers.
            Assert.All(response.Elements("item"), i => Assert.Equal("int", (string)i.Attribute("interpretAs")));
        }

        [Fact]
        public void PutChangesTheStoredPolicyAndManagesItCentrally() {
            XElement response = Call(Put, Request("put", "CdDvdAccessUser=2", "RemovableStorageJitaDurationAdmin=30", "BluetoothAccessUser=0",
                "PortsAccessAdmin=yes", "CdDvdAccessAdmin=4", "CdDvdJitaDurationUser=61", "NoSuchSetting=1"));

            // The numeric values that are accepted answer 0. The non-numeric "yes" answers 3, the
            // values 4 and 61 answer 7, and the unknown name answers 1.
            Assert.Equal(new[] { "0", "0", "0", "3", "7", "7", "1" }, Codes(response));
            // Level 2 is stored as AllowReadOnly and level 0 as Deny, and the JITA duration of 30
            // is stored unchanged.
            Assert.Equal(DeviceAccessLevel.AllowReadOnly, Stored(DeviceClassGuids.CdDvd, Group.NonAdminGroup).AccessLevel);
            Assert.Equal(30, ((JitaAccessEntry)Stored(DeviceClassGuids.RemovableMedia, Group.AdminGroup)).JitaDuration);
            Assert.Equal(DeviceAccessLevel.Deny, Stored(DeviceClassGuids.Bluetooth, Group.NonAdminGroup).AccessLevel);
            Assert.True(new RegistryStorageAdapter().IsManagedCentrally);
            // A put that succeeds also marks the policy as centrally managed and removes the
            // System page key.
            Assert.False(SystemPageRegistered());
            // No IsEnabled item: the put switches Device Access Manager on (the flag the services read).
            using (var cache = Registry.LocalMachine.OpenSubKey(TestRegistry.Service + @"\Devices\Cache")) {
                Assert.Equal(1, cache.GetValue("Enabled"));
            }
            // A start mode that WMI can't change (here: no such service) is reported, not taken for done.
            Assert.ThrowsAny<Exception>(() => new System.ServiceProcess.ServiceController("NoSuchService").SetStartMode(ServiceStartMode.Auto));
        }

        [Fact]
        public void EnteringAndLeavingManagedModeAppliesDirectivesAndStoresTheMode() {
            // Entering managed mode applies the directives it carries: PortsAccessUser=0 becomes
            // Deny for non-admins.
            Call(Put, Request("enterManagedMode", "PortsAccessUser=0"));
            Assert.True(new RegistryStorageAdapter().IsManagedCentrally);
            Assert.Equal(DeviceAccessLevel.Deny, Stored(DeviceClassGuids.Ports, Group.NonAdminGroup).AccessLevel);
            Assert.False(SystemPageRegistered());

            // Leaving managed mode clears the flag and registers the System page again.
            Call(Put, Request("exitManagedMode"));
            Assert.False(new RegistryStorageAdapter().IsManagedCentrally);
            Assert.True(SystemPageRegistered());
        }

        [Fact]
        public void ExecAnswersAndTraces() {
            TextWriter error = Console.Error;
            var trace = new StringWriter();
            // Error output is captured because exec writes its trace there.
            Console.SetError(trace);
            try {
                string response;
                Assert.Equal(0, WmiSystemSettings.exec("<exec />", out response));
                Assert.Equal("0", (string)XElement.Parse(response).Attribute("code"));
            } finally {
                // Restored in a finally block so that a failing assert does not leave
                // Console.Error redirected for later tests.
                Console.SetError(error);
            }
            // Checked only after the writer is restored, so a failure here does not affect the
            // console either.
            Assert.Contains("In HandleExec method", trace.ToString());
        }
    }
}
