/*
 * Represents one device with its own access list and a link to its device class. When the device's
 * list gives nothing for an account, the answer comes from that class. GetAccessForEntity always
 * returns a new entry for the given account, carrying the resolved level and inherited flag and
 * marked clean.
 */
namespace DRARORO.DeviceAccessManager
{
    using System.Runtime.Serialization;

    /// <summary>Device instance within the device access manager tool</summary>
    [DataContract]
    public class Device : AccessResource
    {
        /// <summary>Gets or sets a display name for the device</summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>Gets or sets a internal unique identifier for the device</summary>
        [DataMember]
        public string UniqueId { get; set; }

        /// <summary>Gets or sets the path to the icon associated with this device</summary>
        [IgnoreDataMember]
        public string Icon { get; set; }

        /// <summary>Gets or sets the device class that this device is assigned to</summary>
        [IgnoreDataMember]
        public DeviceClass Parent { get; set; }

        /// <summary>Gets the access control description for all users within the device access manager policy</summary>
        /// <param name="entity">User or group to use to create a new AccessEntry object based on this resource</param>
        /// <returns>Access entry object describing the access level given to the object specified in the parameter</returns>
        public AccessEntry GetAccessForEntity(AccessEntity entity)
        {
            // Allow is only a starting value; it is always overwritten below from the resolved
            // entry.
            AccessEntry accessEntryForEntity = new AccessEntry() { Entity = entity, AccessLevel = DeviceAccessLevel.Allow };

            //
            // Get the access level set for this device for the passed entity
            //
            AccessEntry entry = this.GetAccess(entity);
            // Nothing applies on the device itself, for example a group without its own entry. The
            // class-level answer is used and forced to inherited, even if the class found the
            // account's own entry.
            if (entry == null)
            {
                //
                // No override specified for this device, go up to device class level for scope setting
                //
                entry = this.Parent.GetAccessForEntity(entity);
                entry.IsInherited = true;
            }

            accessEntryForEntity.IsInherited = entry.IsInherited;
            accessEntryForEntity.AccessLevel = entry.AccessLevel;
            // Cleared last because the AccessLevel assignment above sets IsDirty. Without this
            // step, every returned entry would look edited.
            accessEntryForEntity.IsDirty = false;

            return accessEntryForEntity;
        }
    }
}
