using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PTDMInformationStoreLib;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// The machine's own configuration: its local users, its logical drives, and the device classes
    /// outside the JITA classes with the devices present in them. The policy is brought up to date
    /// from it (DeviceAccessPolicy.UpdateFromConfiguration).
    /// </summary>
    public class MachineConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfiguration"/> class with empty lists.
        /// </summary>
        public MachineConfiguration()
        {
            this.Users = new List<User>();
            this.Drives = new List<Drive>();
            this.NonJitaDeviceClasses = new List<DeviceClass>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfiguration"/> class from this machine.
        /// </summary>
        /// <param name="runtime">the runtime whose device enumerator lists the machine's devices</param>
        public MachineConfiguration(IRuntime runtime)
            : this()
        {
            if (runtime == null)
            {
                throw new ArgumentNullException("runtime");
            }

            // AdminSids is filled while the accounts are listed, so it is read afterwards.
            LocalAccountEnumerator accountEnumerator = new LocalAccountEnumerator();
            this.Users = accountEnumerator.ListLocalAccounts();
            this.Users.ForEach(u => u.IsAdmin = accountEnumerator.AdminSids.Contains(u.Sid));

            foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
            {
                // A critical system drive is passed through and cannot be changed.
                Drive drive = new Drive(driveInfo);
                drive.IsPassthrough = drive.MustBePassthrough;
                drive.IsEditable = !drive.IsPassthrough;
                this.Drives.Add(drive);
            }

            IEnumerator deviceEnumerator = runtime.DeviceEnumerator;
            while (deviceEnumerator.MoveNext())
            {
                ISystemDeviceInfo deviceInfo = (ISystemDeviceInfo)deviceEnumerator.Current;
                Guid classGuid = new Guid(deviceInfo.ClassGuid);
                DeviceClass deviceClass = this.NonJitaDeviceClasses.Find(dc => dc.UniqueId == classGuid);

                if (deviceInfo.Type == enDEVICETYPE.eCLASS)
                {
                    // JITA classes have their own fixed list in the policy.
                    if (deviceClass == null && !DeviceClassGuids.JitaDeviceClassGuids.Contains(classGuid))
                    {
                        this.NonJitaDeviceClasses.Add(new DeviceClass { UniqueId = classGuid, DisplayName = deviceInfo.DisplayName });
                    }
                }
                else if (deviceInfo.Type == enDEVICETYPE.eDEVICE && deviceClass != null && !deviceInfo.DriveLetterDevice)
                {
                    // Devices behind a drive letter are controlled through the drive list.
                    deviceClass.Devices.Add(new Device { UniqueId = deviceInfo.UniqueDeviceID, DisplayName = deviceInfo.DisplayName, Parent = deviceClass });
                }
            }
        }

        /// <summary>
        /// Gets the machine's enabled local users, marked when they are administrators
        /// </summary>
        public List<User> Users
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the machine's logical drives
        /// </summary>
        public List<Drive> Drives
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the device classes present on the machine that are not JITA classes, with their devices
        /// </summary>
        public List<DeviceClass> NonJitaDeviceClasses
        {
            get;
            private set;
        }
    }
}
