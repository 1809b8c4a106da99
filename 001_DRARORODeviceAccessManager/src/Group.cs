using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Principal;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Represents a group of people
    /// </summary>
    [DataContract]
    public class Group : AccessEntity
    {
        /// <summary>
        /// Represents the All Administrators group
        /// </summary>
        private static Group adminGroup = CreateGroup(WellKnownSids.Administrators, Resources.AllAdministrators);

        /// <summary>
        /// Represents the All Standard Users group
        /// </summary>
        private static Group nonAdminGroup = CreateGroup(WellKnownSids.Users, Resources.AllUsers);
        /// <summary>
        /// Backing field for the tree node's expanded state, with change notification.
        /// </summary>
        private bool isExpanded;

        /// <summary>
        /// Initializes a new instance of the Group class
        /// </summary>
        public Group()
        {
            // Members is left out of serialization, so a deserialized group must fill it again.
            this.Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/group.png";
            this.Members = new List<AccessEntity>();
        }

        /// <summary>
        /// Gets the common, built in group for Administrators
        /// </summary>
        public static Group AdminGroup
        {
            get
            {
                return adminGroup;
            }
        }

        /// <summary>
        /// Gets the common, built in group for Non-Administrator users
        /// </summary>        
        public static Group NonAdminGroup
        {
            get
            {
                return nonAdminGroup;
            }
        }

        /// <summary>
        /// Gets or sets the list of users that belong to this group
        /// </summary>
        [IgnoreDataMember]
        public List<AccessEntity> Members
        {
            get;
            set;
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
        /// Creates a Group object from the given SID SDDL
        /// </summary>
        /// <param name="sidSddl">the SID SDDL</param>
        /// <param name="displayNameAlias">The display name that should be used in the UI in place of the Windows group name</param>
        /// <returns>the created Group object</returns>
        private static Group CreateGroup(string sidSddl, string displayNameAlias)
        {
            // The SID must be set before ResolveAccountSid runs, and the alias after it so the
            // resolve step cannot replace it.
            Group group = new Group() { Sid = sidSddl };
            group.ResolveAccountSid();
            group.DisplayNameAlias = displayNameAlias;
            return group;
        }
    }
}
