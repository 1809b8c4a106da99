using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using DRARORO.SecureProducts.Interfaces;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// System policy view model
    /// - sets/gets the policy for system (local machine) level
    /// </summary>
    public class SystemPageViewModel : BaseViewModel
    {
        private bool applyChanges;
        private bool isSimpleView;
        private AccessEntity currentEntity;
        private string userGroupHeader;
        private string switchViewText;
        private string switchViewImage;
        private string pageDescription;
        private int currentTab;

        /// <summary>
        /// Constructor
        /// - Initializes basic object properties, not the data itself
        /// </summary>
        /// <param name="factoryToUse">autofac component factory</param>
        /// <param name="windowManager">caliburn window manager</param>
        public SystemPageViewModel(IFactory factoryToUse, Caliburn.Micro.IWindowManager windowManager) : base(factoryToUse, windowManager)
        {
            SwitchView = new DeviceAccessManagerCommand(ExecuteSwitchView, CanExecuteSwitchView);
            SwitchOnOff = new DeviceAccessManagerCommand(ExecuteSwitchOnOff, CanExecuteSwitchOnOff);

            applyChanges = true;
            IsAccessChangeEnabled = true;
            Users = new ObservableCollection<User>();
            Groups = new ObservableCollection<Group>();
            IsEditable = true;
            IsHelpTextExpanded = false;

            Group.AdminGroup.PropertyChanged += OnGroupPropertyChanged;
            Group.NonAdminGroup.PropertyChanged += OnGroupPropertyChanged;
        }

        #region Bound Properties
        /// <summary>
        /// Switch view link text
        /// </summary>
        public string SwitchViewText
        {
            get
            {
                return this.switchViewText;
            }
            set
            {
                SetProperty(ref this.switchViewText, value);
            }
        }

        /// <summary>
        /// Switch view image
        /// </summary>
        public string SwitchViewImage
        {
            get
            {
                return this.switchViewImage;
            }
            set
            {
                SetProperty(ref this.switchViewImage, value);
            }
        }

        /// <summary>
        /// Page description
        /// </summary>
        public string SystemPageDescription
        {
            get
            {
                return this.pageDescription;
            }
            set
            {
                SetProperty(ref this.pageDescription, value);
            }
        }

        /// <summary>
        /// Gets or sets the index of the current tab
        /// </summary>
        public int CurrentTab
        {
            get { return this.currentTab; }
            set
            {
                Utilities.Trace("Current tab is now {0}", value);
                // Tab 0 holds the admin group and tab 1 the non-admin group. An entity that
                // doesn't belong to the chosen tab is replaced by that tab's first member before
                // the index is stored. Any other index leaves the selection alone. Groups must
                // already be filled, or the [0]/[1] lookups throw.
                if (value == 0)
                {
                    // A null selection, a group selection, or a non-admin user all fall back to
                    // the admin group's first member. An admin user is kept.
                    if (this.CurrentEntity == null)
                    {
                        this.CurrentEntity = this.Groups[0].Members[0];
                    }
                    else
                    {
                        User user = this.CurrentEntity as User;
                        if (user == null)
                        {
                            this.CurrentEntity = this.Groups[0].Members[0];
                        }
                        else if (!user.IsAdmin)
                        {
                            this.CurrentEntity = this.Groups[0].Members[0];
                        }
                    }
                }
                else if (value == 1)
                {
                    // A null selection, a group selection, or an admin user all fall back to the
                    // non-admin group's first member. A non-admin user is kept.
                    if (this.CurrentEntity == null)
                    {
                        this.CurrentEntity = this.Groups[1].Members[0];
                    }
                    else
                    {
                        User user = this.CurrentEntity as User;
                        if (user == null)
                        {
                            this.CurrentEntity = this.Groups[1].Members[0];
                        }
                        else if (user.IsAdmin)
                        {
                            this.CurrentEntity = this.Groups[1].Members[0];
                        }
                    }
                }

                // CurrentEntity is set before the tab index is stored, so the new selection is
                // already in place when listeners see CurrentTab change.
                SetProperty(ref this.currentTab, value);
            }
        }

        /// <summary>
        /// Switches from simple view to advanced and back
        /// </summary>
        public ICommand SwitchView { get; set; }

        /// <summary>
        /// Switches access manager between on and off
        /// </summary>
        public ICommand SwitchOnOff { get; set; }

        /// <summary>
        /// Gets or sets the CurrentEntity property
        /// </summary>
        public AccessEntity CurrentEntity
        {
            get
            {
                return this.currentEntity;
            }
            set
            {
                Utilities.Trace("Set CurrentEntity");
                try
                {
                    if (value != null)
                    {
                        Utilities.Trace("CurrentEntity being set to {0}", value.DisplayName);

                        // if there are changes to the policy
                        // apply this before changing users
                        if (this.IsDirty)
                        {
                            // this is required due to the policy cache
                            this.SystemPolicy.MergePolicy(this.CurrentPolicy);
                        }

                        // While applyChanges is false, ExecuteApply does nothing, so Apply raised
                        // by bindings during the switch cannot merge a half-loaded policy. The
                        // finally below restores it even if loading throws.
                        this.applyChanges = false;

                        // select new user
                        value.IsSelected = true;

                        // change CurrentEntitiy
                        this.SetProperty(ref this.currentEntity, value);

                        // get the user's policy
                        this.CurrentPolicy = this.SystemPolicy.GetPolicy(value);

                        // based on simple/advanced view, mark anything that
                        // cannot be displayed in current view
                        if (this.IsSimpleView)
                        {
                            // In simple view the new policy is first reduced with the system
                            // policy's simple-view warnings, and only then are warnings checked.
                            // Reversing the two calls would check warnings on the unreduced
                            // policy.
                            this.CurrentPolicy.MakeSimple(this.SystemPolicy.CheckForSimplePolicyWarnings());
                            this.CheckForWarningsSimple();
                        }
                        else
                        {
                            this.CheckForWarningsAdvanced();
                        }

                        // set device class access from the policy
                        this.SetDeviceClassesFromPolicy();

                        // Check for the need to make jita columns visible
                        this.CheckDurationColumnVisibility();
                    }
                }
                finally
                {
                    this.applyChanges = true;
                }
            }
        }

        /// <summary>
        /// Gets the observable collection of all global members
        /// </summary>
        public ObservableCollection<Group> Groups { get; private set; }

        /// <summary>
        /// Gets or sets the IsSimpleView property
        /// </summary>
        public bool IsSimpleView
        {
            get
            {
                return this.isSimpleView;
            }
            set
            {
                Utilities.Trace("IsSimpleView: {0}", value);
                SetProperty(ref this.isSimpleView, value);
                // change the text and image for the switch view control
                this.SwitchViewText = value ? Strings.Properties.Resources.ShowAdvancedViewLink : Strings.Properties.Resources.ShowSimpleViewLink;

                // change the images of the expand/collapse link
                this.SwitchViewImage = value ? "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/more.png" : "pack://application:,,,/DRARORO.DeviceAccessManager.Strings;component/Resources/less.png";

                // Change the header on the simple/advaned views
                this.UserGroupHeader = value ? Strings.Properties.Resources.GroupsHeader : Strings.Properties.Resources.UsersAndGroupsHeader;

                // change the page description
                this.SystemPageDescription = value ? Strings.Properties.Resources.SystemPageSimpleViewDescription : Strings.Properties.Resources.SystemPageAdvancedViewDescription;

                // The static group objects are rebuilt on every view switch. Each group's first
                // member is a Group entry carrying the well-known SID, and CurrentTab and the line
                // below select Members[0], so that entry must be added before any users.
                this.Groups.Clear();
                Group.AdminGroup.Members.Clear();
                Group.AdminGroup.Members.Add(new Group()
                {
                    DisplayNameAlias = Group.AdminGroup.DisplayNameAlias,
                    DisplayName = Group.AdminGroup.DisplayName,
                    Sid = WellKnownSids.Administrators
                });
                Group.NonAdminGroup.Members.Clear();
                Group.NonAdminGroup.Members.Add(new Group()
                {
                    DisplayNameAlias = Group.NonAdminGroup.DisplayNameAlias,
                    DisplayName = Group.NonAdminGroup.DisplayName,
                    Sid = WellKnownSids.Users
                });

                // Only the advanced view lists individual users under each group. The simple view
                // shows just the two group entries.
                if (!this.IsSimpleView)
                {
                    // Add all users to the list
                    Group.AdminGroup.Members.AddRange(this.Users.Where(u => u.IsAdmin));
                    Group.NonAdminGroup.Members.AddRange(this.Users.Where(u => !u.IsAdmin));
                }

                this.Groups.Add(Group.AdminGroup);
                this.Groups.Add(Group.NonAdminGroup);

                // Set it to the first none admin selected user
                this.CurrentEntity = this.CurrentTab == 0 ? this.Groups[0].Members[0] : this.Groups[1].Members[0];
            }
        }

        /// <summary>
        /// Gets or sets the UserGroupHeader
        /// </summary>
        public string UserGroupHeader
        {
            get
            {
                return this.userGroupHeader;
            }
            protected set
            {
                SetProperty(ref this.userGroupHeader, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IsAccessChangeEnabled property
        /// </summary>
        private bool IsAccessChangeEnabled { get; set; }
        #endregion

        #region UI Actions
        /// <summary>
        /// Whether to confirm discard changes
        /// </summary>
        /// <returns>true if user selected yes, false if no</returns>
        public bool ConfirmDiscardChanges()
        {
            return this.ShowMessage(Strings.Properties.Resources.UnsavedChangesPrompt, MessageBoxButton.YesNo);
        }

        /// <summary>
        /// Whether to confirm the jita duration being set to a large value
        /// </summary>
        /// <returns>true if user selected ok, false if cancelled</returns>
        public bool ConfirmLargeDuration()
        {
            return this.ShowMessage(Strings.Properties.Resources.WarningLargeJitaDuration, MessageBoxButton.OKCancel);
        }

        /// <summary>
        /// Handles required action when access state of an item changes
        /// </summary>
        /// <param name="resourceChanged">interface of the resource where access state was changed</param>
        /// <param name="isDurationChange">Whether the change is a duration only change</param>
        public void ChangeAccess(AccessResource resourceChanged, bool isDurationChange)
        {
            // IsAccessChangeEnabled is turned off while handlers push a class's access down to its
            // devices. That keeps those device changes from coming back here as user edits and
            // being audited again.
            if (this.IsAccessChangeEnabled && resourceChanged != null)
            {
                // An edited entry no longer inherits. Inheritance is cleared before dispatch, so
                // every handler below sees the first ACL entry as explicitly set.
                resourceChanged.AccessControlList[0].IsInherited = false;
                if (resourceChanged is Device)
                {
                    ChangeDeviceAccess(resourceChanged as Device);
                }
                else if (resourceChanged is JitaDeviceClass)
                {
                    // Only set the access on the user because you cannot rollback the value
                    if (isDurationChange || resourceChanged.AccessControlList[0].AccessLevel != DeviceAccessLevel.AllowJita)
                    {
                        ChangeJitaDeviceClassAccess(resourceChanged as JitaDeviceClass);
                    }
                }
                else if (resourceChanged is DeviceClass)
                {
                    ChangeDeviceClassAccess(resourceChanged as DeviceClass);
                }

                this.CheckDurationColumnVisibility();
                if (this.IsSimpleView)
                {
                    this.CheckForWarningsSimple();
                }
                else
                {
                    this.CheckForWarningsAdvanced();
                }

                // The page is marked dirty whenever an enabled change arrives, even if the user
                // declined a prompt in a handler, because the edited value is left on the
                // resource.
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Changes the drive status
        /// </summary>
        /// <param name="drive">drive being modified</param>
        /// <param name="isManaged">new status being set</param>
        public void ChangeDriveStatus(Drive drive, bool? isManaged)
        {
            // A null isManaged means no selection and is ignored. Passthrough is the inverse of
            // managed. It is only rewritten, and the page marked dirty, when it differs, e.g.
            // managed=true with IsPassthrough=true becomes false.
            if (drive != null && isManaged.HasValue)
            {
                if (isManaged.HasValue && drive.IsPassthrough == isManaged.Value)
                {
                    drive.IsPassthrough = !isManaged.Value;
                    this.IsDirty = true;
                }
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Determines whether the current "User/Group" allows reset
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if the reset command can execute, otherwise false</returns>
        protected override bool CanExecuteReset(object parameter)
        {
            // Reset works only for individual users. Group entries can't be reset this way.
            return (this.CurrentEntity is User);
        }

        /// <summary>
        /// Executes the Reset command for System View
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected override void ExecuteReset(object parameter)
        {
            if (this.CurrentEntity is User)
            {
                User user = this.CurrentEntity as User;
                string msg = string.Empty;
                if (user.IsAdmin)
                {
                    msg = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.ResetDialogPrompt, Group.AdminGroup.DisplayName);
                }
                else
                {
                    msg = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.ResetDialogPrompt, Group.NonAdminGroup.DisplayName);
                }

                if (this.ShowMessage(msg, MessageBoxButton.OKCancel))
                {
                    // Get the JITA default flag before we update the policy
                    bool isCurrentPolicyJitaDefault = this.CurrentPolicy.IsDefaultJitaPolicy;

                    // reset this user
                    this.SystemPolicy.Reset(this.CurrentEntity as User);
                    this.Save();

                    // The same user is assigned again to reload the policy after the save.
                    // applyChanges stays true and IsDirty is checked, so unsaved edits on the
                    // reset user may be merged back first.
                    this.CurrentEntity = user;
                    string message = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditUserPolicyReset, user.DisplayName);
                    Audit.AuditPolicyChange(message);

                    // Show the message after we update and save the policy
                    if (!isCurrentPolicyJitaDefault)
                    {
                        this.ShowMessage(Strings.Properties.Resources.WarningJitaPolicyChange, MessageBoxButton.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Applies changes
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected override void ExecuteApply(object parameter)
        {
            try
            {
                // applyChanges is false while CurrentEntity is switching, so an Apply fired in
                // that window is ignored.
                if (this.applyChanges && this.currentEntity != null)
                {
                    Utilities.Trace("Executing Apply command");

                    // save policy
                    this.SystemPolicy.MergePolicy(this.CurrentPolicy);
                    this.Save();
                }
            }
            catch (SecureProductException)
            {
                // A SecureProductException from merging or saving is treated here as missing
                // elevation.
                this.ShowMessage("UAC elevation required here", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Cancels changes made
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected override void ExecuteCancel(object parameter)
        {
            if (this.applyChanges && this.currentEntity != null && this.ConfirmDiscardChanges())
            {
                Utilities.Trace("Executing Cancel command");

                // reload user list instead
                this.Load(true);

                // refresh, on the UI thread that owns the bound collections
                Caliburn.Micro.Execute.BeginOnUIThread(() =>
                {
                    this.CurrentEntity = this.Groups[0];
                    this.CurrentTab = 0;
                });
            }
        }

        /// <summary>
        /// Does post-load when syncing system level policy with machine policy
        /// </summary>
        /// <param name="machinePolicy">machine's policy</param>
        /// <remarks>throws if machinePolicy is null</remarks>
        protected override void PostLoad(MachineConfiguration machinePolicy)
        {
            // Order matters below. Users must be listed and marked as admins before IsSimpleView
            // rebuilds the group member lists from Users.
            if (machinePolicy == null)
            {
                throw new ArgumentNullException("machinePolicy");
            }

            Utilities.Trace("System mode - show local users plus Admin and Users groups");

            // prepare user lists
            this.CreateUserList(machinePolicy);

            // mark admin users
            this.MarkAdminUsers(machinePolicy.Users);

            // check policy for warnings
            this.SystemPolicy.CheckForWarnings();

            // if this is a simple policy,
            // switch to simple view
            this.IsSimpleView = this.SystemPolicy.IsSimplePolicy;

            this.SwitchOnOffText = this.IsEnabled ? Strings.Properties.Resources.SwitchDeviceAccessManagerOff : Strings.Properties.Resources.SwitchDeviceAccessManagerOn;

            // make sure policy has all machine drives.
            foreach (Drive drive in machinePolicy.Drives)
            {
                Drive policyDrive = this.SystemPolicy.Drives.Find(d => { return d.DriveLetter == drive.DriveLetter; });
                if (policyDrive == null)
                {
                    this.SystemPolicy.Drives.Add(drive);
                }
                else
                {
                    // synchronize edit setting
                    policyDrive.IsEditable = drive.IsEditable;
                }
            }

            // remove old drives from the syste, level policy (from machine policy)
            this.SystemPolicy.Drives.ForEach(spd =>
            {
                if (!machinePolicy.Drives.Exists(mpd => { return mpd.DriveLetter == spd.DriveLetter; }))
                {
                    // Allow removal of missing devices in a hand crafted policy file
                    spd.IsEditable = true;
                }
            });

            // sort drives
            this.SystemPolicy.Drives.Sort((d1, d2) => { return string.Compare(d1.DriveLetter, d2.DriveLetter, StringComparison.CurrentCulture); });
        }

        /// <summary>
        /// Determines whether the current "User/Group" allows default
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if the default command can execute, otherwise false</returns>
        protected override bool CanExecuteDefault(object parameter)
        {
            // Tabs 0 and 1 are the group tabs. Defaults can't be applied when the policy is
            // centrally managed or on any later tab.
            return !this.IsManagedCentrally && this.CurrentTab < 2;
        }

        /// <summary>
        /// Executes default policy on all the current user(s)/groups
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected override void ExecuteDefault(object parameter)
        {
            if (this.ShowMessage(Strings.Properties.Resources.ResetToDefaultPrompt, MessageBoxButton.OKCancel))
            {
                try
                {
                    // Save the policy before you update the policy
                    bool isSystemPolicyJitaDefault = this.SystemPolicy.IsDefaultJitaPolicy;

                    this.SystemPolicy.ResetToDefault();
                    this.Save();
                    Audit.AuditPolicyChange(Strings.Properties.Resources.AuditSystemPolicyReset);

                    // Show the default message after we change the policy
                    if (!isSystemPolicyJitaDefault)
                    {
                        this.ShowMessage(Strings.Properties.Resources.WarningJitaPolicyChange, MessageBoxButton.OK);
                    }

                    // The selection is moved back to the admin group on the UI thread once the
                    // reset has been saved and announced.
                    Caliburn.Micro.Execute.BeginOnUIThread(() =>
                    {
                        this.CurrentEntity = this.Groups[0];
                        this.CurrentTab = 0;
                    });
                }
                catch (SecureProductException)
                {
                    this.ShowMessage("UAC elevation required here", MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Determines whether the current "User/Group" allows refresh
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if not in simple view, otherwise false</returns>
        protected override bool CanExecuteRefresh(object parameter)
        {
            return !this.IsSimpleView;
        }

        /// <summary>
        /// Executes refresh on all users
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected override void ExecuteRefresh(object parameter)
        {
            try
            {
                this.IsBusy = true;
                // Load rebuilds the view state, so the current view mode is saved first and
                // restored afterwards. Restoring it also rebuilds the group member lists.
                bool isSimpleView = this.IsSimpleView;
                this.Load(false);
                this.IsSimpleView = isSimpleView;
            }
            finally
            {
                this.IsBusy = false;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Handle changes in access to device classes.  This is required at the user level because user may be a member of multiple group
        /// and the resulting access is arrived at by differential comparison
        /// </summary>
        /// <param name="deviceClass">device class whose access state was changed</param>
        private void ChangeDeviceClassAccess(DeviceClass deviceClass)
        {
            // If user allows access for all devices in the device class we must delete any deny user accounts
            string auditMessage = string.Empty;

            bool isAllowed = deviceClass.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow;
            // Users are handled apart from groups. A user's class change asks whether to overwrite
            // per-device entries only when the class has devices. With no devices the change is
            // audited as class-only.
            if (this.CurrentEntity is User)
            {
                string question = deviceClass.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow ? Strings.Properties.Resources.AllowAccessAllDevices : Strings.Properties.Resources.DenyAccessAllDevices;
                if (deviceClass.Devices.Count > 0)
                {
                    if (this.ShowMessage(string.Format(CultureInfo.CurrentCulture, question, deviceClass.DisplayName), MessageBoxButton.YesNo))
                    {
                        // When accepted, every device takes the class level and inherits again,
                        // and the user's per-device entries are removed from the system policy.
                        try
                        {
                            this.IsAccessChangeEnabled = false;
                            deviceClass.Devices.ForEach(d =>
                            {
                                d.AccessControlList[0].AccessLevel = deviceClass.AccessControlList[0].AccessLevel;
                                d.AccessControlList[0].IsDirty = false;
                                d.AccessControlList[0].IsInherited = true;
                            });
                            this.SystemPolicy.RemoveDeviceAccessEntries(deviceClass, this.CurrentEntity);
                        }
                        finally
                        {
                            this.IsAccessChangeEnabled = true;
                        }

                        auditMessage = string.Format(CultureInfo.CurrentCulture, isAllowed ? Strings.Properties.Resources.AuditUserAllowedAccessToDeviceClass : Strings.Properties.Resources.AuditUserDeniedAccessToDeviceClass, deviceClass.DisplayName, deviceClass.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                    }
                    else
                    {
                        try
                        {
                            this.IsAccessChangeEnabled = false;
                            deviceClass.Devices.ForEach(d =>
                            {
                                // When declined, only devices still inheriting follow the class,
                                // and explicit device settings stay as they are.
                                if (d.AccessControlList[0].IsInherited)
                                {
                                    d.AccessControlList[0].AccessLevel = deviceClass.AccessControlList[0].AccessLevel;
                                    d.AccessControlList[0].IsDirty = false;
                                }
                            });
                        }
                        finally
                        {
                            this.IsAccessChangeEnabled = true;
                        }

                        auditMessage = string.Format(CultureInfo.CurrentCulture, isAllowed ? Strings.Properties.Resources.AuditUserAllowedAccessToDeviceClassOnly : Strings.Properties.Resources.AuditUserDeniedAccessToDeviceClassOnly, deviceClass.DisplayName, deviceClass.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                    }
                }
                else
                {
                    auditMessage = string.Format(CultureInfo.CurrentCulture, isAllowed ? Strings.Properties.Resources.AuditUserAllowedAccessToDeviceClassOnly : Strings.Properties.Resources.AuditUserDeniedAccessToDeviceClassOnly, deviceClass.DisplayName, deviceClass.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
            }
            else
            {
                bool warn = true;
                bool perform = true;
                // In simple view the group prompt appears only if the class has a warning.
                // Otherwise it is applied without asking.
                if (IsSimpleView)
                {
                    warn = deviceClass.IsWarningMessagePresent;
                }

                if (warn)
                {
                    string question = deviceClass.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow ? Strings.Properties.Resources.AllowDeviceClassGroupAccess : Strings.Properties.Resources.DenyDeviceClassGroupAccess;
                    perform = this.ShowMessage(string.Format(CultureInfo.CurrentCulture, question, this.CurrentEntity.DisplayName, deviceClass.DisplayName), MessageBoxButton.YesNo);
                }

                if (perform)
                {
                    // When confirmed, the class level is written for the group, and all devices
                    // are forced back to inheriting that level.
                    this.SystemPolicy.SetDeviceClassAccessForGroup(deviceClass, this.CurrentEntity as Group, deviceClass.AccessControlList[0].AccessLevel);

                    // Set the device class and all devices to the same condition
                    try
                    {
                        this.IsAccessChangeEnabled = false;
                        deviceClass.Devices.ForEach(d =>
                        {
                            d.AccessControlList[0].AccessLevel = deviceClass.AccessControlList[0].AccessLevel;
                            d.AccessControlList[0].IsDirty = false;
                            d.AccessControlList[0].IsInherited = true;
                        });
                    }
                    finally
                    {
                        this.IsAccessChangeEnabled = true;
                    }

                    auditMessage = string.Format(CultureInfo.CurrentCulture, isAllowed ? Strings.Properties.Resources.AuditGroupAllowedAccessToDeviceClass : Strings.Properties.Resources.AuditGroupDeniedAccessToDeviceClass, deviceClass.DisplayName, deviceClass.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
                else
                {
                    // When declined, the group policy isn't written. Only inheriting devices
                    // follow the displayed class level.
                    try
                    {
                        this.IsAccessChangeEnabled = false;
                        deviceClass.Devices.ForEach(d =>
                        {
                            if (d.AccessControlList[0].IsInherited)
                            {
                                d.AccessControlList[0].AccessLevel = deviceClass.AccessControlList[0].AccessLevel;
                                d.AccessControlList[0].IsDirty = false;
                            }
                        });
                    }
                    finally
                    {
                        this.IsAccessChangeEnabled = true;
                    }

                    auditMessage = string.Format(CultureInfo.CurrentCulture, isAllowed ? Strings.Properties.Resources.AuditGroupAllowedAccessToDeviceClassOnly : Strings.Properties.Resources.AuditGroupDeniedAccessToDeviceClassOnly, deviceClass.DisplayName, deviceClass.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
            }

            Audit.AuditPolicyChange(auditMessage);
        }

        /// <summary>
        /// Handles access change for Jita device class
        /// </summary>
        /// <param name="jitaDeviceClass">Jita device class that had access change</param>
        private void ChangeJitaDeviceClassAccess(JitaDeviceClass jitaDeviceClass)
        {
            string auditMessage = string.Empty;
            // Only a group change writes Jita access into the system policy. A user change is only
            // audited here and stays in CurrentPolicy until it is merged.
            if (this.CurrentEntity is Group)
            {
                bool warn = true;
                bool perform = true;

                if (this.IsSimpleView)
                {
                    warn = jitaDeviceClass.IsWarningMessagePresent;
                }

                if (warn)
                {
                    perform = this.ShowMessage(string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.ChangeAccessForAllUsersInTheGroup, this.CurrentEntity.DisplayName), MessageBoxButton.YesNo);
                }

                if (perform)
                {
                    this.SystemPolicy.SetJitaDeviceClassAccessForGroup(jitaDeviceClass, this.CurrentEntity as Group, jitaDeviceClass.AccessControlList[0] as JitaAccessEntry);
                    auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditChangeGroupAccessForJitaDeviceClass, this.CurrentEntity.DisplayName, jitaDeviceClass.DisplayName);
                }
                else
                {
                    auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditChangeDefaultGroupAccessForJitaDeviceClass, this.CurrentEntity.DisplayName, jitaDeviceClass.DisplayName);
                }
            }
            else
            {
                auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditChangeUserAccessForJitaDeviceClass, this.CurrentEntity.DisplayName, jitaDeviceClass.DisplayName);
            }

            Audit.AuditPolicyChange(auditMessage);
            // The Jita warning is shown after every handled Jita change, whatever was chosen.
            ShowMessage(Strings.Properties.Resources.WarningJitaPolicyChange, MessageBoxButton.OK);
        }

        /// <summary>
        /// Handle changes in access to devices.  This is required at the user level because user may be a member of multiple group
        /// and the resulting access is arrived at by differential comparison
        /// </summary>
        /// <param name="device">device whose access state was changed</param>
        private void ChangeDeviceAccess(Device device)
        {
            string auditMessage = string.Empty;
            // A group device change asks before it applies to all members. If declined, only the
            // displayed default is audited and the system policy isn't touched.
            if (this.CurrentEntity is Group)
            {
                string question = device.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow ? Strings.Properties.Resources.AllowAccessForAllUsersInGroup : Strings.Properties.Resources.DenyAccessForAllUsersInGroup;
                if (this.ShowMessage(string.Format(CultureInfo.CurrentCulture, question, this.CurrentEntity.DisplayName), MessageBoxButton.YesNo))
                {
                    this.SystemPolicy.SetDeviceAccessForGroup(device, this.CurrentEntity as Group, device.AccessControlList[0].AccessLevel);
                    if (device.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow)
                    {
                        auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditAllGroupMembersAllowedAccessToDevice, device.DisplayName, device.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName, this.CurrentEntity.DisplayName);
                    }
                    else
                    {
                        auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditAllGroupMembersDeniedAccessToDevice, device.DisplayName, device.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName, this.CurrentEntity.DisplayName);
                    }
                }
                else
                {
                    auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditDefaultGroupAccessToDevice, device.DisplayName, device.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
            }
            else
            {
                if (device.AccessControlList[0].AccessLevel == DeviceAccessLevel.Allow)
                {
                    auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditUserAllowedAccessToDevice, device.DisplayName, device.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
                else
                {
                    auditMessage = string.Format(CultureInfo.CurrentCulture, Strings.Properties.Resources.AuditUserDeniedAccessToDevice, device.DisplayName, device.AccessControlList[0].AccessLevel, this.CurrentEntity.DisplayName);
                }
            }

            Audit.AuditPolicyChange(auditMessage);
        }

        /// <summary>
        /// Determines if whether SwitchView can execute
        /// </summary>
        /// <param name="parameter">command parameter</param>
        /// <returns>true if SwitchView can execute, otherwise false</returns>
        private bool CanExecuteSwitchView(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Invokes switch between simple and advanced view
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void ExecuteSwitchView(object parameter)
        {
            this.IsSimpleView = !this.IsSimpleView;
        }

        /// <summary>
        /// Determines if whether SwitchOnOff can execute
        /// </summary>
        /// <param name="parameter">command parameter</param>
        /// <returns>true if SwitchOnOff can execute, otherwise false</returns>
        private bool CanExecuteSwitchOnOff(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Switches access manager between on and off
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void ExecuteSwitchOnOff(object parameter)
        {
            this.IsEnabled = !this.IsEnabled;
        }

        /// <summary>
        /// Builds a list of users
        /// </summary>
        /// <param name="machinePolicy">machine configuration</param>
        private void CreateUserList(MachineConfiguration machinePolicy)
        {
            // Groups always starts with the admin group then the non-admin group, the same order
            // the tab indices rely on.
            this.Users.Clear();
            this.Groups.Clear();
            this.Groups.Add(Group.AdminGroup);
            this.Groups.Add(Group.NonAdminGroup);

            machinePolicy.Users.ForEach(u =>
            {
                this.Users.Add(u);
            });
        }

        /// <summary>
        /// Marks users that are admins
        /// </summary>
        /// <param name="userList">user list to process</param>
        private void MarkAdminUsers(List<User> userList)
        {
            // Admin marking is done by the device classes from the machine's user list. It must
            // run before IsAdmin is read to split users by group.
            this.SystemPolicy.JitaDeviceClasses.ForEach(dc =>
            {
                dc.MarkAdminUsers(userList);
            });

            this.SystemPolicy.NonJitaDeviceClasses.ForEach(dc =>
            {
                dc.MarkAdminUsers(userList);
            });
        }

        /// <summary>
        /// Run check for warnings 
        /// </summary>
        /// <remarks>
        /// This has two behaviors.  If this is the default system view we compare the system policy to the machine policy
        /// as well at the current eintity's policy to the machine policy.  If this is the user/group policy
        /// we only inspect the user/group policy
        /// </remarks>
        private void CheckForWarningsAdvanced()
        {
            this.CurrentPolicy.CheckForWarnings(this.CurrentEntity);
            this.SystemPolicy.CheckForWarnings();
        }

        /// <summary>
        /// Checks for advanced policy and sets warnings
        /// </summary>
        private void CheckForWarningsSimple()
        {
            // Both group warnings are cleared first, so a warning stays only if some user-level
            // entry still sets it on this pass.
            Group.AdminGroup.WarningMessage = string.Empty;
            Group.NonAdminGroup.WarningMessage = string.Empty;
            foreach (var deviceClass in this.SystemPolicy.JitaDeviceClasses)
            {
                // Find the device class in the current policy
                var currentPolicyDeviceClass = this.CurrentPolicy.JitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
                currentPolicyDeviceClass.WarningMessage = string.Empty;
                // Any user entry on a class can't be shown in simple view. The class is flagged,
                // along with the group that user belongs to.
                foreach (AccessEntry entry in deviceClass.AccessControlList)
                {
                    if (entry.Entity as User != null)
                    {
                        // Mark it in the current policy device class
                        currentPolicyDeviceClass.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleView;
                        User user = entry.Entity as User;
                        if (user.IsAdmin)
                        {
                            Group.AdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                        }
                        else
                        {
                            Group.NonAdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                        }
                    }
                }
            }

            foreach (DeviceClass deviceClass in this.SystemPolicy.NonJitaDeviceClasses)
            {
                // Find the simple device classes
                if (DeviceClassGuids.NonJitaSimpleDeviceClassGuids.Contains(deviceClass.UniqueId))
                {
                    // Find the device class in the current policy
                    var currentPolicyDeviceClass = this.CurrentPolicy.NonJitaDeviceClasses.Find(dc => dc.UniqueId == deviceClass.UniqueId);
                    currentPolicyDeviceClass.WarningMessage = string.Empty;
                    foreach (AccessEntry entry in deviceClass.AccessControlList)
                    {
                        if (entry.Entity as User != null)
                        {
                            // Mark it in the current policy device class
                            currentPolicyDeviceClass.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleView;
                            User user = entry.Entity as User;
                            if (user.IsAdmin)
                            {
                                Group.AdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                            }
                            else
                            {
                                Group.NonAdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                            }
                        }
                    }

                    foreach (Device device in deviceClass.Devices)
                    {
                        // Any device-level entry, from a user or a group, can't be shown in simple
                        // view. A group entry flags that group entity directly.
                        foreach (AccessEntry entry in device.AccessControlList)
                        {
                            currentPolicyDeviceClass.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleView;
                            User user = entry.Entity as User;
                            if (user == null)
                            {
                                entry.Entity.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                            }
                            else if (user.IsAdmin)
                            {
                                Group.AdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                            }
                            else
                            {
                                Group.NonAdminGroup.WarningMessage = Strings.Properties.Resources.WarningPolicyCannotBeShownInSimpleViewGroup;
                            }
                        }
                    }
                }
            }
        }

        #region Event Handler
        /// <summary>
        /// Handle group IsExpanded changes
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="e">event arguments</param>
        private void OnGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Group group = sender as Group;
            // Only one group is expanded at a time. Expanding one collapses the others by SID and
            // selects the expanded group.
            if (e.PropertyName == "IsExpanded" && group != null && group.IsExpanded)
            {
                foreach (Group g in this.Groups)
                {
                    if (g.Sid != group.Sid)
                    {
                        if (g.IsExpanded)
                        {
                            g.IsExpanded = false;
                        }
                    }
                }

                if (!group.IsSelected)
                {
                    group.IsSelected = true;
                }
            }
        }
        #endregion
        #endregion
    }
}
