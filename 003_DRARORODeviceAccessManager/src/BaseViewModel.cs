using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using NorteNor.OBVIZA;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Base policy page view model
    /// - loads the stored policy with the machine's configuration, saves it, switches the engine on and off
    /// - owns the Reset, Apply, Cancel, Default and Refresh commands that the page overrides
    /// </summary>
    public abstract class BaseViewModel : BindableBase
    {
        private readonly IFactory factory;
        private readonly Caliburn.Micro.IWindowManager windowManager;
        private DeviceAccessPolicy systemPolicy;
        private DeviceAccessPolicy currentPolicy;
        private ObservableCollection<JitaDeviceClass> jitaDeviceClasses;
        private ObservableCollection<DeviceClass> deviceClasses;
        private ObservableCollection<Drive> drives;
        private bool isDurationColumnVisible;
        private bool isEditable;
        private bool isHelpTextExpanded;
        private bool isDirty;
        private bool isBusy;
        private bool isManagedCentrally;
        private string switchOnOffText;

        /// <summary>
        /// Constructor
        /// - Initializes the commands, not the data itself
        /// </summary>
        /// <param name="factoryToUse">component factory (runtime, storage, audit)</param>
        /// <param name="windowManager">caliburn window manager</param>
        protected BaseViewModel(IFactory factoryToUse, Caliburn.Micro.IWindowManager windowManager)
        {
            if (factoryToUse == null)
            {
                throw new ArgumentNullException("factoryToUse");
            }

            this.factory = factoryToUse;
            this.windowManager = windowManager;
            this.Reset = new DeviceAccessManagerCommand(this.ExecuteReset, this.CanExecuteReset);
            this.Apply = new DeviceAccessManagerCommand(this.ExecuteApply, this.CanExecuteApply);
            this.Cancel = new DeviceAccessManagerCommand(this.ExecuteCancel, this.CanExecuteCancel);
            this.Default = new DeviceAccessManagerCommand(this.ExecuteDefault, this.CanExecuteDefault);
            this.Refresh = new DeviceAccessManagerCommand(this.ExecuteRefresh, this.CanExecuteRefresh);
        }

        #region Bound Properties
        /// <summary>
        /// Resets the current user's policy
        /// </summary>
        public ICommand Reset { get; private set; }

        /// <summary>
        /// Applies (merges and saves) the changes
        /// </summary>
        public ICommand Apply { get; private set; }

        /// <summary>
        /// Drops the changes and reloads the stored policy
        /// </summary>
        public ICommand Cancel { get; private set; }

        /// <summary>
        /// Resets the whole policy to its defaults
        /// </summary>
        public ICommand Default { get; private set; }

        /// <summary>
        /// Reloads the machine's configuration
        /// </summary>
        public ICommand Refresh { get; private set; }

        /// <summary>
        /// Gets or sets the machine's users
        /// </summary>
        public ObservableCollection<User> Users { get; protected set; }

        /// <summary>
        /// Gets the system (machine level) policy
        /// </summary>
        public DeviceAccessPolicy SystemPolicy
        {
            get { return this.systemPolicy; }
        }

        /// <summary>
        /// Gets or sets the policy of the selected user or group
        /// </summary>
        public DeviceAccessPolicy CurrentPolicy
        {
            get { return this.currentPolicy; }
            set { SetProperty(ref this.currentPolicy, value); }
        }

        /// <summary>
        /// Gets the JITA device classes of the current policy
        /// </summary>
        public ObservableCollection<JitaDeviceClass> JitaDeviceClasses
        {
            get { return this.jitaDeviceClasses; }
            private set { SetProperty(ref this.jitaDeviceClasses, value); }
        }

        /// <summary>
        /// Gets the non JITA device classes of the current policy
        /// </summary>
        public ObservableCollection<DeviceClass> DeviceClasses
        {
            get { return this.deviceClasses; }
            private set { SetProperty(ref this.deviceClasses, value); }
        }

        /// <summary>
        /// Gets the drives of the system policy, a fresh collection after each load
        /// </summary>
        public ObservableCollection<Drive> Drives
        {
            get { return this.drives; }
            private set { SetProperty(ref this.drives, value); }
        }

        /// <summary>
        /// Gets a value indicating whether a JITA class of the current policy has a duration to show
        /// </summary>
        public bool IsDurationColumnVisible
        {
            get { return this.isDurationColumnVisible; }
            private set { SetProperty(ref this.isDurationColumnVisible, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the policy can be edited
        /// </summary>
        public bool IsEditable
        {
            get { return this.isEditable; }
            set { SetProperty(ref this.isEditable, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page description is expanded
        /// </summary>
        public bool IsHelpTextExpanded
        {
            get { return this.isHelpTextExpanded; }
            set { SetProperty(ref this.isHelpTextExpanded, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there are unsaved changes
        /// </summary>
        public bool IsDirty
        {
            get { return this.isDirty; }
            set { SetProperty(ref this.isDirty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page is busy
        /// </summary>
        public bool IsBusy
        {
            get { return this.isBusy; }
            set { SetProperty(ref this.isBusy, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the stored policy is managed centrally
        /// </summary>
        public bool IsManagedCentrally
        {
            get { return this.isManagedCentrally; }
            private set { SetProperty(ref this.isManagedCentrally, value); }
        }

        /// <summary>
        /// Gets or sets the on/off switch text
        /// </summary>
        public string SwitchOnOffText
        {
            get { return this.switchOnOffText; }
            set { SetProperty(ref this.switchOnOffText, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether device access control is on
        /// - each switch is audited
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.factory.Runtime.IsEnabled;
            }
            set
            {
                this.factory.Runtime.IsEnabled = value;
                this.Audit.AuditSwitchOnOff(value);
                this.OnPropertyChanged("IsEnabled");
                this.SwitchOnOffText = value ? Strings.Properties.Resources.SwitchDeviceAccessManagerOff : Strings.Properties.Resources.SwitchDeviceAccessManagerOn;
            }
        }
        #endregion

        /// <summary>
        /// Gets the audit trail
        /// </summary>
        protected IAudit Audit
        {
            get { return this.factory.Audit; }
        }

        /// <summary>
        /// Loads the stored policy and brings it up to date with the machine's configuration
        /// </summary>
        /// <param name="discardChanges">true to reload the stored policy and drop the edits, false to keep the policy being edited</param>
        public void Load(bool discardChanges)
        {
            if (discardChanges || this.systemPolicy == null)
            {
                // cleared first, so selecting an entity in PostLoad merges no old edits
                this.IsDirty = false;
                this.systemPolicy = DeviceAccessPolicy.LoadPolicy(this.factory.Storage);
            }

            MachineConfiguration machinePolicy = this.ReadMachineConfiguration();
            this.systemPolicy.UpdateFromConfiguration(machinePolicy);

            // group entries for new classes, simple policy flag
            this.systemPolicy.FixUp();
            this.IsManagedCentrally = this.factory.Storage.IsManagedCentrally;
            this.IsEditable = !this.IsManagedCentrally;
            this.PostLoad(machinePolicy);

            // after PostLoad has synchronized the drives
            this.Drives = new ObservableCollection<Drive>(this.systemPolicy.Drives);
            this.OnPropertyChanged("SystemPolicy");
        }

        /// <summary>
        /// Reads the machine's users, drives and device classes
        /// </summary>
        /// <returns>machine's configuration</returns>
        protected virtual MachineConfiguration ReadMachineConfiguration()
        {
            return new MachineConfiguration(this.factory.Runtime);
        }

        /// <summary>
        /// Saves the system policy
        /// </summary>
        public void Save()
        {
            this.SystemPolicy.SavePolicy(this.factory.Storage);
            this.IsDirty = false;
        }

        /// <summary>
        /// Shows a message box
        /// </summary>
        /// <param name="message">text to show</param>
        /// <param name="buttons">buttons to offer</param>
        /// <returns>true if user selected yes or ok, otherwise false</returns>
        public bool ShowMessage(string message, MessageBoxButton buttons)
        {
            bool isYesNo = buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel;
            MessageBoxViewModel messageBox = new MessageBoxViewModel(this.windowManager) { Content = message, DisplayName = Strings.Properties.Resources.ProductName };
            messageBox.Commands.Add(isYesNo ? Strings.Properties.Resources.Yes : Strings.Properties.Resources.OK);
            if (isYesNo)
            {
                messageBox.Commands.Add(Strings.Properties.Resources.No);
            }

            if (buttons == MessageBoxButton.OKCancel || buttons == MessageBoxButton.YesNoCancel)
            {
                messageBox.Commands.Add(Strings.Properties.Resources.Cancel);
            }

            // Yes or OK is always the first command
            messageBox.CancelIndex = messageBox.Commands.Count - 1;
            return messageBox.ShowDialog() == 0;
        }

        /// <summary>
        /// Shows the device classes of the current policy
        /// </summary>
        protected void SetDeviceClassesFromPolicy()
        {
            this.JitaDeviceClasses = new ObservableCollection<JitaDeviceClass>(this.CurrentPolicy.JitaDeviceClasses);
            this.DeviceClasses = new ObservableCollection<DeviceClass>(this.CurrentPolicy.NonJitaDeviceClasses);
        }

        /// <summary>
        /// Shows the duration column when a JITA class of the current policy is set to JITA
        /// </summary>
        protected void CheckDurationColumnVisibility()
        {
            this.IsDurationColumnVisible = this.CurrentPolicy.JitaDeviceClasses.Exists(dc => dc.AccessControlList[0].AccessLevel == DeviceAccessLevel.AllowJita);
        }

        /// <summary>
        /// Synchronizes the page with the machine's configuration after loading
        /// </summary>
        /// <param name="machinePolicy">machine's configuration</param>
        protected abstract void PostLoad(MachineConfiguration machinePolicy);

        #region Commands
        /// <summary>
        /// Determines whether Reset can execute
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if the policy can be edited</returns>
        protected virtual bool CanExecuteReset(object parameter)
        {
            return this.IsEditable;
        }

        /// <summary>
        /// Executes Reset
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected abstract void ExecuteReset(object parameter);

        /// <summary>
        /// Determines whether Apply can execute
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if there are changes to apply</returns>
        protected virtual bool CanExecuteApply(object parameter)
        {
            return this.IsEditable && this.IsDirty;
        }

        /// <summary>
        /// Executes Apply
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected abstract void ExecuteApply(object parameter);

        /// <summary>
        /// Determines whether Cancel can execute
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if there are changes to drop</returns>
        protected virtual bool CanExecuteCancel(object parameter)
        {
            return this.IsDirty;
        }

        /// <summary>
        /// Executes Cancel
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected abstract void ExecuteCancel(object parameter);

        /// <summary>
        /// Determines whether Default can execute
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true if the policy can be edited</returns>
        protected virtual bool CanExecuteDefault(object parameter)
        {
            return this.IsEditable;
        }

        /// <summary>
        /// Executes Default
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected abstract void ExecuteDefault(object parameter);

        /// <summary>
        /// Determines whether Refresh can execute
        /// </summary>
        /// <param name="parameter">command parameters</param>
        /// <returns>true</returns>
        protected virtual bool CanExecuteRefresh(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Executes Refresh
        /// </summary>
        /// <param name="parameter">command parameters</param>
        protected abstract void ExecuteRefresh(object parameter);
        #endregion
    }
}
