/*
 * Lists the local machine's accounts through the WinNT directory provider. Enabled local users
 * come back as User objects keyed by SID. As a side effect, the SIDs of user members of the local
 * Administrators group are collected into AdminSids. AdminSids therefore stays empty until
 * ListLocalAccounts has run.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Provides support for enumerating local accounts
    /// </summary>
    public class LocalAccountEnumerator
    {
        /// <summary>
        /// Initializes a new instance of the LocalAccountEnumerator class.
        /// </summary>
        public LocalAccountEnumerator()
        {
            // Filled only by ListLocalAccounts, which adds to it without clearing it first.
            this.AdminSids = new List<string>();
        }

        /// <summary>
        /// Gets the SIDs enumerated for which users are to be considered administrators
        /// </summary>
        public List<string> AdminSids
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a list of the local users
        /// </summary>
        /// <returns>the list of local users</returns>
        public List<User> ListLocalAccounts()
        {
            List<User> users = new List<User>();
            // Binds to the account database of the machine this code runs on. The using block
            // disposes the binding after enumeration.
            using (DirectoryEntry computer = new DirectoryEntry("WinNT://" + System.Environment.MachineName + ",computer"))
            {
                foreach (DirectoryEntry child in computer.Children)
                {
                    if (child.SchemaClassName == "User")
                    {
                        // UserFlags bit 0x0002 marks a disabled account
                        if (((int)child.Properties["UserFlags"].Value & 0x0002) == 0)
                        {
                            // DisplayName and DisplayNameAlias both take the full name, or the
                            // account name when the full name is empty.
                            users.Add(new User { Sid = LocalAccountEnumerator.GetSidSddl(child), DisplayName = GetName(child), DisplayNameAlias = GetName(child) });
                        }
                    }
                    else if (child.SchemaClassName == "Group")
                    {
                        // The group is matched by its SID rather than its name, so a renamed
                        // Administrators group is still found.
                        if (LocalAccountEnumerator.GetSidSddl(child) == WellKnownSids.Administrators)
                        {
                            // Only direct members that are users are recorded. Groups nested
                            // inside Administrators are skipped, not expanded.
                            foreach (object innerChild in (System.Collections.IEnumerable)child.Invoke("Members", null))
                            {
                                using (DirectoryEntry member = new DirectoryEntry(innerChild))
                                {
                                    if (member.SchemaClassName == "User")
                                    {
                                        this.AdminSids.Add(LocalAccountEnumerator.GetSidSddl(member));
                                    }
                                }
                            }
                        }
                    }

                    // Each enumerated child is disposed once it has been inspected.
                    child.Dispose();
                }
            }

            return users;
        }

        private static string GetSidSddl(System.DirectoryServices.DirectoryEntry entry)
        {
            // objectSid holds the binary SID, which is read from offset 0 and returned in its SDDL
            // string form.
            return new SecurityIdentifier((byte[])entry.Properties["objectSid"].Value, 0).ToString();
        }

        private static string GetName(System.DirectoryServices.DirectoryEntry entry)
        {
            string name = entry.Properties["FullName"].Value as string;
            if (string.IsNullOrEmpty(name))
            {
                name = entry.Name;
            }

            return name;
        }
    }
}
