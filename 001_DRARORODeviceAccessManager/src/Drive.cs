using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Microsoft.Win32;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Represents a logical drive
    /// </summary>
    [DataContract]
    public class Drive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Drive"/> class.
        /// </summary>
        public Drive()
        {
            // The parameterless constructor serves deserialization and still needs a native
            // wrapper for the disk lookups.
            this.NativeMethods = new NativeMethodsWrapper();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Drive"/> class.
        /// </summary>
        /// <param name="drive">the logical drive</param>
        public Drive(DriveInfo drive)
            : this(drive, new NativeMethodsWrapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Drive"/> class.
        /// </summary>
        /// <param name="drive">the logical drive</param>
        /// <param name="nativeMethods">the native method wrappers</param>
        public Drive(DriveInfo drive, INativeMethods nativeMethods)
        {
            if (drive == null)
            {
                throw new ArgumentNullException("drive");
            }

            // A null wrapper is accepted here and fails only when a disk lookup needs it.
            this.NativeMethods = nativeMethods;
            // VolumeLabel is read only on a ready drive; otherwise the name is just the root, such
            // as "E:\".
            if (drive.IsReady && !string.IsNullOrEmpty(drive.VolumeLabel))
            {
                this.DisplayName = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", drive.VolumeLabel, drive.Name);
            }
            else
            {
                this.DisplayName = drive.Name;
            }

            this.DriveLetter = drive.Name;
        }

        /// <summary>
        /// Gets or sets the drive letter, such as 'C:\'
        /// </summary>
        [DataMember]
        public string DriveLetter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the drive display name, which is usually the volume lable
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drive is to be passed through or not 
        /// </summary>
        [DataMember]
        public bool IsPassthrough
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drive passthrough status can be changed 
        /// </summary>
        [DataMember]
        public bool IsEditable
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the URI to the drive icon
        /// </summary>
        [IgnoreDataMember]
        public string Icon
        {
            get
            {
                return "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/device.png";
            }
        }

        /// <summary>
        /// Gets the text to display as a helptip for the IsEditable property
        /// </summary>
        [IgnoreDataMember]
        public string EditPrompt
        {
            get
            {
                if (!this.IsEditable)
                {
                    return Resources.PromptDriveCannotBeControlled;
                }
                else
                {
                    return Resources.PromptControlDriveUsingDam;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the logical drive must be passed through because it is a critical system drive 
        /// </summary>
        public bool MustBePassthrough
        {
            get
            {
                bool mustPassthrough = false;

                // A letter no longer mounted, or a drive not ready, never has to be passed
                // through.
                string[] driveList = Environment.GetLogicalDrives();
                if (driveList.Contains(this.DriveLetter))
                {
                    DriveInfo deviceDrive = new DriveInfo(this.DriveLetter);
                    if (deviceDrive.IsReady)
                    {
                        // Only fixed and removable disks are checked; optical and network drives
                        // return false.
                        if (deviceDrive.DriveType == DriveType.Fixed || deviceDrive.DriveType == DriveType.Removable)
                        {
                            // The system folder's root is the system drive, such as "C:\" for
                            // "C:\Windows\System32".
                            string systemDriveLetter = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
                            if (this.DriveLetter == Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)))
                            {
                                mustPassthrough = true;
                            }
                            else
                            {
                                // If the key or value is missing, a drive that is not the system
                                // drive stays controllable.
                                using (var hpToolsKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\flcdlock\\Parameters"))
                                {
                                    if (hpToolsKey != null)
                                    {
                                        try
                                        {
                                            var hpToolsLabel = hpToolsKey.GetValue("HPToolsLabel") as string;
                                            if (!string.IsNullOrEmpty(hpToolsLabel))
                                            {
                                                // The drive is checked further only when its volume
                                                // label is the stored label.
                                                if (hpToolsLabel == deviceDrive.VolumeLabel)
                                                {
                                                    // The drive must also share a physical disk with the
                                                    // system drive to be forced through.
                                                    List<uint> systemDriveDiskNumberList = this.GetPhysicalDiskNumbers(systemDriveLetter);
                                                    List<uint> deviceDriveDiskNumberList = this.GetPhysicalDiskNumbers(this.DriveLetter);
                                                    mustPassthrough = systemDriveDiskNumberList.Intersect(deviceDriveDiskNumberList).Count() > 0;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return mustPassthrough;
            }
        }

        private INativeMethods NativeMethods { get; set; }

        /// <summary>
        /// Gets the value of the CTL_CODE macro to calculate the I/O control code.
        /// </summary>
        /// <param name="deviceType">device type of the target device</param>
        /// <param name="function">function being performed on the target device</param>
        /// <param name="method">method being performed on the target device</param>
        /// <param name="access">access rights the target device is requesting</param>
        /// <returns>the control code for the device</returns>
        private static uint GetControlCode(uint deviceType, uint function, uint method, uint access)
        {
            // The shifts follow the Windows CTL_CODE layout: device type in bits 16 and up, access
            // at bit 14, function at bit 2, method in bits 0 and 1.
            const int DeviceTypeMove = 16;
            const int AccessTypeMove = 14;
            const int FunctionTypeMove = 2;
            return ((deviceType << DeviceTypeMove) |
                     (access << AccessTypeMove) |     // access
                     (function << FunctionTypeMove) |  // function
                     method);
        }

        /// <summary>
        /// Gets the physical disk numbers for the given logical drive letter
        /// </summary>
        /// <param name="driveLetter">the logical drive letter</param>
        /// <returns>the list of physical disk numbers that correspond to the logical drive</returns>
        private List<uint> GetPhysicalDiskNumbers(string driveLetter)
        {
            const int DriveLetterStringLength = 50;
            const uint IoCtlVolumeGetVolumeDiskExtents = 0x560000;

            var physicalDiskNumbersList = new List<uint>();
            // Holds a volume GUID path, which is 49 characters with its trailing backslash.
            StringBuilder volumeName = new StringBuilder(DriveLetterStringLength);
            bool success = this.NativeMethods.GetVolumeNameForVolumeMountPoint(driveLetter, volumeName);
            if (success)
            {
                // The trailing backslash is cut off so the volume device itself is opened; access
                // 0 allows the query without reading data.
                using (var volumeHandle = this.NativeMethods.CreateFile(volumeName.ToString().Substring(0, volumeName.Length - 1), 0, FileShare.Read | FileShare.Write | FileShare.Delete, FileMode.Open, FileAttributes.Normal))
                {
                    if (!volumeHandle.IsInvalid)
                    {
                        VOLUME_DISK_EXTENTS outVol = new VOLUME_DISK_EXTENTS();
                        success = this.NativeMethods.DeviceIoControl(volumeHandle, IoCtlVolumeGetVolumeDiskExtents, ref outVol);
                        if (success)
                        {
                            // Only the first extent is read, so a volume spread over several disks
                            // reports just one disk.
                            physicalDiskNumbersList.Add(outVol.Extents[0].DiskNumber);
                        }
                    }
                }
            }

            // On any failure the list is empty, which leaves the disk check above false.
            return physicalDiskNumbersList;
        }
    }
}
