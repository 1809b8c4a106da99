/*
 * Holds one account, a user or a group, identified by its SID. The SID is the only data-contract
 * member. Display name, alias, selection and icon exist only at runtime and are rebuilt by calling
 * ResolveAccountSid. Selection changes go through the shared BindableBase helper, so bound views
 * refresh only on a real change.
 */
namespace DRARORO.DeviceAccessManager
{
    using System.Runtime.Serialization;
    using System.Security.Principal;

    /// <summary>Represents either a user or a group</summary>
    [KnownType(typeof(User))]
    [KnownType(typeof(Group))]
    [DataContract]
    public class AccessEntity : BindableBase
    {
        /// <summary>Used for INotifyPropertyChanged IsSelected property</summary>
        private bool isSelected;

        /// <summary>Initializes a new instance of the AccessEntity class.</summary>
        public AccessEntity()
        {
            // Entities start visible because the inherited visibility field would otherwise keep
            // its default of false.
            this.IsVisible = true;
        }

        /// <summary>Gets or sets the SID.</summary>
        /// <value>The SID.</value>
        [DataMember]
        public string Sid { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        /// <value>The display name.</value>
        [IgnoreDataMember]
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the alias used for displaying this user or group.</summary>
        [IgnoreDataMember]
        public string DisplayNameAlias { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is selected.</summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // A change notification for IsSelected is raised only when the value differs, so
                // setting the same value twice fires nothing.
                this.SetProperty(ref this.isSelected, value, "IsSelected");
            }
        }

        /// <summary>Gets the icon resource URL.</summary>
        /// <value>The icon.</value>
        [IgnoreDataMember]
        public string Icon { get; protected set; }

        /// <summary>Resolves the account SID.</summary>
        public void ResolveAccountSid()
        {
            try
            {
                // Maps the SID string to an NT account name of the form DOMAIN\name. A null or
                // malformed SID, or an account that can no longer be mapped, throws and lands in
                // the catch below.
                var ntAccount = new SecurityIdentifier(this.Sid).Translate(typeof(NTAccount));
                this.DisplayName = ntAccount.Value;

                // Strip domain name from object name
                this.DisplayName = this.DisplayName.After(@"\");

                // Initialize default DisplayNameAlias as DisplayName
                this.DisplayNameAlias = this.DisplayName;
            }
            catch (System.Exception err)
            {
                // Exception translating SID - show SID value for display name
                Utilities.Trace("Error resolving SID {0}: {1}", this.Sid, err.ToString());
                // On failure the raw SID becomes the display name and DisplayNameAlias keeps
                // whatever value it had before.
                this.DisplayName = this.Sid;
            }
        }
    }
}
