/*
 * Pairs an account with a device access level and carries the state the views need: dirty,
 * inherited and editable flags. Equality, hashing and ordering look only at AccessLevel. Two
 * entries for different accounts with the same level therefore compare equal, and the numeric
 * order of DeviceAccessLevel decides which is greater. Setting AccessLevel or CanBeEdited on a
 * JitaAccessEntry also resets its duration fields, so the subclass state follows the base
 * properties.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>Represents a user or group with an associated access level</summary>
    [KnownType(typeof(JitaAccessEntry))]
    [DataContract]
    public class AccessEntry : BindableBase, IComparable
    {
        /// <summary>Device access level associated with the entity</summary>
        private DeviceAccessLevel accessLevel;

        /// <summary>Boolean flag to indicate whether an AccessEntry object can be edited or not</summary>
        private bool canBeEdited;

        /// <summary>Initializes a new instance of the AccessEntry class.</summary>
        public AccessEntry()
        {
            // A fresh entry counts as clean, local and editable. Any initializer that then sets
            // AccessLevel marks it dirty again, so new AccessEntry() { AccessLevel = Deny } ends
            // with IsDirty true.
            this.IsDirty = false;
            this.IsInherited = false;
            this.CanBeEdited = true;
        }

        /// <summary>Initializes a new instance of the AccessEntry class based upon another AccessEntry object</summary>
        /// <param name="entryToCopy">AccessEntry object to copy information from</param>
        public AccessEntry(AccessEntry entryToCopy)
        {
            // A null source skips all copying and does not run the parameterless constructor, so
            // every field keeps its type default: not visible, not editable, not dirty.
            if (entryToCopy != null)
            {
                // Setting AccessLevel first marks this object dirty and resets any JITA duration;
                // IsDirty is restored from the source two lines later. Entity is assigned by
                // reference, so both entries share the same account object.
                this.AccessLevel    = entryToCopy.AccessLevel;
                this.CanBeEdited    = entryToCopy.CanBeEdited;
                this.Entity         = entryToCopy.Entity;
                this.IsDirty        = entryToCopy.IsDirty;
                this.IsInherited    = entryToCopy.IsInherited;
                this.IsVisible      = entryToCopy.IsVisible;
                this.WarningMessage = entryToCopy.WarningMessage;
            }
        }

        /// <summary>Gets or sets an entity that has access to the resource</summary>
        [DataMember]
        public AccessEntity Entity { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance has unsaved changes</summary>
        /// <value>
        ///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsDirty { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is inherited</summary>
        /// <value>
        ///   <c>true</c> if this instance is inherited; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsInherited { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance can be edited</summary>
        /// <value>
        ///   <c>true</c> if this instance can be edited; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool CanBeEdited
        {
            get
            {
                return this.canBeEdited;
            }

            set
            {
                JitaAccessEntry me = this as JitaAccessEntry;

                this.SetProperty(ref this.canBeEdited, value, "CanBeEdited");

                //
                // If setting CanBeEdited to false, also set DurationCanBeEdited to false
                //
                if (value == false && me != null)
                {
                    // Locking an entry also locks its JITA duration. Setting CanBeEdited back to
                    // true does not unlock DurationCanBeEdited; that must be done separately.
                    me.DurationCanBeEdited = false;
                }
            }
        }

        /// <summary>Gets or sets the level of access that the associated entity has to the resource</summary>
        [DataMember]
        public DeviceAccessLevel AccessLevel
        {
            get
            {
                return this.accessLevel;
            }

            set
            {
                // Any assignment marks the entry dirty, even one with the unchanged level, because
                // IsDirty is set before SetProperty checks for a change.
                this.IsDirty = true;
                this.SetProperty(ref this.accessLevel, value, "AccessLevel");

                JitaAccessEntry me = this as JitaAccessEntry;

                //
                // The JitaDuration is not used for any Access Levels except AllowJITA
                // so take that opportunity to reset the Duration to -1 just to be safe
                //
                if (me != null)
                {
                    // Runs on every assignment. AllowJita gives a duration of 15 and any other
                    // level gives -1, so assigning AllowJita again also replaces a custom duration
                    // with 15.
                    me.JitaDuration = (value == DeviceAccessLevel.AllowJita) ? 15 : -1;
                }
            }
        }

        /// <summary>&gt; operator</summary>
        /// <param name="x">First object to compare</param>
        /// <param name="y">Second object to compare</param>
        /// <returns>Whether the first object is greater than the second object in comparison</returns>
        public static bool operator >(AccessEntry x, AccessEntry y)
        {
            if (x == null)
            {
                // The left operand must not be null. The result follows CompareTo, which orders by
                // AccessLevel only.
                throw new System.ArgumentNullException("x");
            }
            else
            {
                return x.CompareTo(y) > 0;
            }
        }

        /// <summary>&lt; operator</summary>
        /// <param name="x">First object to compare</param>
        /// <param name="y">Second object to compare</param>
        /// <returns>Whether the first object is less than the second object in comparison</returns>
        public static bool operator <(AccessEntry x, AccessEntry y)
        {
            if (x == null)
            {
                throw new System.ArgumentNullException("x");
            }
            else
            {
                return x.CompareTo(y) < 0;
            }
        }

        /// <summary>== operator</summary>
        /// <param name="x">First AccessEntry object</param>
        /// <param name="y">Second AccessEntry object</param>
        /// <returns>Whether the first AccessEntry has the same access level as the second AccessEntry</returns>
        public static bool operator ==(AccessEntry x, AccessEntry y)
        {
            bool areEqual = false;

            // Casting to object makes these null checks use reference equality instead of calling
            // this operator again.
            if ((object)x == null)
            {
                areEqual = (object)y == null;
            }
            else
            {
                // Delegates to Equals, so entries are equal when their access levels match,
                // whatever their accounts.
                areEqual = x.Equals(y);
            }

            return areEqual;
        }

        /// <summary>!= operator</summary>
        /// <param name="x">First AccessEntry object</param>
        /// <param name="y">Second AccessEntry object</param>
        /// <returns>Whether the first AccessEntry has a different access level as the second AccessEntry</returns>
        public static bool operator !=(AccessEntry x, AccessEntry y)
        {
            return !(x == y);
        }

        /// <summary>CompareTo signature</summary>
        /// <param name="obj">AccessEntry object to compare current AccessEntry object to</param>
        /// <returns>-1, 0 or 1 depending on access level comparison</returns>
        public int CompareTo(object obj)
        {
            // Compares the enum's underlying values. For example, two entries at the same level
            // give 0 even when one is a user and the other a group.
            return this.AccessLevel.CompareTo(((AccessEntry)obj).AccessLevel);
        }

        /// <summary>Determines whether the specified System.Object is equal to the current System.Object</summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        ///   <c>true</c> if the specified System.Object is equal to the current System.Object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            AccessEntry ae = obj as AccessEntry;
            bool areEqual = false;

            if (ae != null)
            {
                // Entity, IsInherited and IsDirty are ignored, so equality-based lookups such as
                // List.Contains match any entry that has the same level.
                areEqual = this.AccessLevel == ae.AccessLevel;
            }

            return areEqual;
        }

        /// <summary>Serves as a hash function for a particular type.</summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Hashes the same single field that Equals uses, so equal entries hash alike. An entry
            // whose level changes while it sits in a hashed collection is then looked up under a
            // different hash.
            return this.AccessLevel.GetHashCode();
        }
    }
}
