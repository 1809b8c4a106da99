using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Input;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// The DeviceClass object represents a container of Device objects, as well as access control objects
    /// </summary>
    [DataContract]
    public class DeviceClass : AccessResource
    {
        /// <summary>
        /// Backing field for IsExpanded, raised through SetProperty so a bound tree view sees
        /// changes.
        /// </summary>
        private bool isExpanded;
        /// <summary>
        /// Starts true, so a new class reports the simple, class-level policy until something
        /// clears it.
        /// </summary>
        private bool isSimple;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceClass"/> class.
        /// </summary>
        public DeviceClass()
        {
            this.isExpanded = false;
            this.isSimple = true;
            this.IsVisible = true;
            this.IsDeviceListVisible = true;
            // The command can run only while IsSimplePolicy is false, so it stays disabled on a
            // fresh object.
            this.ResetToSimplePolicy = new DeviceAccessManagerCommand(
                this.ExecuteResetToSimplePolicy,
                this.CanExecuteResetToSimplePolicy);
            this.Devices = new List<Device>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceClass"/> class.
        /// </summary>
        /// <param name="deviceClassToCopy">the device class object to copy from</param>
        /// <param name="entity">the device AccessEntity the object is being created for</param>
        /// <param name="isManagedCentrally">indicates whether this device class policy is managed by ASC</param>
        public DeviceClass(DeviceClass deviceClassToCopy, AccessEntity entity, bool isManagedCentrally)
        {
            if (deviceClassToCopy == null)
            {
                throw new ArgumentNullException("deviceClassToCopy");
            }

            this.isExpanded = false;
            this.isSimple = true;
            this.IsVisible = true;
            this.IsDeviceListVisible = true;
            this.ResetToSimplePolicy = new DeviceAccessManagerCommand(
                this.ExecuteResetToSimplePolicy,
                this.CanExecuteResetToSimplePolicy);
            this.Devices = new List<Device>();
            // The copy keeps the source's UniqueId because SetIcon below picks its name and icon
            // from it.
            this.UniqueId = deviceClassToCopy.UniqueId;
            this.IsManagedCentrally = isManagedCentrally;
            this.DisplayName = deviceClassToCopy.DisplayName;
            // A class without a name gets a fallback so the tree never shows a blank node; SetIcon
            // may still replace it.
            if (string.IsNullOrEmpty(this.DisplayName))
            {
                this.DisplayName = Resources.UnknownDeviceClass;
            }

            // SetIcon must run after UniqueId is set, and it may overwrite the DisplayName chosen
            // just above.
            this.SetIcon();
            // The copy holds exactly one entry, for the given entity, so later code can read
            // AccessControlList[0] as that entity's entry.
            this.AccessControlList.Add(deviceClassToCopy.GetAccessForEntity(entity));
            foreach (Device deviceToCopy in deviceClassToCopy.Devices)
            {
                // Each copied device gets the class icon and points back to the new class, not the
                // source.
                Device device = new Device
                {
                    UniqueId = deviceToCopy.UniqueId,
                    DisplayName = deviceToCopy.DisplayName,
                    Icon = this.Icon,
                    Parent = this
                };

                // As with the class, each device copy holds one entry for the entity, read later
                // by index 0.
                device.AccessControlList.Add(deviceToCopy.GetAccessForEntity(entity));
                this.Devices.Add(device);
            }
        }

        /// <summary>
        /// Gets or sets the unique id of the device class
        /// </summary>
        [DataMember]
        public Guid UniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the device class
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the devices that belong to the device class
        /// </summary>
        [DataMember]
        public List<Device> Devices
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this device class policy is managed by ASC
        /// </summary>
        [DataMember]
        public bool IsManagedCentrally
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the URI to the device class icon
        /// </summary>
        [IgnoreDataMember]
        public string Icon
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this is a JITA device class
        /// </summary>
        [IgnoreDataMember]
        public virtual bool IsJitaDeviceClass
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tree node for the object is expanded
        /// </summary>
        [IgnoreDataMember]
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                this.SetProperty(ref this.isExpanded, value, "IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the object is using the simple, device class level policy, or whether it is using custom, deivce level policies
        /// </summary>
        [IgnoreDataMember]
        public bool IsSimplePolicy
        {
            get
            {
                return this.isSimple;
            }

            set
            {
                this.SetProperty(ref this.isSimple, value, "IsSimplePolicy");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device class contains devices
        /// </summary>
        [IgnoreDataMember]
        public bool HasDevices
        {
            get
            {
                // Hiding the device list also makes the class report no devices, even when Devices
                // is not empty.
                return this.IsDeviceListVisible && this.Devices.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the command to reset all devices to the simple policy
        /// </summary>
        [IgnoreDataMember]
        public ICommand ResetToSimplePolicy
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device list should be shown, or hidden
        /// </summary>
        [IgnoreDataMember]
        public bool IsDeviceListVisible 
        { 
            get;
            set;
        }

        /// <summary>
        /// Gets the access control entry for the entity
        /// </summary>
        /// <param name="entity">the AccessEntity object to get the control entry for</param>
        /// <returns>the AccessEntry object that corresponds to the given device</returns>
        public virtual AccessEntry GetAccessForEntity(AccessEntity entity)
        {
            // With no entry for the entity, the default is Allow and not inherited.
            AccessEntry accessForEntity = new AccessEntry
            {
                Entity = entity,
                AccessLevel = DeviceAccessLevel.Allow
            };

            AccessEntry currentEntry = this.GetAccess(entity);
            if (currentEntry != null)
            {
                accessForEntity.AccessLevel = currentEntry.AccessLevel;
                accessForEntity.IsInherited = currentEntry.IsInherited;
            }

            // A freshly built entry counts as unchanged, so a merge skips it until the user edits
            // it.
            accessForEntity.IsDirty = false;
            return accessForEntity;
        }

        /// <summary>
        /// Merges a device class into this device class
        /// </summary>
        /// <param name="classToMerge">the class to merge into this class</param>
        public void MergeAccess(DeviceClass classToMerge)
        {
            if (classToMerge == null)
            {
                throw new ArgumentNullException("classToMerge");
            }

            // classToMerge is expected to be a per-entity copy whose first entry is that entity's
            // entry; an empty list throws here.
            this.MergeAccessEntry(this.AccessControlList, classToMerge.AccessControlList[0]);
            foreach (var deviceToMerge in classToMerge.Devices)
            {
                // Devices are matched by UniqueId; a device absent from this class is skipped, not
                // added.
                Device deviceToUpdate = this.Devices.Find(d => d.UniqueId == deviceToMerge.UniqueId);
                if (deviceToUpdate != null)
                {
                    this.MergeAccessEntry(deviceToUpdate.AccessControlList, deviceToMerge.AccessControlList[0]);
                }
            }
        }

        /// <summary>
        /// Sets the icon
        /// </summary>
        public void SetIcon()
        {
            // Buffer of 1000 characters for the class description; the result is left unchecked,
            // so on failure the text may stay empty.
            StringBuilder className = new StringBuilder(1000);
            int requiredSize = 0;
            Guid classGuid = this.UniqueId;
            NativeMethods.SetupDiGetClassDescription(ref classGuid, className, 1000, ref requiredSize);

            // Some classes take a resource name, some the Windows description, and some keep their
            // current name; only the icon is always set.
            if (this.UniqueId == DeviceClassGuids.CdDvd)
            {
                this.DisplayName = Resources.CdDvdDeviceClassDescription;
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/cd.png";
            }
            else if (this.UniqueId == DeviceClassGuids.RemovableMedia)
            {
                this.DisplayName = Resources.RemovableMediaDeviceClassDescription;
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/removable.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Audio)
            {
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/audio.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Biometric)
            {
                this.DisplayName = className.ToString();
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/device.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Bluetooth)
            {
                this.DisplayName = Resources.BluetoothDeviceClassDescription;
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/bluetooth.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Firewire)
            {
                this.DisplayName = Resources.FirewireDeviceClassDescription;
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/firewire.png";
            }
            else if (this.UniqueId == DeviceClassGuids.ImagingDevices)
            {
                this.DisplayName = className.ToString();
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/device.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Modems)
            {
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/modem.png";
            }
            else if (this.UniqueId == DeviceClassGuids.NetworkAdapters)
            {
                this.DisplayName = className.ToString();
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/network.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Ports)
            {
                this.DisplayName = Resources.PortsDeviceClassDescription;
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/ports.png";
            }
            else if (this.UniqueId == DeviceClassGuids.PrintQueues)
            {
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/printer.png";
            }
            else if (this.UniqueId == DeviceClassGuids.Usb)
            {
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/usb.png";
            }
            else
            {
                // Unknown classes keep their name and get the generic icon; the trace records the
                // GUID to identify them.
                Utilities.Trace("Using default icon for device class {0} with GUID {1}", this.DisplayName, this.UniqueId);
                this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/device.png";
            }
        }

        /// <summary>
        /// Mark users that have admin rights, and also their associated devices
        /// </summary>
        /// <param name="userList">the list of users</param>
        public override void MarkAdminUsers(List<User> userList)
        {
            if (userList == null)
            {
                throw new ArgumentNullException("userList");
            }

            // Admin marking goes to the class entries first, then to each device's.
            base.MarkAdminUsers(userList);
            this.Devices.ForEach(d => d.MarkAdminUsers(userList));
        }

        /// <summary>
        /// Changes an existing access entry
        /// </summary>
        /// <param name="currentEntry">the entry being updated</param>
        /// <param name="newEntry">contains the entry values</param>
        protected virtual void ChangeExistingAccess(AccessEntry currentEntry, AccessEntry newEntry)
        {
            // Both entries are required; only the access level is copied, and inheritance is kept
            // as it was.
            if (newEntry == null)
            {
                throw new ArgumentNullException("newEntry");
            }

            if (currentEntry == null)
            {
                throw new ArgumentNullException("currentEntry");
            }

            currentEntry.AccessLevel = newEntry.AccessLevel;
        }

        /// <summary>
        /// Merges an AccessEntry object into the list of existing access entries for the resource
        /// </summary>
        /// <param name="accessControlList">the list of access control entries for the resource</param>
        /// <param name="entryToMerge">the new AccessEntry object to merge in</param>
        private void MergeAccessEntry(List<AccessEntry> accessControlList, AccessEntry entryToMerge)
        {
            // Only entries the user changed are merged; unchanged copies leave the list as it is.
            if (entryToMerge.IsDirty)
            {
                // Entries are matched by SID, so one entity has at most one entry per resource.
                AccessEntry existingEntry = accessControlList.Find(ae => ae.Entity.Sid == entryToMerge.Entity.Sid);
                if (existingEntry == null)
                {
                    // A JITA entry is copied as a JITA entry so its duration is kept.
                    if (entryToMerge is JitaAccessEntry)
                    {
                        accessControlList.Add(new JitaAccessEntry(entryToMerge as JitaAccessEntry));
                    }
                    else
                    {
                        accessControlList.Add(new AccessEntry(entryToMerge));
                    }

                    // The list is re-sorted after every insert so the comparer's order holds.
                    accessControlList.Sort(new AccessEntryComparer());
                }
                else
                {
                    this.ChangeExistingAccess(existingEntry, entryToMerge);
                }
            }
        }

        /// <summary>
        /// Resetting is offered only once devices have moved off the simple policy.
        /// </summary>
        private bool CanExecuteResetToSimplePolicy(object parameter)
        {
            return !this.IsSimplePolicy;
        }

        private void ExecuteResetToSimplePolicy(object parameter)
        {
            foreach (var device in this.Devices)
            {
                // Each device takes the class level from its first entry; the entries are marked
                // changed, so a later merge carries them into the stored policy.
                device.AccessControlList[0].AccessLevel = this.AccessControlList[0].AccessLevel;
                device.AccessControlList[0].IsDirty = true;
            }
        }

        /// <summary>
        /// Platform invoke methods go here.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class NativeMethods
        {
            private NativeMethods()
            {
            }

            /// <summary>
            /// Retrieves a description string for a <i>device serup class</i> that is specified by a class GUID.
            /// </summary>
            /// <param name="classGuid">A pointer to the class GUID for a device setup class. </param>
            /// <param name="classDescription">A pointer to a buffer to receive the description for the specified class.</param>
            /// <param name="classDescriptionSize">The size, in <b>TCHARs</b>, of the <i>ClassDescription</i> buffer.</param>
            /// <param name="requiredSize">A pointer to a variable that receives the required size, in <b>TCHARs</b>, of the 
            /// <i>ClassDescription</i> buffer, including the terminating <b>NULL</b>.
            /// If the <i>ClassDescription</i> buffer is too small, the function fails and GetLastError returns ERROR_INSUFFICIENT_BUFFER. 
            /// </param>
            [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetupDiGetClassDescription")]
            public static extern int SetupDiGetClassDescription(ref Guid classGuid, StringBuilder classDescription, int classDescriptionSize, ref int requiredSize);
        }
    }
}
