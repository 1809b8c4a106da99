using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// The JitaDeviceClass object represents a container of a JITA Device objects, as well as access control objects
    /// </summary>
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Class contains mixture of static and non-static fields/methods")]
    public class JitaDeviceClass : DeviceClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JitaDeviceClass"/> class.
        /// </summary>
        public JitaDeviceClass()
        {
            // JITA classes offer AllowFull in place of plain Allow, along with timed access.
            this.AvailableAccessLevels.Clear();
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowFull);
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowReadOnly);
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowJita);
            this.AvailableAccessLevels.Add(AccessLevelItem.Deny);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JitaDeviceClass"/> class.
        /// </summary>
        /// <param name="deviceClassToCopy">the device class object to copy from</param>
        /// <param name="entity">the device AccessEntity the object is being created for</param>
        /// <param name="isManagedCentrally">indicates whether this device class policy is managed by ASC</param>
        public JitaDeviceClass(JitaDeviceClass deviceClassToCopy, AccessEntity entity, bool isManagedCentrally)
        {
            // The base parameterless constructor has already set defaults; here the levels are
            // replaced with the JITA set.
            if (deviceClassToCopy == null)
            {
                throw new ArgumentNullException("deviceClassToCopy");
            }

            this.AvailableAccessLevels.Clear();
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowFull);
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowReadOnly);
            this.AvailableAccessLevels.Add(AccessLevelItem.AllowJita);
            this.AvailableAccessLevels.Add(AccessLevelItem.Deny);
            this.UniqueId = deviceClassToCopy.UniqueId;
            this.IsManagedCentrally = isManagedCentrally;

            // The entry is added before SetIcon runs; the device list is not copied for JITA
            // classes.
            this.AccessControlList.Add(deviceClassToCopy.GetAccessForEntity(entity));
            this.SetIcon();
        }

        /// <summary>
        /// Gets a value indicating whether this is a JITA device class
        /// </summary>
        public override bool IsJitaDeviceClass
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the access control entry for the entity
        /// </summary>
        /// <param name="entity">the AccessEntity object to get the control entry for</param>
        /// <returns>the AccessEntry object that corresponds to the given entity</returns>
        public override AccessEntry GetAccessForEntity(AccessEntity entity)
        {
            // Without a stored entry the default is AllowFull with a 15-minute duration.
            JitaAccessEntry accessForEntity = new JitaAccessEntry
            {
                Entity = entity,
                AccessLevel = DeviceAccessLevel.AllowFull,
                JitaDuration = 15
            };

            // The cast assumes every entry held by a JITA class is a JitaAccessEntry and throws
            // otherwise.
            JitaAccessEntry currentEntry = (JitaAccessEntry)this.GetAccess(entity);
            if (currentEntry != null)
            {
                accessForEntity.AccessLevel = currentEntry.AccessLevel;
                accessForEntity.IsInherited = currentEntry.IsInherited;
                // Plain Allow is not in the JITA level list, so it is shown as AllowFull.
                if (accessForEntity.AccessLevel == DeviceAccessLevel.Allow)
                {
                    accessForEntity.AccessLevel = DeviceAccessLevel.AllowFull;
                }

                // Setting the duration marks the entry changed, so the flag is cleared again after
                // this.
                accessForEntity.JitaDuration = currentEntry.JitaDuration;
            }

            accessForEntity.IsDirty = false;
            return accessForEntity;
        }

        /// <summary>
        /// Sets the JITA access level for the entire group
        /// </summary>
        /// <param name="group">the group to set the access level for</param>
        /// <param name="accessEntry">the access level for the group</param>
        public void SetJitaGroupAccess(Group group, JitaAccessEntry accessEntry)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            if (accessEntry == null)
            {
                throw new ArgumentNullException("accessEntry");
            }

            // Only an existing group entry is updated; if the group has none, nothing changes.
            JitaAccessEntry accessEntryToUpdate = this.AccessControlList.Find(ace => ace.Entity.Sid == group.Sid) as JitaAccessEntry;
            if (accessEntryToUpdate != null)
            {
                accessEntryToUpdate.AccessLevel = accessEntry.AccessLevel;
                accessEntryToUpdate.JitaDuration = accessEntry.JitaDuration;

                // Remove any entries of a user vs. group, since if Admin group is selected will then override the user entry set previously
                if (group.Sid == WellKnownSids.Administrators)
                {
                    // The group setting takes over for its members, so the matching user entries
                    // are dropped; any group other than admins clears the non-admin users.
                    this.AccessControlList.RemoveAll(ace => ace.Entity is User && (ace.Entity as User).IsAdmin);
                }
                else
                {
                    this.AccessControlList.RemoveAll(ace => ace.Entity is User && !(ace.Entity as User).IsAdmin);
                }
            }
        }

        /// <summary>
        /// Changes an existing access entry
        /// </summary>
        /// <param name="currentEntry">the entry being updated</param>
        /// <param name="newEntry">contains the entry values</param>
        protected override void ChangeExistingAccess(AccessEntry currentEntry, AccessEntry newEntry)
        {
            if (currentEntry == null)
            {
                throw new ArgumentNullException("currentEntry");
            }

            if (newEntry == null)
            {
                throw new ArgumentNullException("newEntry");
            }

            // Both casts assume JITA entries, as this class always creates them.
            currentEntry.AccessLevel = newEntry.AccessLevel;
            ((JitaAccessEntry)currentEntry).JitaDuration = ((JitaAccessEntry)newEntry).JitaDuration;
        }
    }
}
