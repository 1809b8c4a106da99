namespace DRARORO.SecureProducts.Common {
    using DRARORO.SecureProducts.Interfaces;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Security;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Security.Cryptography;
    using System.Xml.XPath;
    using System.Xml.Schema;
    using System.Security.Cryptography.Xml;
    using Properties;

    /// <summary>
    /// Class to hold information about a user object
    /// </summary>
    public class User : IDisposable {
        /// <summary>
        /// Initializes a new instance of the User class that looks up user information in the current domain
        /// </summary>
        /// <param name="userName">Name of user in SAM or UPN format (DOMAIN\userName, userName) or UPN(username@domain[.dom.ext])</param>
        public User(String userName) {
            if (!String.IsNullOrEmpty(userName)) {
                if (userName.Contains("\\")) {
                    String[] userPartitions = userName.Split(new Char[] { Char.Parse("\\") });
                    if (String.Compare(Environment.UserDomainName, userPartitions[0], StringComparison.OrdinalIgnoreCase) != 0) {
                        throw new SecureProductException(Resources.ErrorWrongDomain, userName, Environment.UserDomainName);
                    }
                    FindUser(userPartitions[1], IdentityType.SamAccountName);
                } else if (userName.Contains("@")) {
                    FindUser(userName, IdentityType.UserPrincipalName);
                } else {
                    FindUser(userName, IdentityType.SamAccountName);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the User class that looks up user information in the current domain
        /// </summary>
        /// <param name="identity">identity of the given principal</param>
        /// <param name="identityType">how <paramref name="identity"/> should be searched for</param>
        public User(String identity, IdentityType identityType) {
            this.FindUser(identity, identityType);
        }

        /// <summary>
        /// Initializes a new instance of the User class using the same security context as a WindowsIdentity user
        /// </summary>
        /// <param name="userIdentity">Windows identity for the user</param>
        public User(WindowsIdentity userIdentity) {
            if (userIdentity == null) {
                throw new ArgumentNullException("userIdentity");
            }
            this.Identity = userIdentity;
            this.FindUser(userIdentity.Name, IdentityType.SamAccountName);
        }

        /// <summary>
        /// Initializes a new instance of the User class that looks up user information by security identifier
        /// </summary>
        /// <param name="userSid">Security identifier for the user</param>
        public User(SecurityIdentifier userSid) {
            if (userSid == null) {
                throw new ArgumentNullException("userSid");
            }
            this.FindUser(userSid.ToString(), IdentityType.Sid);
        }
        
        #region Public Properties
        /// <summary>
        /// Gets the user name, in SAM format
        /// </summary>
        public String UserName {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                
                return Principal.SamAccountName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user exists
        /// </summary>
        public Boolean Exists {
            get {
                return (Principal != null);
            }
        }

        /// <summary>
        /// Gets the user principal name for the user
        /// </summary>
        public String UserPrincipalName {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                return Principal.UserPrincipalName;
            }
        }

        /// <summary>
        /// Gets the displayName for the user
        /// </summary>
        public String DisplayName {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                return Principal.DisplayName;
            }
        }

        /// <summary>
        /// Gets if the user is disabled
        /// </summary>
        public Boolean IsDisabled {
            get {
                Boolean result = false;
                
                if (Exists) {
                    result = (((int)(this.Principal.GetUnderlyingObject() as DirectoryEntry).Properties["userAccountControl"].Value & Constants.AccountDisabled) == Constants.AccountDisabled);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets if the user account is locked out
        /// </summary>
        public Boolean IsAccountLockedOut {
            get {
                if (!Exists) {
                    return false;
                }

                return this.Principal.IsAccountLockedOut();
            }
        }

        /// <summary>
        /// Gets the users email address
        /// </summary>
        public String EmailAddress {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                return Principal.EmailAddress;
            }
        }

        /// <summary>
        /// Gets the users security identifier
        /// </summary>
        public String Sid {
            get {
                if (!Exists) {
                    return String.Empty;
                }
                return Principal.Sid.ToString();
            }
        }
        #endregion "Public Properties"

        #region "Protected Properties"
        /// <summary>
        /// Gets or sets principal object
        /// </summary>
        protected UserPrincipal Principal { get; private set; }
        #endregion "Protected Properties"

        #region "Private Properties"
        /// <summary>
        /// Gets or sets the users Windows identity
        /// </summary>
        private WindowsIdentity Identity { get; set; }

        /// <summary>
        /// True when IsInGroup created the Windows identity, so Dispose releases it
        /// </summary>
        private Boolean ownsIdentity;
        #endregion "Private Properties"

        #region "Public Methods/Functions"
        /// <summary>
        /// Indicates if user is a member of the specified group
        /// </summary>
        /// <param name="groupName">name of group in SAM format(DOMAIN\userName, userName) or UPN(username@domain[.dom.ext])</param>
        /// <returns>True if the user is a member of the group, false otherwise</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Security.Principal.WindowsIdentity.#ctor(System.String)", Justification = "Specify culture not needed here")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Security.Principal.WindowsPrincipal.#ctor(System.Security.Principal.WindowsIdentity)", Justification = "Specify culture not needed here")]
        public Boolean IsInGroup(String groupName) {
            Boolean result = false;

            if (Exists) {
                if (this.Identity == null) {
                    this.Identity = new WindowsIdentity(UserPrincipalName);
                    this.ownsIdentity = true;
                }
                WindowsPrincipal principal = new WindowsPrincipal(this.Identity);
                result = principal.IsInRole(groupName);
            }

            return result;
        }

        /// <summary>
        /// Verifies the password for the user
        /// </summary>
        /// <param name="password">The password</param>
        /// <returns>True if the given password is correct, false otherwise</returns>
        public Boolean CheckPassword(String password) {
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain)) {
                return context.ValidateCredentials(UserName, password);
            }
        }

        /// <summary>
        /// Indicates if user has a permission for the specified identity
        /// </summary>
        /// <param name="accessType">Allow or Deny</param>
        /// <param name="identity">Identity to check for</param>
        /// <param name="objectType">Right to check for</param>
        /// <returns>True if the permission was found and specified access type</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.DirectoryServices.DirectoryEntry.#get_ObjectSecurity()", Justification = "Specify culture not needed here")]
        public Boolean HasAccessRule(AccessControlType accessType, String identity, Guid objectType) {
            Boolean result = false;

            if (Exists) {
                foreach (ActiveDirectoryAccessRule rule in ((DirectoryEntry)Principal.GetUnderlyingObject()).ObjectSecurity.GetAccessRules(true, true, typeof(NTAccount))) {
                    if (rule.AccessControlType == accessType && String.Compare(identity, rule.IdentityReference.Value, StringComparison.OrdinalIgnoreCase) == 0 && rule.ObjectType == objectType) {
                        result = true;
                        break;
                    }
                }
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
        #endregion "Public Methods/Function"

        #region "Protected Methods/Function"
        /// <summary>
        /// Cleans up for IDispose
        /// </summary>
        /// <param name="disposeAll">true to dispose managed resources</param>
        protected virtual void Dispose(Boolean disposeAll) {
            if (disposeAll) {
                if (Principal != null) {
                    PrincipalContext context = Principal.Context;
                    Principal.Dispose();
                    context.Dispose();
                    Principal = null;
                }
                if (ownsIdentity) {
                    Identity.Dispose();
                }
            }
        }
        #endregion "Protected Method/Functions"

        #region "Private Methods/Functions"
        /// <summary>
        /// Looks up the given identity in the current domain and keeps the principal found.
        /// </summary>
        /// <param name="identity">The identity to look up.</param>
        /// <param name="identityType">How the identity should be looked up.</param>
        private void FindUser(String identity, IdentityType identityType) {
            try {
                Principal = null;
                // The principal reads through its context later (lockout state, groups), so the
                // context lives until Dispose.
                Principal = UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), identityType, identity);
            } catch (Exception ex) {
                throw new SecureProductException(Resources.ErrorLookingUpUser, identity, identityType, ex.Message);
            }
        }
        #endregion "Private Methods/Functions"

        /// <summary>
        /// Nested class for tracking constants
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class Constants {
            /// <summary>
            /// UserAccountControl flag value to indicate account is disabled
            /// </summary>
            public const Int32 AccountDisabled = 0x0002;

            /// <summary>
            /// Prevent instantiation
            /// </summary>
            private Constants() {
            }
        }
    }
}
