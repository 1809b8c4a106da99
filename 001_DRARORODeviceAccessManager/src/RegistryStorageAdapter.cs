/*
 * Persists a DeviceAccessPolicy in the local machine registry and reads it back, converting
 * between policy objects and SDDL-style ACE strings. Load reads Revision and IsManagedCentrally
 * from the Devices key, rebuilds device classes from the values in its Cache and JITA subkeys, and
 * then adds one passthrough Drive per letter in the stored passthrough list. Save rewrites the
 * same keys wholesale: it clears old values (keeping the special ones in
 * SpecialRegValueNames.RetainOnSave), writes the class and device entries with non-empty ACLs,
 * restores required defaults, and finally stores the passthrough letters and notifies the driver.
 * The static helpers come in encoder and parser pairs, so a format change on one side must be
 * mirrored on the other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using DRARORO.DeviceAccessManager.Strings.Properties;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace DRARORO.DeviceAccessManager
{
    [ExcludeFromCodeCoverage]
    public class RegistryStorageAdapter : IStorageAdapter
    {
        #region Constants

        /// <summary>
        /// Base path under HKLM; the Cache and JITA subkeys are formed by appending their names,
        /// which is why it ends in a backslash.
        /// </summary>
        const string Location = @"SYSTEM\CurrentControlSet\Services\flcdlock\Devices\";

        /// <summary>
        /// Control code sent along with the new passthrough list when the PassThroughDrives setter
        /// notifies the driver.
        /// </summary>
        const uint UpdatedPassThroughDriveListingIoCtl = 0x82150014;

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns -1 when the Devices key or its Revision value is missing, whereas Load defaults
        /// Revision to 0. The cast requires the stored value to be a DWORD.
        /// </summary>
        public int StoredPolicyRevision
        {
            get
            {

                int revision = -1;
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(Location))
                {
                    if (subKey != null)
                    {
                        revision = (int)subKey.GetValue("Revision", -1);
                    }
                }
                return revision;
            }
        }

        /// <summary>
        /// Any nonzero IsManagedCentrally DWORD reads as true; a missing key or value reads as
        /// false.
        /// </summary>
        public bool IsManagedCentrally
        {
            get
            {
                bool isManagedCentrally = false;
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(Location))
                {
                    if (subKey != null)
                    {
                        isManagedCentrally = (int)subKey.GetValue("IsManagedCentrally", 0) != 0;
                    }
                }
                return isManagedCentrally;
            }
        }


        /// <summary>
        /// Reads and writes the passthrough drive letters as one string of single letters, such as
        /// "EF". The string is stored as UTF-16 bytes with one extra terminating character.
        /// </summary>
        public string PassThroughDrives
        {
            get
            {
                string passThroughDriveList = string.Empty;
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\flcdlock\Parameters"))
                {
                    if (subKey != null)
                    {
                        // Note, the driver is expecting a REG_BINARY where the data is a WCHAR representation.
                        byte[] passthroughBytes = (byte[])subKey.GetValue("PASSTHRU_DRIVELETTERS");
                        if (passthroughBytes != null)
                        {
                            passThroughDriveList = Encoding.Unicode.GetString(passthroughBytes);

                            // Note, it appears the driver will be getting an extra Unicode terminator added to the string.  We
                            // need to get rid of it.
                            if (string.IsNullOrEmpty(passThroughDriveList) == false)
                            {
                                // For example, the 6 bytes written for "EF" decode to "EF" plus a
                                // zero character, and this step leaves "EF".
                                passThroughDriveList = passThroughDriveList.Substring(0, passThroughDriveList.Length - 1);
                            }
                        }
                    }
                }
                return passThroughDriveList;
            }
            set
            {
                // A null value writes nothing and does not notify the driver. An empty value
                // stores and sends an empty list, so no drive stays a passthrough.
                if (value != null)
                {
                    using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\flcdlock\Parameters"))
                    {
                        if (subKey != null)
                        {
                            // Note, the registry gets terminated with an additional WCHAR.  If we have a single drive
                            // entry, we end up with the string + 3 WCHARs.  We need to account for this problem by 
                            // adding an additional WCHAR to the buffer.

                            byte[] passthroughBytes = new byte[((value.Length + 1) * 2)];
                            byte[] valueBytes = Encoding.Unicode.GetBytes(value);

                            // The buffer is one UTF-16 character longer than the encoded text and
                            // starts zeroed, so after the copy it ends in a zero character; "EF"
                            // gives 4 bytes of text in a 6-byte buffer.
                            Array.Copy(valueBytes, passthroughBytes, valueBytes.Length);
                            // SetValue stores a byte array as REG_BINARY, which is the kind the
                            // driver reads.
                            subKey.SetValue("PASSTHRU_DRIVELETTERS", passthroughBytes);

                            // Driver notification is best effort: any failure is only traced, and
                            // the registry write above stays in place.
                            try
                            {

                                NativeMethodsWrapper nativeMethodsWrapper = new NativeMethodsWrapper();

                                using (SafeFileHandle safeFileHandle = nativeMethodsWrapper.CreateFile(@"\\.\DamDrv", FileAccess.Write, FileShare.Write, FileMode.Open, 0))
                                {
                                    // An invalid handle skips the notification without any trace.
                                    if (!safeFileHandle.IsInvalid)
                                    {
                                        nativeMethodsWrapper.DeviceIoControl(safeFileHandle, UpdatedPassThroughDriveListingIoCtl, value);
                                    }
                                }
                            }
                            catch (Exception passthroughException)
                            {
                                Utilities.Trace("DRIVE: Unexpected error informing driver of pass through drive list update: {0}", passthroughException.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh policy on every call, so nothing is cached between loads. Class and
        /// device data are read only when both the Cache and JITA subkeys exist; passthrough drives
        /// are added in every case.
        /// </summary>
        public DeviceAccessPolicy Load()
        {
            DeviceAccessPolicy deviceAccessPolicy = new DeviceAccessPolicy();
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(Location))
            {
                if (subKey != null)
                {
                    // A missing Revision reads as 0 here, and only a value of exactly 1 counts as
                    // centrally managed.
                    deviceAccessPolicy.Revision = (int)subKey.GetValue("Revision", 0);
                    deviceAccessPolicy.IsManagedCentrally = (int)subKey.GetValue("IsManagedCentrally", 0) == 1;
                }

                using (RegistryKey jitaKeyRO = Registry.LocalMachine.OpenSubKey(Location + "JITA"))
                using (RegistryKey cacheKeyRO = Registry.LocalMachine.OpenSubKey(Location + "Cache"))
                {
                    if (cacheKeyRO != null && jitaKeyRO != null)
                    {
                        // Both the Cache and the JITA keys hold values named after the device class guid, optionally
                        // followed by a device name.  Special values (see SpecialRegValueNames.IgnoreOnLoad) are skipped.

                        foreach (string regValueName in cacheKeyRO.GetValueNames())
                        {
                            // The name is upper-cased because IgnoreOnLoad holds upper-case names,
                            // so the skip ignores case.
                            if (!SpecialRegValueNames.IgnoreOnLoad.Contains(regValueName.ToUpper(CultureInfo.InvariantCulture)))
                            {

                                string cacheSddlString = cacheKeyRO.GetValue(regValueName) as string;
                                // A value whose data isn't a string, or that parses to no ACEs, is
                                // skipped, so an empty or malformed entry adds no class.
                                if (AccessControlListFromString(cacheSddlString).Count > 0)
                                {
                                    // A name is either a braced class GUID or that GUID followed
                                    // directly by a device name; "{class guid}Disk1" gives the
                                    // GUID and "Disk1". Names that don't parse give Guid.Empty and
                                    // are skipped by the next check.
                                    Guid deviceClassGuid = DeviceClassGuidFromDeviceSpecifier(regValueName);
                                    string deviceId = DeviceNameFromDeviceSpecifier(regValueName);
                                    if (deviceClassGuid != Guid.Empty)
                                    {
                                        // JITA handling depends on the class GUID, not on which
                                        // key holds the value.
                                        bool isDevClassJitaEnabled = DeviceClassGuids.JitaDeviceClassGuids.Contains(deviceClassGuid);
                                        JitaDeviceClass jitaDeviceClass = new JitaDeviceClass();
                                        DeviceClass deviceClass = new DeviceClass();
                                        if (isDevClassJitaEnabled)
                                        {
                                            // Find-or-create keeps one class object per GUID, so a
                                            // class-level value and that class's device values
                                            // merge into the same object.
                                            jitaDeviceClass = deviceAccessPolicy.JitaDeviceClasses.Find(dc => dc.UniqueId == deviceClassGuid);
                                            if (jitaDeviceClass == null)
                                            {
                                                jitaDeviceClass = new JitaDeviceClass{UniqueId = deviceClassGuid};
                                                deviceAccessPolicy.JitaDeviceClasses.Add(jitaDeviceClass);
                                            }
                                        }
                                        else
                                        {
                                            deviceClass = deviceAccessPolicy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClassGuid);
                                            if (deviceClass == null)
                                            {
                                                deviceClass = new DeviceClass{UniqueId = deviceClassGuid};
                                                deviceAccessPolicy.NonJitaDeviceClasses.Add(deviceClass);
                                            }
                                        }

                                        // A bare class GUID sets the class ACL; for JITA classes
                                        // the Cache SDDL is merged with the JITA key value of the
                                        // same name.
                                        if (string.IsNullOrEmpty(deviceId))
                                        {

                                            if (isDevClassJitaEnabled)
                                            {
                                                jitaDeviceClass.AccessControlList = JitaAccessControlListFromString(cacheSddlString, jitaKeyRO.GetValue(regValueName) as string);
                                            }
                                            else
                                            {
                                                deviceClass.AccessControlList = AccessControlListFromString(cacheSddlString);
                                            }
                                        }
                                        else // It's a device class guid and a device name (sub key)
                                        {
                                            // Device-level entries of JITA classes are dropped;
                                            // only non-JITA classes keep devices, and a repeated
                                            // display name is kept only once, with the first value
                                            // read winning.
                                            if (isDevClassJitaEnabled == false)
                                            {
                                                if (deviceClass.Devices.Exists(de => de.DisplayName == deviceId) == false)
                                                {
                                                    // UniqueId and DisplayName both take the name text
                                                    // after the GUID, which is what Save writes back
                                                    // after the GUID.
                                                    Device deviceInstance = new Device{UniqueId = deviceId, DisplayName = deviceId, Parent = deviceClass};
                                                    deviceInstance.AccessControlList = AccessControlListFromString(cacheSddlString);
                                                    deviceClass.Devices.Add(deviceInstance);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Add any "passthroughs" to the drives list

            foreach (char passThroughDrive in PassThroughDrives.ToCharArray())
            {
                // Each character of the stored list becomes a non-editable passthrough drive: "EF"
                // adds "E:\" and "F:\", and an empty list adds none.
                Drive drive = new Drive{IsEditable = false, IsPassthrough = true};
                drive.DriveLetter = passThroughDrive + @":\";
                drive.DisplayName = drive.DriveLetter;
                deviceAccessPolicy.Drives.Add(drive);
                Utilities.Trace("DRIVE: Adding passthrough drive to policy for drive letter {0}", drive.DriveLetter);
            }
            return deviceAccessPolicy;
        }

        /// <summary>
        /// Replaces the stored policy wholesale; afterwards only the values written here and the
        /// retained special Cache values remain. Order matters: old values are deleted before new
        /// ones are written, and defaults are restored last so that they fill in only what the
        /// policy left missing.
        /// </summary>
        public void Save(DeviceAccessPolicy policy)
        {
            if (policy == null) { throw new ArgumentNullException("policy"); }

            // CreateSubKey opens the key or creates it, so Save also works when no policy was
            // stored before.
            using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(Location))
            {
                subKey.SetValue("Revision", policy.Revision, RegistryValueKind.DWord);
                subKey.SetValue("IsManagedCentrally", policy.IsManagedCentrally ? 1 : 0, RegistryValueKind.DWord);
                subKey.SetValue("LastWriteDeviceMarkerType", 0, RegistryValueKind.DWord);

                using (RegistryKey jitaKeyRW = Registry.LocalMachine.CreateSubKey(Location + "JITA"))
                {
                    // Delete all the current entries - we are going to replace the entire structure 
                    foreach (string 
                        regValueName in jitaKeyRW.GetValueNames())
                    {
                        // GetValueNames returns an array snapshot, so deleting values inside the
                        // loop doesn't disturb the iteration.
                        jitaKeyRW.DeleteValue(regValueName);
                    }
                    using (RegistryKey cacheKeyRW = Registry.LocalMachine.CreateSubKey(Location + "Cache"))
                    {
                        // Delete all the current entries except for those that should be retained - we are going to replace the entire structure 

                        // Retain list
                        //  "{76E95F52-C003-423E-BD80-B6ABD77543D8}" - global
                        //  "{62FB6894-268E-48E4-B50E-8519D5E68017}" - personalization
                        //  "Enabled" - on/off switch
                        //  "Version" - version

                        // Must exist after save
                        //  "Enabled" - on 
                        //  "Version" - 1
                        //  "{76E95F52-C003-423E-BD80-B6ABD77543D8}" - "D:(A;;0x001f01ff;;;S-1-1-0)(A;;0x001f01ff;;;S-1-5-18)" 

                        foreach (string
                            regValueName in cacheKeyRW.GetValueNames())
                        {
                            // Names are compared upper-cased, so retention ignores case.
                            if (!SpecialRegValueNames.RetainOnSave.Contains(regValueName.ToUpper(CultureInfo.InvariantCulture)))
                            {
                                cacheKeyRW.DeleteValue(regValueName);
                            }
                        }
                        if (cacheKeyRW != null && jitaKeyRW != null)
                        {
                            // A JITA class writes the same value name to both keys: its SDDL goes
                            // to Cache and its enable/duration list goes to JITA, and Load pairs
                            // them back by that name. A class with an empty ACL writes nothing and
                            // so is dropped.
                            foreach (JitaDeviceClass jitaDevClass in policy.JitaDeviceClasses)
                            {
                                if (jitaDevClass.AccessControlList.Count > 0)
                                {
                                    // A device class with no device instance specifiers
                                    cacheKeyRW.SetValue(jitaDevClass.UniqueId.ToString("B", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture), AccessControlListToString(jitaDevClass.AccessControlList));
                                }
                                if (jitaDevClass.AccessControlList.Count > 0)
                                {
                                    // Value names use the braced, upper-case GUID form, which
                                    // Load's specifier parsing reads back.
                                    jitaKeyRW.SetValue(jitaDevClass.UniqueId.ToString("B", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture), JitaAccessControlListToString(jitaDevClass.AccessControlList));
                                }
                            }
                            //
                            // We now need to write the actual device guid/sddl pairs to the registry
                            //
                            foreach (DeviceClass deviceClass in policy.NonJitaDeviceClasses)
                            {
                                if (deviceClass.AccessControlList.Count > 0)
                                {
                                    // A device class with no device instance specifiers
                                    cacheKeyRW.SetValue(deviceClass.UniqueId.ToString("B", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture), AccessControlListToString(deviceClass.AccessControlList));
                                }
                                // Device values are written even when the class ACL is empty, so
                                // Load can rebuild such a class from its devices alone.
                                foreach (Device deviceInstance in deviceClass.Devices)
                                {
                                    if (deviceInstance.AccessControlList.Count > 0)
                                    {
                                        // The value name is the braced, upper-case GUID followed
                                        // directly by DisplayName, as in "{GUID}Disk1";
                                        // DeviceClassGuidFromDeviceSpecifier and
                                        // DeviceNameFromDeviceSpecifier split it back on load.
                                        string deviceInstancePath = deviceInstance.DisplayName;
                                        // A device class with device instance specifiers
                                        cacheKeyRW.SetValue(deviceClass.UniqueId.ToString("B", CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture) + deviceInstancePath, AccessControlListToString(deviceInstance.AccessControlList));
                                    }
                                }
                            }

                            // A default is written only when its value is absent, so retained
                            // values keep their existing data.
                            foreach (RegValInfo regValInfo in SpecialRegValueNames.MustExistAfterSave)
                            {
                                if (cacheKeyRW.GetValue(regValInfo.ValueName) == null)
                                {
                                    cacheKeyRW.SetValue(regValInfo.ValueName, regValInfo.DefaultValue,   regValInfo.ValueKind);
                                }
                            }
                        }
                    }
                }
            }

            //
            // Save the passthrough drive settings.  The axiom we're using is any drive letter not in the policy drive list
            // is a passthrough.  Any that are in the policy drive list, well that's a policy drive.  We're first
            // going to construct a string of all the current passthrough drives.  Then we'll delete and re-add all
            // the passthrough drives.
            //

            string passthroughDrives = string.Empty;
            // Only the first character of each passthrough drive's letter is kept ("E:\"
            // contributes 'E'), so DriveLetter must be non-empty here.
            foreach (Drive drive in policy.Drives)
            {
                if (drive.IsPassthrough)
                {
                    passthroughDrives += drive.DriveLetter[0];
                }
            }
            // If no drive is marked as pass-through, the string is empty and the setter clears the
            // stored list.
            PassThroughDrives = passthroughDrives;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// An empty list gives an empty string rather than a bare "D:". For example, one Allow
        /// entry for S-1-5-32-545 gives "D:(A;;0x001f01ff;;;S-1-5-32-545)".
        /// </summary>
        static string AccessControlListToString(List<AccessEntry> acl)
        {
            StringBuilder dacl = new StringBuilder();

            if (acl.Count > 0)
            {
                dacl.Append("D:");
                acl.ForEach(delegate(AccessEntry ace) { dacl.Append(AceToString(ace)); });
            }
            return dacl.ToString();
        }

        /// <summary>
        /// Concatenates one parenthesized JITA entry per ACE with no prefix; each entry must be a
        /// JitaAccessEntry for the cast to yield an object.
        /// </summary>
        static string JitaAccessControlListToString(List<AccessEntry> acl)
        {
            StringBuilder dacl = new StringBuilder();
            acl.ForEach(delegate(AccessEntry ace) { dacl.Append(JitaAceToString(ace as JitaAccessEntry)); });
            return dacl.ToString();
        }



        /// <summary>
        /// Splits on ')' and takes the text after each '(' as one ACE. For example,
        /// "D:(A;;0x001f01ff;;;S-1-1-0)(D;;0x001f01ff;;;S-1-5-18)" yields two entries, and the "D:"
        /// prefix and the trailing empty piece are dropped. Null or empty input gives an empty
        /// list.
        /// </summary>
        static List<AccessEntry> AccessControlListFromString(string aclSddl)
        {
            List<AccessEntry> accessControlList = new List<AccessEntry>();

            accessControlList.Clear();
            if (!string.IsNullOrEmpty(aclSddl))
            {
                string[] aces = aclSddl.Split(new[] { ')' });
                foreach (string ace in aces)
                {
                    if (!string.IsNullOrEmpty(ace))
                    {
                        int pos = ace.IndexOf('(');
                        if (pos >= 0)
                        {
                            accessControlList.Add(AceFromString(ace.Substring(pos + 1)));
                        }
                    }
                }
            }
            return accessControlList;
        }

        /// <summary>
        /// Guid.Parse throws on text that isn't a GUID; the catch turns that failure, or any other,
        /// into Guid.Empty, which Load treats as a value to skip.
        /// </summary>
        static Guid DeviceClassGuidFromDeviceSpecifier(string deviceSpecifier)
        {
            Guid deviceClassGuid = Guid.Empty;

            try
            {
                deviceClassGuid = Guid.Parse(deviceSpecifier.Before(@"}") + "}");
            }
            catch (Exception)
            {
            }
            return deviceClassGuid;
        }

        /// <summary>
        /// Returns empty when After gives back the whole specifier, which Load reads as a
        /// class-level value rather than a device value; any exception also yields empty.
        /// </summary>
        static string DeviceNameFromDeviceSpecifier(string deviceSpecifier)
        {
            string deviceName;

            try
            {
                deviceName = deviceSpecifier.After(@"}");
                if (deviceName == deviceSpecifier)
                {
                    deviceName = string.Empty;
                }
            }
            catch (Exception)
            {
                deviceName = string.Empty;
            }
            return deviceName;
        }

        /// <summary>
        /// Merges a class's Cache SDDL with its JITA list, matching entries by SID. The JITA list
        /// is parsed first; each Cache ACE then looks up the JITA entry for the same SID and uses
        /// it as-is only if it is AllowJita, so the duration survives. For example, Save writes an
        /// AllowJita user as a D ACE in Cache plus "(sid,E=t,D=30,X=f)" in JITA, and this method
        /// turns them back into one AllowJita entry with duration 30.
        /// </summary>
        static List<AccessEntry> JitaAccessControlListFromString(string aclSddl, string jita)
        {
            List<JitaAccessEntry> jitaAces = new List<JitaAccessEntry>();
            if (!string.IsNullOrEmpty(jita))
            {
                string[] aces = jita.Split(new[] { ')' });
                foreach (string ace in aces)
                {
                    if (!string.IsNullOrEmpty(ace))
                    {
                        int pos = ace.IndexOf('(');
                        if (pos >= 0)
                        {
                            jitaAces.Add(JitaAceFromString(ace.Substring(pos + 1)));
                        }
                    }
                }
            }

            List<AccessEntry> accessControlList = new List<AccessEntry>();

            accessControlList.Clear();
            if (!string.IsNullOrEmpty(aclSddl))
            {
                string[] aces = aclSddl.Split(new[] { ')' });
                foreach (string ace in aces)
                {
                    if (!string.IsNullOrEmpty(ace))
                    {
                        int pos = ace.IndexOf('(');
                        if (pos >= 0)
                        {

                            // With isJitaAce set, an A ACE maps to AllowFull instead of Allow.
                            var ae = AceFromString(ace.Substring(pos + 1), true);
                            JitaAccessEntry jae = jitaAces.Find(ja => ja.Entity.Sid == ae.Entity.Sid);
                            if (jae == null || jae.AccessLevel != DeviceAccessLevel.AllowJita)
                            {
                                jae = new JitaAccessEntry();
                                jae.AccessLevel = ae.AccessLevel;
                                jae.Entity = ae.Entity;
                            }

                            // A second ACE for a SID already in the list turns that entry into
                            // AllowReadOnly. AceToString writes a read-only entry as an A ACE
                            // followed by a D ACE for the same SID: the A adds an AllowFull entry,
                            // and the D folds into it here.
                            var existingEntry = accessControlList.Find(entry => entry.Entity.Sid == jae.Entity.Sid);
                            if (existingEntry != null)
                                existingEntry.AccessLevel = DeviceAccessLevel.AllowReadOnly;
                            else
                                accessControlList.Add(jae);

                        }
                    }
                }
            }
            return accessControlList;
        }

        /// <summary>
        /// Read-only becomes two ACEs for the SID, an allow and a deny with different masks. Deny
        /// and AllowJita each become one deny ACE, and every other level becomes one allow ACE.
        /// </summary>
        static string AceToString(AccessEntry ace)
        {
            string aces = string.Empty;

            if (ace.AccessLevel == DeviceAccessLevel.AllowReadOnly)
            {
                aces = string.Format(CultureInfo.InvariantCulture, "(A;;0x001200a9;;;{0})(D;;0x000d0156;;;{0})", ace.Entity.Sid);
            }
            else
            {
                aces = string.Format(CultureInfo.InvariantCulture, "({0};;0x001f01ff;;;{1})", ace.AccessLevel == DeviceAccessLevel.Deny ||
                                                                                                      ace.AccessLevel == DeviceAccessLevel.AllowJita
                    ? "D"
                    : "A", ace.Entity.Sid);
            }
            return aces;
        }

        /// <summary>
        /// E is t only for AllowJita, and D then carries JitaDuration; any other level writes E=f
        /// and D=0, and X is always f. For example: "(S-1-5-32-545,E=t,D=30,X=f)".
        /// </summary>
        static string JitaAceToString(JitaAccessEntry ace)
        {
            // (ownerSid,E=<enabled>,D=num,X=<exempt>)

                return string.Format(CultureInfo.InvariantCulture, "({0},E={1},D={2},X=f)",
                                     ace.Entity.Sid,
                                     ace.AccessLevel == DeviceAccessLevel.AllowJita ? 't' : 'f',
                                     ace.AccessLevel == DeviceAccessLevel.AllowJita? ace.JitaDuration : 0);

        }

        /// <summary>
        /// Reads the ACE type from field 0 and the SID from field 5 of the ';'-separated ACE text;
        /// with fewer than six fields the new AccessEntry is returned unchanged.
        /// </summary>
        static AccessEntry AceFromString(string aceSddl, bool isJitaAce = false)
        {
            AccessEntry ace = new AccessEntry();
            // (ACE;ACE_TYPE;ACE_FLAGS;RIGHTS;OBJECT_GUID;INHERIT_OBJECT_GUID;ACCOUNT_SID;OPTIONAL_RESOURCE_ATTRIBUTE;OPTIONAL_SACL_FLAGS)

            if (!string.IsNullOrEmpty(aceSddl))
            {
                string[] aceComponents = aceSddl.Split(new[] { ';' });
                if (aceComponents.Length >= 6)
                {
                    if (isJitaAce)
                    {
                        ace.AccessLevel = aceComponents[0] == "A" ? DeviceAccessLevel.AllowFull : DeviceAccessLevel.Deny;
                        if (ace.AccessLevel == DeviceAccessLevel.AllowFull)
                        {
                            if (aceComponents[2] == "0x000d0156")
                            {
                                ace.AccessLevel = DeviceAccessLevel.AllowReadOnly;
                            }

                        }
                    }
                    else
                    {
                        ace.AccessLevel = aceComponents[0] == "A" ? DeviceAccessLevel.Allow : DeviceAccessLevel.Deny;
                    }

                    string sid = aceComponents[5];
                    // Only the Administrators and Users SIDs become Group entities; any other SID,
                    // Everyone included, becomes a User.
                    if (sid == WellKnownSids.Administrators || sid == WellKnownSids.Users)
                    {
                        ace.Entity = new Group {Sid = sid};
                    }
                    else
                    {
                        ace.Entity = new User {Sid = sid};
                    }
                }
            }
            return ace;
        }

        /// <summary>
        /// Expects the text after '(' in the form "sid,E=x,D=n,X=y" and needs at least four
        /// comma-separated fields; otherwise the new entry is returned unchanged.
        /// </summary>
        static JitaAccessEntry JitaAceFromString(string aceSddl)
        {
            // (ownerSid,E=<enabled>,D=num,X=<exempt>)
            JitaAccessEntry jitaAce = new JitaAccessEntry();

            if (!string.IsNullOrEmpty(aceSddl))
            {
                string[] aceComponents = aceSddl.Split(new[] { ',' });
                if (aceComponents.Length > 3)
                {
                    // Only an exact "E=t" enables JITA; anything else maps to Deny.
                    jitaAce.AccessLevel = aceComponents[1] == "E=t" ? DeviceAccessLevel.AllowJita : DeviceAccessLevel.Deny;
                    string sid = aceComponents[0];
                    if (sid == WellKnownSids.Administrators || sid == WellKnownSids.Users)
                    {
                        jitaAce.Entity = new Group { Sid = sid };
                    }
                    else
                    {
                        jitaAce.Entity = new User { Sid = sid };
                    }
                    // Drops the "D=" prefix and parses the rest, so "D=30" gives 30; non-numeric
                    // text makes int.Parse throw FormatException, which nothing on the Load path
                    // catches.
                    jitaAce.JitaDuration = int.Parse(aceComponents[2].Substring(2), CultureInfo.InvariantCulture);
                }
            }
            return jitaAce;
        }

        #endregion
    }
}
