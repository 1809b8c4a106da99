using System;
using System.Globalization;
using System.Runtime.Serialization;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Represents the access rights that an AccessEntity object has wtih regards to a particular device class
    /// </summary>
    [DataContract]
    public class JitaAccessEntry : AccessEntry, IComparable
    {
        private int jitaDuration;
        private bool durationCanBeEdited;

        /// <summary>
        /// Initializes a new instance of the JitaAccessEntry class
        /// </summary>
        public JitaAccessEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the JitaAccessEntry class by copying an existing object
        /// </summary>
        /// <param name="entryToCopy">The object to copy</param>
        public JitaAccessEntry(JitaAccessEntry entryToCopy) : base(entryToCopy)
        {
            if (entryToCopy != null)
            {
                this.DurationCanBeEdited = entryToCopy.DurationCanBeEdited;
                this.JitaDuration = entryToCopy.JitaDuration;
            }
        }

        /// <summary>
        /// Gets or sets the duration, in minutes, that the user will have access to the device. Valid values are from -1 to 600. -1 is used to indicate that the user should not be permitted access, 0 indicates access is to be permitted for an unlimited amount of time, and 1 through 600 indicates the number of minutes to allow access for.
        /// </summary>
        [DataMember]
        public int JitaDuration
        {
            get
            {
                return jitaDuration;
            }

            set
            {
                IsDirty = true;
                // The value is clamped to -1..600 and marked changed; for example 900 becomes 600
                // and -5 becomes -1.
                this.SetProperty(ref jitaDuration, Math.Min(Math.Max(value, -1), 600), "JitaDuration");
                // -1 means no access, so the duration is locked; any other value is editable only
                // when the entry is.
                if (jitaDuration == -1)
                {
                    this.DurationCanBeEdited = false;
                }
                else if (jitaDuration == 0)
                {
                    this.DurationCanBeEdited = this.CanBeEdited;
                }
                else
                {
                    this.DurationCanBeEdited = this.CanBeEdited;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the duration can be edited by the user
        /// </summary>
        [IgnoreDataMember]
        public bool DurationCanBeEdited
        {
            get
            {
                return this.durationCanBeEdited;
            }

            set
            {
                this.SetProperty(ref this.durationCanBeEdited, value, "DurationCanBeEdited");
            }
        }

        /// <summary>
        /// Tests whether the left operand is greater than the right operand.
        /// </summary>
        /// <param name="x">left operand</param>
        /// <param name="y">right operand</param>
        /// <returns>true if the status of x is greater than y, false otherwise</returns>
        public static bool operator >(JitaAccessEntry x, JitaAccessEntry y)
        {
            // Only x is checked; a null y throws inside CompareTo.
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            return x.CompareTo(y) > 0;
        }

        /// <summary>
        /// Tests whether the left operand is less than the right operand.
        /// </summary>
        /// <param name="x">left operand</param>
        /// <param name="y">right operand</param>
        /// <returns>true if the status of x is less than y, false otherwise</returns>
        public static bool operator <(JitaAccessEntry x, JitaAccessEntry y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            return x.CompareTo(y) < 0;
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">An object to compare with the current instance</param>
        /// <returns>A value that indicates the relative order of the objects being compared. Less than zero indicates that this instance precedes the object specified by the obj parameter in the sort order. Zero indicates that this instance occurs in the same position in the sort order as the obj parameter. Greater than zero indicates that this instance follows the obj parameter in the sort order. </returns>
        public int CompareTo(object obj)
        {
            // The cast throws when obj is not a JitaAccessEntry.
            var otherObject = (JitaAccessEntry)obj;
            int result = 0;
            // Entries sort by access level first, then by duration; for example equal levels with
            // 15 and 30 give 15 first.
            if (this.AccessLevel != otherObject.AccessLevel)
            {
                result = this.AccessLevel.CompareTo(otherObject.AccessLevel);
            }
            else
            {
                result = this.JitaDuration.CompareTo(otherObject.JitaDuration);
            }

            return result;
        }

        /// <summary>
        /// Returns the display name of the access level
        /// </summary>
        /// <returns>the display name of the enum access level</returns>
        public override string ToString()
        {
            string result = string.Empty;
            switch (this.AccessLevel)
            {
                case DeviceAccessLevel.Allow:
                    result = AccessLevelItem.Allow.DisplayName;
                    break;
                case DeviceAccessLevel.AllowFull:
                    result = AccessLevelItem.AllowFull.DisplayName;
                    break;
                case DeviceAccessLevel.AllowReadOnly:
                    result = AccessLevelItem.AllowReadOnly.DisplayName;
                    break;
                case DeviceAccessLevel.AllowJita:
                    // A duration of 0 means unlimited and 1 uses the singular form; other values
                    // are put into the minutes format.
                    if (this.JitaDuration == 0)
                    {
                        result = Resources.AuditJitaDescriptionUnlimited;
                    }
                    else if (this.JitaDuration == 1)
                    {
                        result = Resources.AuditJitaDescriptionOneMinute;
                    }
                    else
                    {
                        result = string.Format(CultureInfo.CurrentCulture, Resources.AuditJitaDescriptionMinutes, this.JitaDuration);
                    }

                    break;
                case DeviceAccessLevel.Deny:
                    result = AccessLevelItem.Deny.DisplayName;
                    break;
            }

            return result;
        }
    }
}
