/*
 * Supplies fixed pairs of a DeviceAccessLevel and its localized label for the access-level combo
 * boxes. The constructor is private and both properties have private setters, so the five static
 * instances are the only items that can exist and they never change. Views and code can therefore
 * compare items by reference. Each label is read from the resource class once, when the static
 * fields are initialized, and stored as a plain string. A later change of UI culture therefore
 * does not update the labels already held here.
 */
namespace DRARORO.DeviceAccessManager
{
    /// <summary>Simple structure to combine access levels with corresponding display strings</summary>
    public class AccessLevelItem
    {
        /// <summary>Prevents a default instance of the AccessLevelItem class from being created.</summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private AccessLevelItem()
        {
        }

        /// <summary>Gets an already constructed item for AllowFull</summary>
        public static AccessLevelItem AllowFull { get { return AccessLevelItem.allowFull; } }

        /// <summary>Gets an already constructed item for AllowReadOnly</summary>
        public static AccessLevelItem AllowReadOnly { get { return AccessLevelItem.allowReadOnly; } }

        /// <summary>Gets an already constructed item for AllowJita</summary>
        public static AccessLevelItem AllowJita { get { return AccessLevelItem.allowJita; } }

        /// <summary>Gets an already constructed item for Allow</summary>
        public static AccessLevelItem Allow { get { return AccessLevelItem.allow; } }

        /// <summary>Gets an already constructed item for Deny</summary>
        public static AccessLevelItem Deny { get { return AccessLevelItem.deny; } }

        /// <summary>Gets the displayable string for this access level item</summary>
        public string DisplayName { get; private set; }

        /// <summary>Gets the device access level represented by this item</summary>
        public DeviceAccessLevel AccessLevel { get; private set; }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returning the label lets a combo box bound to AvailableAccessLevels show readable
            // text without an item template.
            return this.DisplayName;
        }

        #region Private data

        /// <summary>Already constructed AccessLevelItem object for AllowFull access</summary>
        private static AccessLevelItem allowFull = new AccessLevelItem() { AccessLevel = DeviceAccessLevel.AllowFull, DisplayName = DRARORO.DeviceAccessManager.Strings.Properties.Resources.AllowFullAccess };

        /// <summary>Already constructed AccessLevelItem object for AllowReadOnly access</summary>
        private static AccessLevelItem allowReadOnly = new AccessLevelItem() { AccessLevel = DeviceAccessLevel.AllowReadOnly, DisplayName = DRARORO.DeviceAccessManager.Strings.Properties.Resources.AllowReadOnly };

        /// <summary>Already constructed AccessLevelItem object for AllowJita access</summary>
        private static AccessLevelItem allowJita = new AccessLevelItem() { AccessLevel = DeviceAccessLevel.AllowJita, DisplayName = DRARORO.DeviceAccessManager.Strings.Properties.Resources.AllowJITARequired };

        /// <summary>Already constructed AccessLevelItem object for Allow access</summary>
        private static AccessLevelItem allow = new AccessLevelItem() { AccessLevel = DeviceAccessLevel.Allow, DisplayName = DRARORO.DeviceAccessManager.Strings.Properties.Resources.Allow };

        /// <summary>Already constructed AccessLevelItem object for Deny access</summary>
        private static AccessLevelItem deny = new AccessLevelItem() { AccessLevel = DeviceAccessLevel.Deny, DisplayName = DRARORO.DeviceAccessManager.Strings.Properties.Resources.Deny };
        #endregion
    }
}
