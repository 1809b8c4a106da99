/*
 * Writes and removes the machine-wide registry entries that let a COM class be created elevated.
 * Registering adds an AppID key with an empty DllSurrogate and a binary access permission. It also
 * links the class's CLSID key to that AppID, adds a display string, and adds an Elevation subkey
 * that enables elevation and sets an icon. The out-of-process variant swaps the class's
 * InprocServer32 entry for a LocalServer32 command line. ElevationMoniker's Create checks for that
 * entry to pick the process-launching path. Every method logs to the console and rethrows any
 * failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace NorteNor.OBVIZA
{
    // 1. Class that implements interface is in-process non-elevated; 
    // 2. Implemented class has registered proxy/stub dll that provides IUnknown, IDispatch and IFactory implementations;  
    // 3. Client creates object using ElevationMoniker;
    // 4. Object is elevated and runs in surrogate process COMServer.exe;
    // 5. COM wraps proxy for interface using proxy/stub dll;
    // 6. Client is proxy connected to server's stub and able to exchange data.

    public static class ElevationMonikerRegistration
    {
        /// <summary>
        /// Shared by every class registered through the one-argument overload, so unregistering one
        /// class leaves this AppID in place.
        /// </summary>
        public static readonly Guid AppId = new Guid("0647C61A-6050-4659-BA49-605B8A50F663");
        /// <summary>
        /// The server executable is expected beside this assembly; a null directory leaves only the
        /// bare file name.
        /// </summary>
        public static readonly string OutOfProcPath = Path.Combine(Path.GetDirectoryName(typeof(ElevationMonikerRegistration).Assembly.Location) ?? string.Empty, @"NorteNor.OBVIZA.Console.exe");

        public static void RegisterForElevation(Type type)
        {
            string dllPath;
            using (var skey = Registry.LocalMachine.OpenSubKey(@"Software\NorteNor\Branding\Common", false))
            {
                if (skey == null)
                {
                    var exception = new InvalidOperationException("Branding DLL is not found");
                    Console.WriteLine(exception.Message);
                    // A missing branding key is both printed and thrown, so console-based
                    // registration shows the reason.
                    throw exception;
                }
                // The branding DLL path feeds both indirect resource references below, in the form
                // "@path,-id". For example, a path of C:\b.dll gives "@C:\b.dll,-103".
                dllPath = (string)skey.GetValue("DLLPath");
            }
            RegisterForElevation(type, AppId, $@"@{dllPath},-103", $@"@{dllPath},-108");
        }

        public static void RegisterForElevation(Type type, Guid appId, string localizedString, string iconReference)
        {
            try
            {
                if (type == null) throw new ArgumentNullException(nameof(type));
                if (appId == Guid.Empty) throw new ArgumentException("Value cannot be empty.", nameof(appId));
                if (string.IsNullOrWhiteSpace(localizedString)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(localizedString));
                if (string.IsNullOrWhiteSpace(iconReference)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(iconReference));

                var guidAttr = type.GetCustomAttributes(typeof(GuidAttribute), false)
                    .OfType<GuidAttribute>()
                    .FirstOrDefault();
                if (guidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(type));

                // Both ids use the braced "B" format that registry CLSID and AppID key names use.
                var appIdString = $"{appId:B}";
                var clsidString = $"{new Guid(guidAttr.Value):B}";

                Console.WriteLine("RegisterForElevation");
                Console.WriteLine($"  type: {type}");
                Console.WriteLine($"  appid: {appIdString}");
                Console.WriteLine($"  clsid: {clsidString}");
                Console.WriteLine($"  localizedString: {localizedString}");
                Console.WriteLine($"  iconReference  : {iconReference}");

                using (var skey = Registry.LocalMachine.CreateSubKey($@"Software\Classes\AppID\{appIdString}", true))
                {
                    // An empty DllSurrogate value lets COM host the class in its default surrogate
                    // process.
                    skey.SetValue("DllSurrogate", "");

                    // Roles or groups to which access is allowed
                    var securityDescriptor = new RawSecurityDescriptor("O:BAG:BAD:(A;;0x3;;;IU)(A;;0x3;;;SY)");
                    // The buffer is sized from BinaryLength so GetBinaryForm fills it exactly with
                    // the self-relative descriptor stored as AccessPermission.
                    var val = new byte[securityDescriptor.BinaryLength];
                    securityDescriptor.GetBinaryForm(val, 0);
                    skey.SetValue("AccessPermission", val, RegistryValueKind.Binary);
                }

                // CreateSubKey opens an existing key as well, so re-registering simply overwrites
                // these values.
                using (var skey = Registry.LocalMachine.CreateSubKey($@"Software\Classes\CLSID\{clsidString}", true))
                {
                    skey.SetValue("AppID", appIdString);
                    skey.SetValue("LocalizedString", localizedString);
                }

                using (var skey = Registry.LocalMachine.CreateSubKey($@"Software\Classes\CLSID\{clsidString}\Elevation", true))
                {
                    skey.SetValue("Enabled", 1);
                    skey.SetValue("IconReference", iconReference);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                // Rethrowing with throw keeps the original stack trace after it has been printed.
                throw;
            }
        }

        public static void RegisterForElevationOutOfProc(Type type)
        {
            // The command line is the quoted executable path, the OutOfProc mode switch and the
            // quoted assembly-qualified type name, the same arguments CreateObjectOutOfProc passes
            // when it starts the server.
            RegisterForElevationOutOfProc(type, $@"""{OutOfProcPath}"" -mode:OutOfProc ""{type.AssemblyQualifiedName}""");
        }

        public static void RegisterForElevationOutOfProc(Type type, string path)
        {
            try
            {
                if (type == null) throw new ArgumentNullException(nameof(type));

                var guidAttr = type.GetCustomAttributes(typeof(GuidAttribute), false)
                    .OfType<GuidAttribute>()
                    .FirstOrDefault();
                if (guidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(type));

                var clsidString = $"{new Guid(guidAttr.Value):B}";

                Console.WriteLine("RegisterForElevationOutOfProc");
                Console.WriteLine($"  type: {type}");
                Console.WriteLine($"  clsid: {clsidString}");
                Console.WriteLine($"  path: {path}");

                using (var skey = Registry.LocalMachine.CreateSubKey($@"Software\Classes\CLSID\{clsidString}", true))
                {
                    // Removing InprocServer32, with no error if absent, leaves LocalServer32 as
                    // the class's only server entry.
                    skey.DeleteSubKeyTree("InprocServer32", false);

                    using (var sskey = skey.CreateSubKey("LocalServer32"))
                    {
                        // The default (unnamed) value holds the command line, and
                        // ElevationMoniker's Create reads exactly this value to choose
                        // out-of-process creation.
                        sskey.SetValue(string.Empty, path);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                throw;
            }
        }

        public static void UnregisterForElevation(Type type)
        {
            try
            {
                if (type == null) throw new ArgumentNullException(nameof(type));

                var guidAttr = type.GetCustomAttributes(typeof(GuidAttribute), false)
                    .OfType<GuidAttribute>()
                    .FirstOrDefault();
                if (guidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(type));

                Console.WriteLine("UnregisterForElevation");
                Console.WriteLine($"  type: {type}");
                Console.WriteLine($"  guid: {guidAttr.Value}");

                // don't touch Software\Classes\AppID\{0647C61A-6050-4659-BA49-605B8A50F663}

                Registry.LocalMachine.DeleteSubKeyTree($@"Software\Classes\CLSID\{new Guid(guidAttr.Value):B}", false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                throw;
            }
        }
    }
}
