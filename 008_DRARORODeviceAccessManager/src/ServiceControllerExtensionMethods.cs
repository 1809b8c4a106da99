using System;
using System.Globalization;
using System.ServiceProcess;
using System.Management;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Extension methods for working with <see cref="System.ServiceProcess.ServiceController"/> objects.
    /// </summary>
    public static class ServiceControllerExtensionMethods
    {
        /// <summary>
        /// Gets the start mode of the service, including support for the different kinds of services that WMI exposes.
        /// </summary>
        /// <param name="controller">The service controller for which to get the start mode.</param>
        /// <returns>The start mode of the service or <see cref="ServiceStartMode.Unknown"/> if the mode cannot be found.</returns>
        public static ServiceStartMode GetStartMode(this ServiceController controller)
        {
            ServiceStartMode startMode = ServiceStartMode.Unknown;
            try
            {
                // Kernel and file system drivers are exposed by WMI as Win32_SystemDriver, not
                // Win32_Service, so the class must match the service type or the lookup finds nothing.
                string className = (controller.ServiceType & (ServiceType.KernelDriver | ServiceType.FileSystemDriver)) != 0 ? "Win32_SystemDriver" : "Win32_Service";
                using (var service = new ManagementObject(@"\root\cimv2", string.Format(CultureInfo.InvariantCulture, "{0}.Name='{1}'", className, controller.ServiceName), null))
                {
                    // WMI reports "Auto", "Manual", "Disabled" and so on, which parse straight
                    // into the enum; a value that doesn't parse leaves startMode at its default of
                    // zero.
                    System.Enum.TryParse(service["StartMode"].ToString(), out startMode);
                }
            }
            catch
            {
                // No-Op: just default to start mode of unknown.
            }
            // Any WMI failure, such as a missing service or access denied, lands here as Unknown,
            // so callers can't tell a failure from a real unknown mode.
            return startMode;
        }

        /// <summary>
        /// Sets the start mode of the service, including support for the different kinds of services that WMI exposes.
        /// </summary>
        /// <param name="controller">The service controller for which to set the start mode.</param>
        /// <param name="startMode">The new start mode for the service.</param>
        /// <exception cref="InvalidOperationException">WMI refused the change; a failing WMI call throws its own error.</exception>
        public static void SetStartMode(this ServiceController controller, ServiceStartMode startMode)
        {
            string className = (controller.ServiceType & (ServiceType.KernelDriver | ServiceType.FileSystemDriver)) != 0 ? "Win32_SystemDriver" : "Win32_Service";
            using (var service = new ManagementObject(@"\root\cimv2", string.Format(CultureInfo.InvariantCulture, "{0}.Name='{1}'", className, controller.ServiceName), null))
            {
                using (var args = service.GetMethodParameters("ChangeStartMode"))
                {
                    // ChangeStartMode wants "Automatic" where the enum name is "Auto"; the
                    // other enum names pass through unchanged.
                    args["StartMode"] = (startMode == ServiceStartMode.Auto) ? "Automatic" : startMode.ToString();
                    // A refused change comes back as a nonzero return code (2: access denied).
                    using (var result = service.InvokeMethod("ChangeStartMode", args, null))
                    {
                        uint returnValue = (uint)result["ReturnValue"];
                        if (returnValue != 0)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "ChangeStartMode of {0} returned {1}.", controller.ServiceName, returnValue));
                        }
                    }
                }
            }
        }
    }
}
