/*
 * A displayable user entity whose icon resource is set at construction and whose extra properties
 * are excluded from data-contract serialization. The constructor hooks the object's own
 * PropertyChanged, so CanPolicyBeReset is recomputed whenever IsSelected or
 * IsWarningMessagePresent changes and is true only while both are true. ResetText formats the
 * reset tooltip with the admin or non-admin group's display name, depending on IsAdmin.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Principal;
using DRARORO.DeviceAccessManager.Strings.Properties;

namespace DRARORO.DeviceAccessManager
{
    [DataContract]
    public class User : AccessEntity
    {
        #region Construction

        public User()
        {
            Icon = "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/user.png";
            PropertyChanged += OnPropertyChanged;
        }

        #endregion

        #region Public Properties

        [IgnoreDataMember]
        public bool IsAdmin { get; set; }

        [IgnoreDataMember]
        public bool IsDomainUser { get; set; }

        [IgnoreDataMember]
        public string ResetText => string.Format(CultureInfo.CurrentCulture, Resources.ResetTooltip, IsAdmin ? Group.AdminGroup.DisplayName : Group.NonAdminGroup.DisplayName);

        private bool canPolicyBeReset;
        [IgnoreDataMember]
        public bool CanPolicyBeReset
        {
            get { return canPolicyBeReset; }
            set { this.SetProperty(ref canPolicyBeReset, value); }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Other property names, CanPolicyBeReset included, are ignored, so the update made here
        /// doesn't trigger another recomputation.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsSelected) || e.PropertyName == nameof(IsWarningMessagePresent))
            {
                CanPolicyBeReset = IsSelected && IsWarningMessagePresent;
            }
        }

        #endregion
    }
}
