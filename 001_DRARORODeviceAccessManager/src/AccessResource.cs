/*
 * Holds a resource's access control list and edits it at group level. Setting or removing a group
 * entry also clears user overrides of the matching kind: admin users for Administrators, non-admin
 * users for any other group. A lookup returns the account's own entry if it has one. Otherwise a
 * user gets a copy of the Administrators or Users entry, chosen by the user's IsAdmin flag, which
 * MarkAdminUsers refreshes from the live account list. Lookups return copies, so callers can edit
 * them without touching the stored list.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>Represents a resource that needs to have access control restrictions</summary>
    [DataContract]
    public class AccessResource : BindableBase
    {
        /// <summary>Boolean flag to indicate whether an AccessResource object can be edited or not</summary>
        private bool canBeEdited;

        /// <summary>Initializes a new instance of the AccessResource class.</summary>
        public AccessResource()
        {
            // Only Allow and Deny are offered here. The list is runtime-only and not part of the
            // data contract.
            this.AvailableAccessLevels = new List<AccessLevelItem>();
            this.AvailableAccessLevels.Add(AccessLevelItem.Allow);
            this.AvailableAccessLevels.Add(AccessLevelItem.Deny);
            this.AccessControlList = new List<AccessEntry>();
            this.canBeEdited = true;
        }

        /// <summary>Gets or sets the access control list for the resource</summary>
        [DataMember]
        public List<AccessEntry> AccessControlList { get; set; }

        /// <summary>Gets list of the access levels available for display in the combo for this access resource</summary>
        [IgnoreDataMember]
        public List<AccessLevelItem> AvailableAccessLevels { get; private set; }

        /// <summary>Gets or sets a value indicating whether this instance can be edited</summary>
        [IgnoreDataMember]
        public bool CanBeEdited
        {
            get
            {
                return this.canBeEdited;
            }

            set
            {
                this.SetProperty(ref this.canBeEdited, value, "CanBeEdited");
            }
        }

        /// <summary>Sets the access control for a built-in or domain group as described by the passed parameter</summary>
        /// <param name="group">Group to set access control level for</param>
        /// <param name="accessLevel">Access level to set for this resource</param>
        public void SetGroupAccess(Group group, DeviceAccessLevel accessLevel)
        {
            // The group's SID drives both the lookup and the cleanup at the end. S-1-5-32-544
            // clears entries for admin users, while any other SID, for example Users, clears
            // entries for every non-admin user.
            if (group == null)
            {
                throw new System.ArgumentNullException("group");
            }

            ///////////////////////////////////////////////////////////////////////////////
            //
            // See if the object is already present in the ACL
            //
            AccessEntry existing = this.AccessControlList.Find(ace => ace.Entity.Sid == group.Sid);

            //
            // If object is NOT in the ACL, add the specified entry with desired access level
            //
            if (existing == null)
            {
                //
                // Make sure that there is always the BUILTIN\Administrators entry
                // in the ACL in the policy for Deny objects of BUILTIN\Users, so
                // administrators would always have access to all resources
                //
                if (group.Sid == WellKnownSids.Users && accessLevel == DeviceAccessLevel.Deny)
                {
                    // Adding a Deny for BUILTIN\Users (S-1-5-32-545) when Users has no entry first
                    // ensures Administrators has an Allow entry, and the sort below places it
                    // ahead of Users. An existing Administrators entry, even a Deny, is left
                    // untouched.
                    existing = this.AccessControlList.Find(ace => ace.Entity.Sid == WellKnownSids.Administrators);

                    if (existing == null)
                    {
                        // This rule runs only when a Users entry is newly added, not when an
                        // existing Users entry changes to Deny. The added entry is dirty because
                        // its initializer sets AccessLevel.
                        this.AccessControlList.Add(new AccessEntry() { AccessLevel = DeviceAccessLevel.Allow, Entity = Group.AdminGroup });
                    }
                }

                //
                // Add the newly specified object to the list of access entries
                //
                this.AccessControlList.Add(new AccessEntry() { AccessLevel = accessLevel, Entity = group });

                //
                // Re-sort the object using our custom sorting algorithm
                //
                this.AccessControlList.Sort(AccessEntryComparer.Default);
            }
            else
            {
                //
                // Otherwise, set the desired access level on the existing ACL entry
                //
                existing.AccessLevel = accessLevel;
            }

            //
            // When resetting a group ...
            //
            if (group.Sid == WellKnownSids.Administrators)
            {
                //
                // If the group is admins, clear all admin type user overrides
                //
                this.AccessControlList.RemoveAll(ace => ace.Entity is User && ((User)ace.Entity).IsAdmin == true);
            }
            else
            {
                //
                // Otherwise, clear all non-admin type user overrides
                //
                this.AccessControlList.RemoveAll(ace => ace.Entity is User && ((User)ace.Entity).IsAdmin == false);
            }
        }

        /// <summary>Removes the specified group</summary>
        /// <param name="group">Group to remove from the access control list</param>
        public void RemoveGroupAccess(Group group)
        {
            // Drops every entry carrying the group's SID, then clears user overrides exactly as
            // SetGroupAccess does. For example, removing Users also removes the entries of all
            // non-admin users.
            if (group == null)
            {
                throw new System.ArgumentNullException("group");
            }

            //
            // Simply clear any entries that match the group SID
            //
            this.AccessControlList.RemoveAll(ace => ace.Entity.Sid == group.Sid);

            //
            // When resetting a group...
            //
            if (group.Sid == WellKnownSids.Administrators)
            {
                //
                // If the group is admins, clear all admin type user overrides
                //
                this.AccessControlList.RemoveAll(ace => ace.Entity is User && ((User)ace.Entity).IsAdmin == true);
            }
            else
            {
                //
                // Otherwise, clear all non-admin type user overrides
                //
                this.AccessControlList.RemoveAll(ace => ace.Entity is User && ((User)ace.Entity).IsAdmin == false);
            }
        }

        /// <summary>Copies the administrator flag from the given users onto the matching users in the access control list</summary>
        /// <param name="userList">Users carrying the current administrator flag</param>
        public virtual void MarkAdminUsers(List<User> userList)
        {
            // Only users already in the list are updated; a user missing from userList keeps its
            // stored IsAdmin flag. Call this before SetGroupAccess, RemoveGroupAccess or
            // GetAccess, because all three decide by IsAdmin.
            if (userList == null)
            {
                throw new ArgumentNullException("userList");
            }

            this.AccessControlList.ForEach(ace =>
            {
                User userInPolicy = ace.Entity as User;

                if (userInPolicy != null)
                {
                    User actualUser = userList.Find(u => u.Sid == userInPolicy.Sid);

                    if (actualUser != null)
                    {
                        // Writes into the User object held by the entry, so anything else holding
                        // that same object sees the new flag.
                        userInPolicy.IsAdmin = actualUser.IsAdmin;
                    }
                }
            });
        }

        /// <summary>Gets a copy of the access entry that applies to the specified user or group</summary>
        /// <param name="entity">User or group to look up</param>
        /// <returns>Copy of the applicable access entry, or null if none applies</returns>
        protected AccessEntry GetAccess(AccessEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            AccessEntry accessEntryForEntity = null;

            // Check to see if the specified account has an entry
            var accountEntry = this.AccessControlList.Find(ae => ae.Entity.Sid == entity.Sid);
            // Both group entries are found up front and either may be null. A user without an own
            // entry then gets null if the matching group has no entry.
            var adminGroupEntry = this.AccessControlList.Find(ae => ae.Entity.Sid == WellKnownSids.Administrators);
            var userGroupEntry = this.AccessControlList.Find(ae => ae.Entity.Sid == WellKnownSids.Users);

            //
            // If the account does not have an entry, merge in the SIDs for
            // administrators (if the specified account is in the administrators group)
            // or users (if the specified account is in the users group)
            //
            // If the account HAS an entry, just use the access entry specified for that account
            //
            if (accountEntry == null)
            {
                //
                // Make sure the object is of the correct type specified
                //
                if (entity is User)
                {
                    //
                    // Set the access entry as either 
                    //   admin access - user is an administrator/user type access
                    //   or default access - user has no override entry, defer to users group access
                    //
                    if (((User)entity).IsAdmin)
                    {
                        // For example, an admin user with no entry on a list where Administrators
                        // is Allow and Users is Deny gets an Allow copy marked inherited.
                        accessEntryForEntity = AccessResource.CopyAccess(adminGroupEntry, true);
                    }
                    else
                    {
                        accessEntryForEntity = AccessResource.CopyAccess(userGroupEntry, true);
                    }
                }
            }
            else
            {
                //
                // Use the located access control information
                //
                accessEntryForEntity = AccessResource.CopyAccess(accountEntry, false);
            }

            // Null means nothing here applies: a group without its own entry, or a user whose
            // fallback group has no entry. Device answers null by asking its parent class.
            return accessEntryForEntity;
        }

        /// <summary>Copies access entry information into a new object that can be manipulated without affecting the actual group policy.</summary>
        /// <param name="entryToCopy">Access entry to copy</param>
        /// <param name="isInherited">Indicates whether the copied access entry is inherited</param>
        /// <returns>Copy of the specified access entry</returns>
        private static AccessEntry CopyAccess(AccessEntry entryToCopy, bool isInherited)
        {
            AccessEntry retVal = null;

            if (entryToCopy != null)
            {
                JitaAccessEntry jitaCopy = entryToCopy as JitaAccessEntry;

                // JITA entries go through their own copy constructor, so the copy keeps the
                // JitaAccessEntry type.
                if (jitaCopy != null)
                {
                    // Make the copy with constructor
                    retVal = new JitaAccessEntry(jitaCopy) { IsInherited = isInherited };
                }
                else
                {
                    // The copy shares the Entity reference and keeps the source's IsDirty,
                    // CanBeEdited and warning text; only IsInherited is overwritten.
                    retVal = new AccessEntry(entryToCopy) { IsInherited = isInherited };
                }
            }

            return retVal;
        }
    }
}
