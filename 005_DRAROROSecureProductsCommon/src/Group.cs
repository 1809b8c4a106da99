namespace DRARORO.SecureProducts.Common {
    using DRARORO.SecureProducts.Interfaces;
    using System;
    using System.DirectoryServices.AccountManagement;
    using Properties;

    /// <summary>
    /// Class to hold information about a security group
    /// </summary>
    public class Group : IDisposable {
        /// <summary>
        /// Initializes a new instance of the Group class
        /// </summary>
        /// <param name="groupName">Name of group in SAM format(DOMAIN\userName, userName) or UPN(username@domain.com)</param>
        public Group(String groupName) {
            try {
                Principal = null;
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain)) {
                    Principal = GroupPrincipal.FindByIdentity(context, groupName.Contains("@") ? IdentityType.UserPrincipalName : IdentityType.SamAccountName, groupName);
                }
            } catch (Exception ex) {
                throw new SecureProductException(Resources.ErrorLookingUpGroup, groupName, ex.Message);
            }
        }

        #region "Protected Properties"
        /// <summary>
        /// Gets or sets group principal object
        /// </summary>
        protected GroupPrincipal Principal { get; private set; }
        #endregion "Protected Properties"

        #region "Public Properties"
        /// <summary>
        /// Gets a value indicating whether the group exists
        /// </summary>
        public Boolean Exists {
            get {
                return (Principal != null);
            }
        }

        /// <summary>
        /// Gets group name, in SAM format
        /// </summary>
        public String GroupName {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                return Principal.SamAccountName;
            }
        }
        #endregion "Public Properties"

        #region "Public Methods/Functions"
        /// <summary>
        /// Indicates if user is a member of the group
        /// </summary>
        /// <param name="user">User object to check membership</param>
        /// <returns>True if the user is a member of the group, false otherwise</returns>
        public Boolean HasMember(User user) {
            Boolean result = false;
            if (Exists && user != null) {
                result = user.IsInGroup(GroupName);
            }
            return result;
        }

        /// <summary>
        /// Implements IDispose
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion "Public Methods/Functions"

        #region "Protected Methods/Functions"
        /// <summary>
        /// Cleans up for IDispose
        /// </summary>
        /// <param name="disposeAll">true to dispose managed resources</param>
        protected virtual void Dispose(Boolean disposeAll) {
            if (disposeAll) {
                if (Principal != null) {
                    Principal.Dispose();
                    Principal = null;
                }
            }
        }
        #endregion "Protected Methods/Functions"
    }
}
