/*
 * Base for the bindable model objects. It raises PropertyChanged for property setters and keeps
 * the visibility and warning state that views bind to. Every setter goes through SetProperty,
 * which writes the backing field and notifies only on a real change. The warning text drives a
 * derived flag, so the text and the flag always update together.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>Base class for DAM access resources</summary>
    [DataContract]
    public abstract class BindableBase : INotifyPropertyChanged
    {
        /// <summary>Private storage for the warning message</summary>
        private string warningMessage;

        /// <summary>Private boolean to track whether a warning message is present for this instance</summary>
        private bool isWarningMessagePresent;

        /// <summary>For backing up isVisible property</summary>
        private bool isVisible;

        /// <summary>Occurs when a property value changes</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets a value indicating whether this instance is visible</summary>
        /// <value>
        ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                this.SetProperty(ref this.isVisible, value, "IsVisible");
            }
        }

        /// <summary>Gets the value indicating if warning messages are present for this entry</summary>
        /// <value>
        ///   <c>true</c> if warning messages are present; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsWarningMessagePresent
        {
            get
            {
                return this.isWarningMessagePresent;
            }

            private set
            {
                this.SetProperty(ref this.isWarningMessagePresent, value, "IsWarningMessagePresent");
            }
        }

        /// <summary>Gets or sets a warning message associated with this entity</summary>
        [IgnoreDataMember]
        public string WarningMessage
        {
            get
            {
                return this.warningMessage;
            }

            set
            {
                this.SetProperty(ref this.warningMessage, value, "WarningMessage");
                // Runs on every set, after the text is stored. Null or empty clears the flag and
                // any other string sets it; the flag notifies only when it flips.
                this.IsWarningMessagePresent = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>Notifies clients that a property value has changed.</summary>
        /// <param name="propertyName">Name of the property used to notify listeners.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. Handlers run synchronously on the calling
            // thread.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Sets the property.</summary>
        /// <typeparam name="T">Type of the class being set</typeparam>
        /// <param name="storage">Storage for the object/variable</param>
        /// <param name="value">Value to set</param>
        /// <param name="propertyName">Name of the property being changed</param>
        /// <returns>Returns true if the value was changed, false otherwise.</returns>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            bool valueChanged = false;

            // object.Equals handles nulls and boxed values. For example, storing false over false
            // returns false and raises nothing, while storing a string over null raises a change.
            if (!object.Equals(storage, value))
            {
                storage = value;
                // The field is written before listeners run, so a handler that reads the property
                // sees the new value.
                this.OnPropertyChanged(propertyName);
                valueChanged = true;
            }

            // Callers can use the result to run follow-up work only on a real change; the setters
            // in these classes ignore it.
            return valueChanged;
        }
    }
}
