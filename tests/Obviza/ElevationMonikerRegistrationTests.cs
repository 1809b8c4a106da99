/*
 * Registers and unregisters a COM class for elevation in the local machine registry and checks the
 * keys and values written. The CLSID key path comes from the Guid attribute on the nested server
 * class. The constructor and Dispose both clear the three keys, so each test starts and ends
 * without them. Registration reads a branding DLL path and fails without it, so the success case
 * writes that value first.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32;
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    // Mono keeps HKEY_LOCAL_MACHINE in the folder MONO_REGISTRY_PATH names.
    public class ElevationMonikerRegistrationTests : IDisposable
    {
        private const string BrandingKey = @"Software\NorteNor\Branding\Common";
        private const string ClsidKey = @"Software\Classes\CLSID\{5f0c2d51-6d7e-4a58-9b0e-3c1f6a2e7b90}";
        private const string AppIdKey = @"Software\Classes\AppID\{0647c61a-6050-4659-ba49-605b8a50f663}";

        /// <summary>
        /// This attribute fixes the CLSID under which registration writes, and it matches ClsidKey.
        /// </summary>
        [Guid("5F0C2D51-6D7E-4A58-9B0E-3C1F6A2E7B90")]
        private class ElevatedServer : ElevationMonikerBase
        {
        }

        public ElevationMonikerRegistrationTests()
        {
            // Running the cleanup up front as well means a test never sees keys left by an earlier
            // run.
            Dispose();
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(BrandingKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(ClsidKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(AppIdKey, false);
        }

        [Fact]
        public void RegistrationWritesAndRemovesItsKeys()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(BrandingKey))
            {
                key.SetValue("DLLPath", @"C:\Branding.dll");
            }

            ElevationMonikerBase.Register(typeof(ElevatedServer));
            // The registration also needs this call, which supplies the command line stored under
            // LocalServer32.
            ElevationMonikerRegistration.RegisterForElevationOutOfProc(typeof(ElevatedServer), @"C:\Server.exe -mode:OutOfProc");

            using (var appId = Registry.LocalMachine.OpenSubKey(AppIdKey))
            {
                Assert.Equal("", appId.GetValue("DllSurrogate"));
                // The stored permission is binary, so both sides are parsed and compared as SDDL
                // text.
                var permission = new RawSecurityDescriptor((byte[])appId.GetValue("AccessPermission"), 0);
                var expected = new RawSecurityDescriptor("O:BAG:BAD:(A;;0x3;;;IU)(A;;0x3;;;SY)");
                Assert.Equal(expected.GetSddlForm(AccessControlSections.All), permission.GetSddlForm(AccessControlSections.All));
            }
            using (var clsid = Registry.LocalMachine.OpenSubKey(ClsidKey))
            {
                Assert.Equal("{0647c61a-6050-4659-ba49-605b8a50f663}", clsid.GetValue("AppID"));
                // Localized strings are resource references built from the branding DLL path in
                // the form "@path,-id".
                Assert.Equal(@"@C:\Branding.dll,-103", clsid.GetValue("LocalizedString"));
                Assert.Equal(@"C:\Server.exe -mode:OutOfProc", clsid.OpenSubKey("LocalServer32").GetValue(""));
                Assert.Equal(1, clsid.OpenSubKey("Elevation").GetValue("Enabled"));
                Assert.Equal(@"@C:\Branding.dll,-108", clsid.OpenSubKey("Elevation").GetValue("IconReference"));
            }

            // Unregister removes the CLSID key but leaves the AppID key in place.
            ElevationMonikerBase.Unregister(typeof(ElevatedServer));

            Assert.Null(Registry.LocalMachine.OpenSubKey(ClsidKey));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(AppIdKey));
        }

        [Fact]
        public void RegistrationNeedsTheBrandingDll()
        {
            // Without the branding value, Register throws and leaves no CLSID key behind.
            Assert.Throws<InvalidOperationException>(() => ElevationMonikerBase.Register(typeof(ElevatedServer)));
            Assert.Null(Registry.LocalMachine.OpenSubKey(ClsidKey));
        }
    }
}
