/*
 * Reports and changes whether Device Access Manager is active by combining an Enabled DWORD under
 * the flcdlock cache registry key with the state of the DAMDrv and flcdlock services. Reading
 * requires Enabled to be 1 and both services to be running with automatic start. Writing stores
 * the value, switches both services' start mode and, when enabling, starts flcdlock. Each accessor
 * creates its own controllers and disposes them in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.ServiceProcess;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Represents the state of Device Access Manager.
    /// </summary>
    public class DeviceAccessManagerStatus : IDeviceAccessManagerStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether Device Access Manager is enabled or not.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get
            {
                bool isEnabled = false;
                var services = new List<ServiceController>(new[] {new ServiceController("DAMDrv"), new ServiceController("flcdlock")});
                try
                {
                    using (RegistryKey deviceCacheKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\flcdlock\Devices\Cache"))
                    {
                        // A missing key, a missing value or a non-DWORD kind leaves the result
                        // false; any DWORD other than 1, such as 2, also counts as disabled.
                        if (deviceCacheKey != null && deviceCacheKey.GetValueNames().Contains("Enabled") && deviceCacheKey.GetValueKind("Enabled") == RegistryValueKind.DWord)
                        {
                            isEnabled = ((int) deviceCacheKey.GetValue("Enabled") == 1);
                        }
                    }

                    if (isEnabled)
                    {
                        try
                        {
                            // A stopped service or one in Manual mode fails the check, and so does
                            // a WMI failure, because GetStartMode then returns Unknown.
                            if (!services.All(s => (s.Status == ServiceControllerStatus.Running) && (s.GetStartMode() == ServiceStartMode.Auto)))
                            {
                                isEnabled = false;
                            }
                        }
                        catch
                        {
                            // Errors from querying a service, such as one that is not installed,
                            // are reported as disabled rather than thrown.
                            isEnabled = false;
                        }
                    }
                }
                finally
                {
                    services.ForEach(s => s.Dispose());
                }

                return isEnabled;
            }
            set
            {
                var services = new List<ServiceController>(new[] { new ServiceController("DAMDrv"), new ServiceController("flcdlock") });
                try
                {
                    using (RegistryKey deviceCacheKey = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\flcdlock\Devices\Cache"))
                    {
                        deviceCacheKey.SetValue("Enabled", value ? 1 : 0);
                    }
                    // If a start-mode change fails, the registry value written above stays
                    // changed, because the catch below swallows the error.
                    services.ForEach(s => s.SetStartMode(value ? ServiceStartMode.Auto : ServiceStartMode.Manual));
                    if (value)
                    {
                        // Only flcdlock is started here. If it does not reach Running within 10
                        // seconds, WaitForStatus throws, and that error is swallowed as well.
                        services[1].Start();
                        services[1].WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                    }
                }
                catch
                {
                    // Failures to change the DAM status are ignored.
                    return;
                }
                finally
                {
                    services.ForEach(s => s.Dispose());
                }
            }
        }
    }
}
