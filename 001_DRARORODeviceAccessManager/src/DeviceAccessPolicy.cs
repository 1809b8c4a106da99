#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DRARORO.DeviceAccessManager.Strings.Properties;
using Microsoft.Win32;

#endregion

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// A class that describes what the policy is. Only device classes and drives that
    /// have an ACE are returned in the lists.
    /// </summary>
    [DataContract]
    public class DeviceAccessPolicy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceAccessPolicy"/> class.
        /// </summary>
        public DeviceAccessPolicy()
        {
            JitaDeviceClasses = new List<JitaDeviceClass>();

            NonJitaDeviceClasses = new List<DeviceClass>();

            Drives = new List<Drive>();
        }
        
        /// <summary>
        /// Gets the default system policy, complete with empty DACLs
        /// </summary>
        [IgnoreDataMember]
        public static DeviceAccessPolicy SystemDefaultPolicy
        {
            get
            {
                var policy = new DeviceAccessPolicy();

                foreach (var guid in DeviceClassGuids.JitaDeviceClassGuids)
                {
                    policy.JitaDeviceClasses.Add(new JitaDeviceClass {UniqueId = guid});
                }

                foreach (var guid in DeviceClassGuids.NonJitaSimpleDeviceClassGuids)
                {
                    policy.NonJitaDeviceClasses.Add(new DeviceClass {UniqueId = guid});
                }

                policy.ResetToDefault();

                return policy;
            }
        }

        /// <summary>
        /// Gets the default remote management policy, containing device classes most likely 
        /// to be used for remote management by an DRARORO administrator, such as NetworkDevices 
        /// and USBDevices, and excluding device classes generally only used by a local user, 
        /// such as HIDDevices and StillImageDevices.
        /// </summary>
        [IgnoreDataMember]
        public static DeviceAccessPolicy DefaultRemoteManagementPolicy
        {
            get
            {
                var policy = new DeviceAccessPolicy();

                foreach (var guid in DeviceClassGuids.JitaDeviceClassGuids)
                {
                    policy.JitaDeviceClasses.Add(new JitaDeviceClass {UniqueId = guid});
                }

                foreach (var guid in DeviceClassGuids.NonJitaRemoteManagementDeviceClassGuids)
                {
                    policy.NonJitaDeviceClasses.Add(new DeviceClass {UniqueId = guid});
                }

                policy.ResetToDefault();

                return policy;
            }
        }

        /// <summary>
        /// Gets the JITA device classes.
        /// </summary>
        [DataMember]
        public List<JitaDeviceClass> JitaDeviceClasses { get; set; }

        /// <summary>
        /// Gets the non JITA device classes.
        /// </summary>
        [DataMember]
        public List<DeviceClass> NonJitaDeviceClasses { get; set; }

        /// <summary>
        /// Gets the drives.
        /// </summary>
        [DataMember]
        public List<Drive> Drives { get; set; }

        /// <summary>
        /// Gets or sets the revision.
        /// </summary>
        [DataMember]
        public int Revision { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this policy is managed centrally.
        /// </summary>
        /// <value>
        /// If true, this policy is managed centrally, otherwise false.
        /// </value>
        [DataMember]
        public bool IsManagedCentrally { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is a simple policy.
        /// </summary>
        [IgnoreDataMember]
        public bool IsSimplePolicy { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this policy is the default JITA policy.
        /// </summary>
        /// <value>
        /// If true, this policy is the default JITA policy; otherwise false.
        /// </value>
        [IgnoreDataMember]
        public bool IsDefaultJitaPolicy
        {
            // Default means: no JITA class gives an individual user an entry once its list holds
            // more than one entry, CD/DVD entries are all AllowFull, and every other JITA class's
            // entries are all AllowJita with a 15-minute duration. The first failing class ends
            // the scan.
            get
            {
                bool isDefaultPolicy = true;

                foreach (var deviceClass in JitaDeviceClasses)
                {
                    // A single entry can never make a class non-default by user presence alone.
                    // The user check only applies when a list holds two or more entries.
                    if (deviceClass.AccessControlList.Count > 1)
                    {
                        if (deviceClass.AccessControlList.Exists(ace => ace.Entity is User))
                        {
                            isDefaultPolicy = false;
                            break;
                        }
                    }

                    if (deviceClass.UniqueId == DeviceClassGuids.CdDvd)
                    {
                        // CD/DVD is judged only against AllowFull and skips the AllowJita test
                        // below. Every entry must match, and an empty list passes because
                        // TrueForAll is true on an empty list.
                        if (deviceClass.AccessControlList.TrueForAll(ace => ace.AccessLevel == DeviceAccessLevel.AllowFull)) continue;

                        isDefaultPolicy = false;
                        break;
                    }

                    // The cast assumes every entry in a JITA class list is a JitaAccessEntry. A
                    // plain AccessEntry here would throw InvalidCastException. An empty list
                    // counts as default.
                    if (deviceClass.AccessControlList.TrueForAll(ace => ace.AccessLevel == DeviceAccessLevel.AllowJita && ((JitaAccessEntry)ace).JitaDuration == 15)) continue;

                    isDefaultPolicy = false;
                    break;
                }

                return isDefaultPolicy;
            }
        }

        /// <summary>
        /// Loads the policy.
        /// </summary>
        /// <param name="storageAdapter">The storage adapter.</param>
        /// <returns>The loaded policy</returns>
        public static DeviceAccessPolicy LoadPolicy(IStorageAdapter storageAdapter)
        {
            if (storageAdapter == null)
            {
                throw new ArgumentNullException("storageAdapter");
            }

            return storageAdapter.Load();
        }
        
        /// <summary>
        /// Ensures that Administrators and Users are ACEs in all device classes. 
        /// This is required by the plugin and the service.
        /// </summary>
        public void SetAccessForGroups()
        {
            foreach (var deviceClass in JitaDeviceClasses)
            {
                // S-1-5-32-544 is the well-known SID of the built-in Administrators group. The
                // lookup is by SID, so an existing entry is never replaced or duplicated, whatever
                // its access level.
                if (!deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == WellKnownSids.Administrators))
                {
                    Utilities.Trace("Adding missing ACE for Administrators to JITA device class {0}", deviceClass.UniqueId);
                    // JitaDuration -1 goes with AllowFull here. ResetToDefault later rewrites
                    // these entries to AllowJita/15 for removable media only.
                    deviceClass.AccessControlList.Add(new JitaAccessEntry { Entity = Group.AdminGroup, AccessLevel = DeviceAccessLevel.AllowFull, JitaDuration = -1 });
                }

                // S-1-5-32-545 is the well-known SID of the built-in Users group.
                if (!deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == WellKnownSids.Users))
                {
                    Utilities.Trace("Adding missing ACE for Users to JITA device class {0}", deviceClass.UniqueId);
                    deviceClass.AccessControlList.Add(new JitaAccessEntry { Entity = Group.NonAdminGroup, AccessLevel = DeviceAccessLevel.AllowFull, JitaDuration = -1 });
                }

                // The list is sorted after adding entries so that AccessControlList[0] is at a
                // stable position. MakeReadOnly and CheckForWarnings read element 0 and rely on
                // it.
                deviceClass.AccessControlList.Sort(AccessEntryComparer.Default);
            }

            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                if (!deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == WellKnownSids.Administrators))
                {
                    Utilities.Trace("Adding missing ACE for Administrators to non-JITA device class {0}", deviceClass.UniqueId);
                    deviceClass.AccessControlList.Add(new AccessEntry { Entity = Group.AdminGroup, AccessLevel = DeviceAccessLevel.Allow });
                }

                if (!deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == WellKnownSids.Users))
                {
                    Utilities.Trace("Adding missing ACE for Users to non-JITA device class {0}", deviceClass.UniqueId);
                    deviceClass.AccessControlList.Add(new AccessEntry { Entity = Group.NonAdminGroup, AccessLevel = DeviceAccessLevel.Allow });
                }

                deviceClass.AccessControlList.Sort(AccessEntryComparer.Default);
            }
        }

        /// <summary>
        /// Saves the policy.
        /// </summary>
        /// <param name="storageAdapter">The storage adapter.</param>
        public void SavePolicy(IStorageAdapter storageAdapter)
        {
            if (storageAdapter == null)
            {
                throw new ArgumentNullException("storageAdapter");
            }

            // The revision is bumped before Save, so the stored copy carries the new number. If
            // Save throws, this instance still keeps the incremented value.
            Revision++;

            storageAdapter.Save(this);
        }

        /// <summary>
        /// Set whether DRARORO Access Management Suite is configured to use local or server-based central management
        /// </summary>
        public void SetManagementMode()
        {
            // Wow6432Node is chosen only when both the OS and the process are 64-bit. A 32-bit
            // process on a 64-bit OS is already redirected there by the registry view, so it uses
            // the plain SOFTWARE path.
            var location = Environment.Is64BitOperatingSystem && Environment.Is64BitProcess ? "SOFTWARE\\Wow6432Node\\" : "SOFTWARE\\";
            location += "NorteNor\\DPPT\\Plugins\\ClientConsole\\MyDevice\\DRARORO.DeviceAccessManager.User";

            // The key is opened writable because subkeys may be deleted or created. If the key is
            // missing, the method does nothing.
            using (var clientConsoleKey = Registry.LocalMachine.OpenSubKey(location, true))
            {
                if (clientConsoleKey != null)
                {
                    var pages = new[] {"DRARORO.DeviceAccessManager.System"};
                    var pageNames = clientConsoleKey.GetSubKeyNames();
                    // Central management removes the local system page from the client console.
                    // Local management registers it again. Both branches skip pages that are
                    // already in the wanted state, so repeated calls change nothing.
                    if (IsManagedCentrally)
                    {
                        foreach (var page in pages)
                        {
                            // Key names are case-insensitive; Mono's registry returns them lower-case.
                            if (pageNames.Contains(page, StringComparer.OrdinalIgnoreCase))
                            {
                                clientConsoleKey.DeleteSubKeyTree(page);
                            }
                        }
                    }
                    else
                    {
                        var codebase = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "IXVEVO", "IXVEVO Device Access Manager", "DRARORO.DeviceAccessManager.ClientSecurityPlugin.dll");
                        foreach (var page in pages)
                        {
                            if (!pageNames.Contains(page, StringComparer.OrdinalIgnoreCase))
                            {
                                using (var subkey = clientConsoleKey.CreateSubKey(page))
                                {
                                    subkey.SetValue("Class", page + "PageNode");
                                    subkey.SetValue("CodeBase", codebase);
                                    // Elevation is written as a DWORD of 1 for the page entry.
                                    subkey.SetValue("Elevation", 1);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the policy for a user, group, or PC
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>The policy</returns>
        public DeviceAccessPolicy GetPolicy(AccessEntity entity)
        {
            //
            // copy the policy
            //
            var policy = new DeviceAccessPolicy();
            // Only a User gets IsSimplePolicy computed. For groups and other entities the copy
            // keeps the default false.
            var user = entity as User;

            foreach (var jitaDeviceClass in JitaDeviceClasses)
            {
                // Each class is rebuilt for the given entity. The resulting lists are what
                // CheckForWarnings later inspects through AccessControlList[0].
                policy.JitaDeviceClasses.Add(new JitaDeviceClass(jitaDeviceClass, entity, IsManagedCentrally));
            }

            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                policy.NonJitaDeviceClasses.Add(new DeviceClass(deviceClass, entity, IsManagedCentrally));
            }

            // Non-JITA classes are ordered by display name in the current culture. JITA classes
            // keep their source order.
            policy.NonJitaDeviceClasses.Sort((dc1, dc2) => string.Compare(dc1.DisplayName, dc2.DisplayName, StringComparison.CurrentCulture));

            if (user != null)
            {
                policy.IsSimplePolicy = IsSimplePolicyForUser(user);
            }

            return policy;
        }

        /// <summary>
        /// Merges this policy with another policy
        /// </summary>
        /// <param name="policyToMerge">The policy to merge</param>
        /// <remarks>
        /// If policyToMerge contains ACEs not present in this policy, those are
        /// ignored and are not added to this polciy
        /// </remarks>
        public void MergePolicy(DeviceAccessPolicy policyToMerge)
        {
            if (policyToMerge == null)
            {
                throw new ArgumentNullException("policyToMerge");
            }

            foreach (var deviceClassToMerge in policyToMerge.JitaDeviceClasses)
            {
                // Classes are matched by UniqueId. Classes that exist only in policyToMerge are
                // ignored, never added.
                var jitaDeviceClass = JitaDeviceClasses.Find(dc => dc.UniqueId == deviceClassToMerge.UniqueId);
                if (jitaDeviceClass != null)
                {
                    jitaDeviceClass.MergeAccess(deviceClassToMerge);
                }
            }

            foreach (var deviceClassToMerge in policyToMerge.NonJitaDeviceClasses)
            {
                var nonJitaDeviceClass = NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClassToMerge.UniqueId);
                if (nonJitaDeviceClass != null)
                {
                    nonJitaDeviceClass.MergeAccess(deviceClassToMerge);
                }
            }
        }

        /// <summary>
        /// Removes all data that's needed only for the efficient and elegant policy
        /// view that users need, in order to make it work on a simple machine level policy view.
        /// </summary>
        /// <param name="warningClasses">List of device class GUIDs to display a warning message beside</param>
        /// <remarks>
        /// This method is necessary because even though the data is available even in the
        /// simple machine level view, the logic to display does not work. This logic was
        /// written and bookkept with a policy view for every single user in mind. Because
        /// we do not need that level of detail for the machine level policy, this method
        /// is provided so that the same logic can display a basic policy view for the machine
        /// level policy.
        /// </remarks>
        public void MakeSimple(ICollection<Guid> warningClasses)
        {
            foreach (var deviceClass in JitaDeviceClasses)
            {
                // A null warningClasses clears every warning message.
                if (warningClasses != null && warningClasses.Contains(deviceClass.UniqueId))
                {
                    deviceClass.WarningMessage = Resources.WarningPolicyCannotBeShownInSimpleView;
                }
                else
                {
                    deviceClass.WarningMessage = string.Empty;
                }
            }
            // Every class outside the simple set is removed, so this instance can no longer hold
            // the full policy. Device lists are also cleared below, so call this only on a copy
            // meant for display.
            NonJitaDeviceClasses.RemoveAll(dc => !DeviceClassGuids.NonJitaSimpleDeviceClassGuids.Contains(dc.UniqueId));

            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                deviceClass.Devices.Clear();
                if (warningClasses != null && warningClasses.Contains(deviceClass.UniqueId))
                {
                    deviceClass.WarningMessage = Resources.WarningPolicyCannotBeShownInSimpleView;
                }
                else
                {
                    deviceClass.WarningMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// Removes ACE for the user if present.
        /// </summary>
        /// <param name="userToRemove">User whose policy entries needs to be removed</param>
        public void Reset(User userToRemove)
        {
            // SIDs are matched exactly. A null userToRemove throws NullReferenceException inside
            // the lambdas. Group entries are left untouched.
            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                deviceClass.AccessControlList.RemoveAll(ace => ace.Entity.Sid == userToRemove.Sid);

                foreach (var device in deviceClass.Devices)
                {
                    device.AccessControlList.RemoveAll(ace => ace.Entity.Sid == userToRemove.Sid);
                }
            }

            // JITA classes hold no per-device entries, so only the class list is cleaned.
            foreach (var deviceClass in JitaDeviceClasses)
            {
                deviceClass.AccessControlList.RemoveAll(ace => ace.Entity.Sid == userToRemove.Sid);
            }
        }

        /// <summary>
        /// Resets all ACEs within this policy to defaults.
        /// </summary>
        public void ResetToDefault()
        {
            // Every device entry is cleared before SetAccessForGroups runs, so the result holds
            // only the two built-in group entries per class and none per device.
            JitaDeviceClasses.ForEach(dc => dc.AccessControlList.Clear());
            NonJitaDeviceClasses.ForEach(dc =>
                                             {
                                                 dc.AccessControlList.Clear();
                                                 dc.Devices.ForEach(d => d.AccessControlList.Clear());
                                             });

            SetAccessForGroups();

            // Removable media is the only class that defaults to time-limited access: AllowJita
            // with a 15-minute duration. This is the combination IsDefaultJitaPolicy tests for.
            var rmDeviceClass = JitaDeviceClasses.Find(dc => dc.UniqueId == DeviceClassGuids.RemovableMedia);
            if (rmDeviceClass != null)
            {
                // This must run after SetAccessForGroups, which is what creates these entries with
                // AllowFull/-1.
                rmDeviceClass.AccessControlList.ForEach(ace => ace.AccessLevel = DeviceAccessLevel.AllowJita);
                rmDeviceClass.AccessControlList.ForEach(ace => ((JitaAccessEntry)ace).JitaDuration = 15);
            }
        }

        /// <summary>
        /// Makes this instance read only - useful for displaying UI in a disabled fashion.
        /// </summary>
        public void MakeReadOnly()
        {
            JitaDeviceClasses.ForEach(
                dc =>
                {
                    dc.CanBeEdited = false;
                    // Element 0 must exist. A class or device with an empty list throws
                    // ArgumentOutOfRangeException. Only the first entry is locked.
                    dc.AccessControlList[0].CanBeEdited = false;
                });
            NonJitaDeviceClasses.ForEach(
                dc =>
                {
                    dc.CanBeEdited = false;
                    dc.AccessControlList[0].CanBeEdited = false;
                    dc.Devices.ForEach(d =>
                                       {
                                           d.CanBeEdited = false;
                                           d.AccessControlList[0].CanBeEdited = false;
                                       });
                });
        }

        /// <summary>
        /// Determines whether this policy is a simple policy that can be managed 
        /// through the IXVEVO Access Management Suite simple device control tab,
        /// and stores the result in <see cref="IsSimplePolicy"/>.
        /// </summary>
        public void IsSimpleSystemPolicy()
        {
            bool isSimplePolicy = true;

            foreach (var deviceClass in JitaDeviceClasses)
            {
                // Flags are gathered without breaking out of the loops, so every offending class
                // and device gets traced before the result is stored.
                if (deviceClass.AccessControlList.Exists(ae => ae.Entity is User))
                {
                    Utilities.Trace("Policy is not simple: JITA device class {0} has an ACE for an individual user", deviceClass.DisplayName);
                    isSimplePolicy = false;
                }
            }

            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                if (deviceClass.AccessControlList.Exists(ae => ae.Entity is User))
                {
                    Utilities.Trace("Policy is not simple: non-JITA device class {0} has an ACE for an individual user", deviceClass.DisplayName);
                    isSimplePolicy = false;
                }
                else if(!DeviceClassGuids.NonJitaSimpleDeviceClassGuids.Contains(deviceClass.UniqueId) 
                     && deviceClass.AccessControlList.Exists(ae => ae.AccessLevel == DeviceAccessLevel.Deny))
                {
                         Utilities.Trace("Policy is not simple: non-JITA device class {0} has a Deny ACE at device class level, device class not part of Simple screen", deviceClass.DisplayName);
                         isSimplePolicy = false;
                }
                else
                {
                    // Any per-device entry, whatever its access level, makes the policy
                    // non-simple.
                    foreach (var device in deviceClass.Devices)
                    {
                        if (device.AccessControlList.Count > 0)
                        {
                            Utilities.Trace("Policy is not simple: device {0} in non-JITA device class {1} has one or more ACEs", device.DisplayName, deviceClass.DisplayName);
                            isSimplePolicy = false;
                        }
                    }
                }
            }

            IsSimplePolicy = isSimplePolicy;
        }

        /// <summary>
        /// Updates the policy from configuration such as new device classes, 
        /// new devices, new USB products etc. device that are not in the policy
        /// are added with no ACEs
        /// </summary>
        /// <param name="machineConfig">The machine config</param>
        public void UpdateFromConfiguration(MachineConfiguration machineConfig)
        {
            if (machineConfig == null)
            {
                throw new ArgumentNullException("machineConfig");
            }

            // Classes are matched by UniqueId. New classes are added as the same instances from
            // machineConfig, not as copies, and get SetIcon first.
            foreach (var deviceClass in machineConfig.NonJitaDeviceClasses)
            {
                DeviceClass policyDeviceClass = NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
                if (policyDeviceClass == null)
                {
                    deviceClass.SetIcon();
                    NonJitaDeviceClasses.Add(deviceClass);
                }
                else
                {
                    // The configuration is the source of truth for names. Existing class entries
                    // and devices are kept.
                    policyDeviceClass.DisplayName = deviceClass.DisplayName;
                    foreach (var device in deviceClass.Devices)
                    {
                        // Devices are matched by display name, not UniqueId. A renamed device is
                        // added again next to the old one. The added device object is reparented
                        // and shared with machineConfig.
                        if (!policyDeviceClass.Devices.Exists(d => d.DisplayName == device.DisplayName))
                        {
                            device.Parent = policyDeviceClass;
                            policyDeviceClass.Devices.Add(device);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the device access for a group.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="group">The group.</param>
        /// <param name="deviceAccessLevel">The device access level.</param>
        public void SetDeviceAccessForGroup(Device device, Group group, DeviceAccessLevel deviceAccessLevel)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            Utilities.Trace("Setting access to device '{0}' for group '{1}' to '{2}'", device.DisplayName, group.DisplayName, deviceAccessLevel);

            // A device that is not in the policy is silently skipped. FindDevice needs
            // device.Parent to be set.
            var deviceInPolicy = FindDevice(device);

            if (deviceInPolicy != null)
            {
                deviceInPolicy.SetGroupAccess(group, deviceAccessLevel);
            }
        }

        /// <summary>
        /// Sets the device class access for a group.
        /// </summary>
        /// <param name="deviceClass">The device class.</param>
        /// <param name="group">The group.</param>
        /// <param name="deviceAccessLevel">The device access level.</param>
        public void SetDeviceClassAccessForGroup(DeviceClass deviceClass, Group group, DeviceAccessLevel deviceAccessLevel)
        {
            if (deviceClass == null)
            {
                throw new ArgumentNullException("deviceClass");
            }

            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            var deviceClassInPolicy = NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
            if (deviceClassInPolicy != null)
            {
                // After a group-level change on the class, that group's per-device overrides in
                // the class are dropped, so every device inherits the new class level.
                deviceClassInPolicy.SetGroupAccess(group, deviceAccessLevel);

                foreach (var deviceInPolicy in deviceClassInPolicy.Devices)
                {
                    deviceInPolicy.RemoveGroupAccess(group);
                }
            }
        }

        /// <summary>
        /// Sets the JITA device class access for a group.
        /// </summary>
        /// <param name="deviceClass">The device class.</param>
        /// <param name="group">The group.</param>
        /// <param name="accessEntry">The JITA access entry</param>
        public void SetJitaDeviceClassAccessForGroup(JitaDeviceClass deviceClass, Group group, JitaAccessEntry accessEntry)
        {
            if (deviceClass == null)
            {
                throw new ArgumentNullException("deviceClass");
            }

            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            var deviceClassInPolicy = JitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
            if (deviceClassInPolicy != null)
            {
                // Only the group's entry is set here. There is no device level to clear for JITA
                // classes.
                deviceClassInPolicy.SetJitaGroupAccess(group, accessEntry);
            }
        }

        /// <summary>
        /// Removes all ACEs for a specific entity from all devices in a device class.
        /// </summary>
        /// <param name="deviceClass">The device class.</param>
        /// <param name="accessEntity">The access entity.</param>
        public void RemoveDeviceAccessEntries(DeviceClass deviceClass, AccessEntity accessEntity)
        {
            if (deviceClass == null)
            {
                throw new ArgumentNullException("deviceClass");
            }

            if (accessEntity == null)
            {
                throw new ArgumentNullException("accessEntity");
            }

            var deviceClassInPolicy = NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
            if (deviceClassInPolicy != null)
            {
                deviceClassInPolicy.Devices.ForEach(d => d.AccessControlList.RemoveAll(ace => ace.Entity.Sid == accessEntity.Sid));
            }
        }

        /// <summary>
        /// Checks the simple policy for warnings.
        /// </summary>
        /// <returns>A list of device classes that should display warning</returns>
        public ICollection<Guid> CheckForSimplePolicyWarnings()
        {
            List<Guid> warningClasses = new List<Guid>();

            foreach (var deviceClass in JitaDeviceClasses)
            {
                if (deviceClass.AccessControlList.Exists(ace => ace.Entity is User))
                {
                    warningClasses.Add(deviceClass.UniqueId);
                }
            }

            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                // Classes outside the simple screen are skipped entirely, and their WarningMessage
                // is left unchanged.
                if (!DeviceClassGuids.NonJitaSimpleDeviceClassGuids.Contains(deviceClass.UniqueId))
                {
                    continue;
                }

                // The stale message is cleared here even when the class ends up warned. MakeSimple
                // later sets the warning text.
                deviceClass.WarningMessage = string.Empty;

                if (deviceClass.AccessControlList.Exists(ace => ace.Entity is User))
                {
                    warningClasses.Add(deviceClass.UniqueId);
                    continue;
                }

                foreach (var device in deviceClass.Devices)
                {
                    if (device.AccessControlList.Count > 0)
                    {
                        warningClasses.Add(deviceClass.UniqueId);
                        break;
                    }
                }
            }

            // A class can appear twice, once from the JITA loop and once from the non-JITA loop,
            // if it is in both lists. Callers only test membership.
            return warningClasses.AsReadOnly();
        }

        /// <summary>
        /// Checks all users and administrators groups for warnings.
        /// </summary>
        public void CheckForWarnings()
        {
            // Each group is followed by its members, so group warnings are computed before the
            // roll-up below examines member flags.
            var entities = new List<AccessEntity> { Group.AdminGroup };
            entities.AddRange(Group.AdminGroup.Members);

            entities.Add(Group.NonAdminGroup);
            entities.AddRange(Group.NonAdminGroup.Members);

            foreach (var userOrGroup in entities)
            {
                // Each entity gets its own policy copy. Warning messages land on that copy's
                // classes and devices and on the entity itself.
                GetPolicy(userOrGroup).CheckForWarnings(userOrGroup);
            }

            // The group-has-users-with-own-policy note is appended only when the group has no
            // warning of its own. At most one message is shown per group.
            if (!Group.AdminGroup.IsWarningMessagePresent)
            {
                if (Group.AdminGroup.Members.Exists(u => u.IsWarningMessagePresent))
                {
                    Group.AdminGroup.WarningMessage += string.Format(CultureInfo.CurrentCulture, Resources.WarningGroupHasUsersWithOwnPolicy, Group.AdminGroup.DisplayName);
                }
            }

            if (!Group.NonAdminGroup.IsWarningMessagePresent)
            {
                if (Group.NonAdminGroup.Members.Exists(u => u.IsWarningMessagePresent))
                {
                    Group.NonAdminGroup.WarningMessage += string.Format(CultureInfo.CurrentCulture, Resources.WarningGroupHasUsersWithOwnPolicy, Group.NonAdminGroup.DisplayName);
                }
            }
        }

        /// <summary>
        /// Checks the policy for warnings for a specific user or group.
        /// </summary>
        /// <param name="userOrGroup">The user or group.</param>
        public void CheckForWarnings(AccessEntity userOrGroup)
        {
            if (userOrGroup == null)
            {
                throw new ArgumentNullException("userOrGroup");
            }
            // The message is cleared first, so an entity with no findings ends up empty and not
            // with text from a previous run.
            userOrGroup.WarningMessage = string.Empty;
            
            var user = userOrGroup as User;

            var warning = new List<string>();

            if (user != null)
            {
                foreach (var jitaDeviceClassInPolicy in JitaDeviceClasses)
                {
                    // Only element 0 is read. This relies on the per-entity copy from GetPolicy
                    // holding this entity's effective entry at position 0 of a non-empty list.
                    if (jitaDeviceClassInPolicy.AccessControlList[0].IsInherited)
                    {
                        jitaDeviceClassInPolicy.WarningMessage = string.Empty;
                    }
                    else
                    {
                        jitaDeviceClassInPolicy.WarningMessage = Resources.WarningUserHasOwnPolicyOnThisClass;
                        warning.Add(Resources.WarningUserHasOwnPolicy);
                    }
                }
            }

            foreach (var deviceClassInPolicy in NonJitaDeviceClasses)
            {
                var deviceClassWarning = string.Empty;

                if (user != null && !deviceClassInPolicy.AccessControlList[0].IsInherited)
                {
                    deviceClassWarning = Resources.WarningUserHasOwnPolicyOnThisClass;
                    warning.Add(Resources.WarningUserHasOwnPolicy);
                }

                foreach (var deviceInPolicy in deviceClassInPolicy.Devices)
                {
                    // If the device entry is inherited but its level differs from the class,
                    // settings from another source are changing this entity's access to the
                    // device.
                    if (deviceInPolicy.AccessControlList[0].IsInherited)
                    {
                        if (deviceInPolicy.AccessControlList[0].AccessLevel == deviceClassInPolicy.AccessControlList[0].AccessLevel)
                        {
                            deviceInPolicy.WarningMessage = string.Empty;
                        }
                        else
                        {
                            deviceInPolicy.WarningMessage = Resources.WarningUserAccessToDeviceInherited;
                            deviceClassWarning = Resources.WarningUserAccessToDeviceClassInherited;
                            warning.Add(Resources.WarningUserAccessImpactedByGroupSettings);
                        }
                    }
                    else if (user == null)
                    {
                        if (deviceInPolicy.AccessControlList[0].AccessLevel != deviceClassInPolicy.AccessControlList[0].AccessLevel)
                        {
                            deviceInPolicy.WarningMessage = string.Format(CultureInfo.CurrentCulture, Resources.WarningGroupHasOwnPolicyOnDevice, userOrGroup.DisplayName, deviceClassInPolicy.DisplayName);
                            deviceClassWarning = string.Format(CultureInfo.CurrentCulture, Resources.WarningGroupHasOwnPolicyOnDevices, userOrGroup.DisplayName, deviceClassInPolicy.DisplayName);
                            warning.Add(Resources.WarningGroupHasIndividualDevicePolicy);
                        }
                    }
                    else
                    {
                        deviceInPolicy.WarningMessage = string.Format(CultureInfo.CurrentCulture, Resources.WarningUserHasOwnDevicePolicy, userOrGroup.DisplayName, deviceInPolicy.DisplayName);
                        deviceClassWarning = string.Format(CultureInfo.CurrentCulture, Resources.WarningUserHasOwnDevicePolicyDeviceClass, userOrGroup.DisplayName);
                        warning.Add(Resources.WarningUserHasOwnPolicy);
                    }
                }

                // The last device warning in the class wins. A device-level message overwrites the
                // user's class-level message set above.
                deviceClassInPolicy.WarningMessage = deviceClassWarning;
            }

            // Only the first distinct warning is shown. List order decides, so the earliest class
            // or device found takes priority.
            var distinctWarnings = warning.Distinct();
            if (distinctWarnings.Count() > 0)
            {
                userOrGroup.WarningMessage = distinctWarnings.First();
            }
            else
            {
                userOrGroup.WarningMessage = string.Empty;
            }
        }

        /// <summary>
        /// Fix up the ACEs for the JITA and non-JITA device classes: adds any missing
        /// device classes, ensures the group ACEs and re-evaluates whether the policy is simple.
        /// </summary>
        public void FixUp()
        {
            // Classes that are missing get added with empty lists. SetAccessForGroups then gives
            // them the built-in group entries at AllowFull or Allow, not the removable-media JITA
            // default.
            foreach (var jitaGuid in DeviceClassGuids.JitaDeviceClassGuids)
            {
                if (!JitaDeviceClasses.Exists(dc => dc.UniqueId == jitaGuid))
                {
                    JitaDeviceClasses.Add(new JitaDeviceClass { UniqueId = jitaGuid });
                }
            }

            // Only simple-screen non-JITA classes are restored. Others come from
            // UpdateFromConfiguration.
            foreach (var nonJitaGuid in DeviceClassGuids.NonJitaSimpleDeviceClassGuids)
            {
                if (!NonJitaDeviceClasses.Exists(dc => dc.UniqueId == nonJitaGuid))
                {
                    NonJitaDeviceClasses.Add(new DeviceClass { UniqueId = nonJitaGuid });
                }
            }

            SetAccessForGroups();
            IsSimpleSystemPolicy();
        }

        private Device FindDevice(Device deviceToFind)
        {
            Device deviceInPolicy = null;
            // deviceToFind.Parent must not be null. Both the class and the device are matched by
            // UniqueId.
            DeviceClass deviceClassInPolicy = NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceToFind.Parent.UniqueId);
            if (deviceClassInPolicy != null)
            {
                    deviceInPolicy = deviceClassInPolicy.Devices.Find(d => d.UniqueId == deviceToFind.UniqueId);
            }
            return deviceInPolicy;
        }

        /// <summary>
        /// Determines whether this policy is a simple policy that can be managed 
        /// through the DRARORO Access Management Suite simple device control tab for a particular user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        /// <c>true</c> if this policy is simple for specified user; otherwise, <c>false</c>.
        /// </returns>
        private bool IsSimplePolicyForUser(User user)
        {
            bool isSimplePolicy = true;

            // Only the user's own built-in group is considered: Administrators for admins, Users
            // otherwise.
            string groupSid = user.IsAdmin ? WellKnownSids.Administrators : WellKnownSids.Users;
            foreach (var deviceClass in NonJitaDeviceClasses)
            {
                // On simple-screen classes, class-level entries, including Deny, are allowed. Only
                // device entries for the user or their group break simplicity.
                if (DeviceClassGuids.NonJitaSimpleDeviceClassGuids.Contains(deviceClass.UniqueId))
                {
                    foreach (var device in deviceClass.Devices)
                    {
                        if (device.AccessControlList.Exists(ae => ae.Entity.Sid == user.Sid || ae.Entity.Sid == groupSid))
                        {
                            isSimplePolicy = false;
                        }
                    }
                    continue;
                }


                // Outside the simple screen, any class entry for the user, or a Deny for their
                // group, makes the policy non-simple. Devices are checked only if neither applies.
                if (deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == user.Sid))
                {
                    isSimplePolicy = false;
                }
                else if (deviceClass.AccessControlList.Exists(ae => ae.Entity.Sid == groupSid && ae.AccessLevel == DeviceAccessLevel.Deny))
                {
                    isSimplePolicy = false;
                }
                else
                {
                    foreach (var device in deviceClass.Devices)
                    {
                        if (device.AccessControlList.Exists(ae => ae.Entity.Sid == user.Sid || ae.Entity.Sid == groupSid))
                        {
                            isSimplePolicy = false;
                        }
                    }
                }
            }

            return isSimplePolicy;
        }
    }
}
