/*
 * Exposes one singleton WMI object through which management tools read and write device access
 * settings by name. The settings are applied to a policy loaded from storage. Each get, put or
 * managed-mode request goes through a static entry point to a handler on the instance from
 * GetInstance. That handler first loads the stored policy, or a default remote management policy,
 * into CurrentPolicy. Item names are then matched case-insensitively, through reflection, to the
 * private int properties, whose accessors convert between WMI integers and device access levels on
 * that in-memory policy. The put and managed-mode handlers then save the policy and apply its
 * management mode, while the get handler never saves.
 */
using com.hp.siam;
using com.hp.siam.attributes;
using com.hp.siam.models;
using DRARORO.SecureProducts.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Instrumentation;
using System.Reflection;


namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Registers the class with the provider framework and publishes it as one singleton WMI
    /// entity; the device settings it serves are the private properties below, reached by name
    /// through reflection in EvaluateGet and EvaluatePut.
    /// </summary>
    [SiamProvider(
        null,
        null,
        null,
        "<unknown>", // SKU code for the product that this provider manages; use <unknown> if not sure/known
        "<unknown>", // Model code of the system that this product runs on; use <unknown> if not sure/known
        false,
        CorrelationID = "F33FD0ED-5F0F-4D91-B8D4-4EB17F950399", // CorrelationId for this provider class: REQUIRED
        Version = "8.4.14.0", // Version that contains current functionality: REQUIRED for a provider, optional for a provider assembly
        ID = "hp-device-access-manager", // Unique ID for this provider: REQUIRED
        Description = "WMI provider for Example Device Access Manager", // Description for this provider
        Publisher = "Example Corporation", // Publisher name for this provider ("vendor", "provider", etc.)
        SupportsRollback = false // Does this provider require a rollback methodology if its configuration attempt fails?
        )]
    [ManagementEntity(Name = "HP_DeviceAccessManager", Singleton = true)]
    [ManagementQualifier("Description", Value = "Device Access Manager system wide settings")]
    public class WmiSystemSettings : SiamSingletonService
    {
        /// <summary>
        /// Shared instance that GetInstance creates on first use; every handler and static helper
        /// works on it, whichever object raised the event.
        /// </summary>
        private static WmiSystemSettings instance;
        /// <summary>
        /// Set by the IsEnabled setter and cleared at the start of each put and managed-mode
        /// handler, so after the items are evaluated it tells whether this request set IsEnabled
        /// itself; when it did not, the handler forces IsEnabled to 1 before saving.
        /// </summary>
        private bool isEnabledChanged;

        /// <summary>
        /// Takes log, status and storage as parameters; the parameterless constructor supplies the
        /// default implementations.
        /// </summary>
        public WmiSystemSettings(ILog logToUse, IDeviceAccessManagerStatus statusToUse, IStorageAdapter storageToUse)
        {
            this.Log = logToUse;
            this.Status = statusToUse;
            this.Storage = storageToUse;

            // Make sure there are no registrations
            this.RemoveAllRegistrations();

            // Both managed-mode events share one handler, which reads the direction from
            // e.IsManaged.
            OnGetMethodCalled += this.HandleGet;
            OnPutMethodCalled += this.HandlePut;
            OnEnterManagedMode += this.HandleManagedModeChange;
            OnExitManagedMode += this.HandleManagedModeChange;
            OnExecMethodCalled += this.HandleExec;
        }

        /// <summary>
        /// Used for WMI binding and by GetInstance; builds the default log, status and
        /// registry-backed storage.
        /// </summary>
        [ManagementBind]
        public WmiSystemSettings()
            : this(
            new DeviceAccessManagerLog(logger),
            new DeviceAccessManagerStatus(),
            new RegistryStorageAdapter())
        {
            // Traces the domain, user and whether the process is 64-bit each time this constructor
            // runs.
            this.Log.Trace("Running as {0}\\{1} in a {2} process", System.Environment.UserDomainName, System.Environment.UserName, System.Environment.Is64BitProcess ? "64-bit" : "32-bit");
        }

        #region Properties

        /// <summary>
        /// Shows the status flag as 0 or 1; on write, any value other than 1 disables, though
        /// EvaluatePut admits only 0 and 1. The write also marks isEnabledChanged so the calling
        /// handler does not override it.
        /// </summary>
        private int IsEnabled
        {
            get
            {
                return this.Status.IsEnabled ? 1 : 0;
            }
            set
            {
                this.Status.IsEnabled = value == 1;
                this.isEnabledChanged = true;
            }
        }

        /// <summary>
        /// The twelve non-JITA device settings share one pattern: reading gives 1 only when the
        /// stored level is the enum's zero value and 0 for any other level, while writing 0 stores
        /// Deny and any other value stores the zero value. If the device class is absent from
        /// CurrentPolicy, reading gives 1 and writing does nothing.
        /// </summary>
        private int BluetoothAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.Bluetooth, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Bluetooth, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
			}
        }

        private int BluetoothAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.Bluetooth, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Bluetooth, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
			}
        }

        private int BiometricAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.Biometric, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Biometric, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int BiometricAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.Biometric, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Biometric, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int NetworkAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.NetworkAdapters, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.NetworkAdapters, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int NetworkAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.NetworkAdapters, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.NetworkAdapters, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int FirewireAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.Firewire, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Firewire, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int FirewireAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.Firewire, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Firewire, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int PortsAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.Ports, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Ports, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int PortsAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.Ports, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.Ports, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int ImagingDevicesAccessAdmin
        {
            get
            {
                return GetAccessNonJita(DeviceClassGuids.ImagingDevices, Group.AdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.ImagingDevices, Group.AdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        private int ImagingDevicesAccessUser
        {
            get
            {
                return this.GetAccessNonJita(DeviceClassGuids.ImagingDevices, Group.NonAdminGroup) == DeviceAccessLevel.Allow ? 1 : 0;
            }
            set
            {
                this.SetAccessNonJita(DeviceClassGuids.ImagingDevices, Group.NonAdminGroup, value == 0 ? DeviceAccessLevel.Deny : DeviceAccessLevel.Allow);
            }
        }

        /// <summary>
        /// CD/DVD and removable storage access use four levels, mapped in GetAccessJita and
        /// SetAccessJita: 0 Deny, 1 AllowJita, 2 AllowReadOnly, 3 AllowFull.
        /// </summary>
        private int CdDvdAccessAdmin
        {
            get
            {
                return this.GetAccessJita(DeviceClassGuids.CdDvd, Group.AdminGroup);
            }
            set
            {
                this.SetAccessJita(DeviceClassGuids.CdDvd, Group.AdminGroup, value);
            }
        }

        private int CdDvdAccessUser
        {
            get
            {
                return this.GetAccessJita(DeviceClassGuids.CdDvd, Group.NonAdminGroup);
            }
            set
            {
                this.SetAccessJita(DeviceClassGuids.CdDvd, Group.NonAdminGroup, value);
            }
        }

        private int RemovableStorageAccessAdmin
        {
            get
            {
                return this.GetAccessJita(DeviceClassGuids.RemovableMedia, Group.AdminGroup);
            }
            set
            {
                this.SetAccessJita(DeviceClassGuids.RemovableMedia, Group.AdminGroup, value);
            }
        }

        private int RemovableStorageAccessUser
        {
            get
            {
                return this.GetAccessJita(DeviceClassGuids.RemovableMedia, Group.NonAdminGroup);
            }
            set
            {
                this.SetAccessJita(DeviceClassGuids.RemovableMedia, Group.NonAdminGroup, value);
            }
        }

        /// <summary>
        /// JITA durations are kept per device class and group; reading falls back to 15 when the
        /// class is missing, and writing keeps the group's current access level.
        /// </summary>
        private int CdDvdJitaDurationAdmin
        {
            get
            {
                return this.GetJitaDuration(DeviceClassGuids.CdDvd, Group.AdminGroup);
            }
            set
            {
                this.SetJitaDuration(DeviceClassGuids.CdDvd, Group.AdminGroup, value);
            }
        }

        private int CdDvdJitaDurationUser
        {
            get
            {
                return this.GetJitaDuration(DeviceClassGuids.CdDvd, Group.NonAdminGroup);
            }
            set
            {
                this.SetJitaDuration(DeviceClassGuids.CdDvd, Group.NonAdminGroup, value);
            }
        }

        private int RemovableStorageJitaDurationAdmin
        {
            get
            {
                return this.GetJitaDuration(DeviceClassGuids.RemovableMedia, Group.AdminGroup);
            }
            set
            {
                this.SetJitaDuration(DeviceClassGuids.RemovableMedia, Group.AdminGroup, value);
            }
        }

        private int RemovableStorageJitaDurationUser
        {
            get
            {
                return this.GetJitaDuration(DeviceClassGuids.RemovableMedia, Group.NonAdminGroup);
            }
            set
            {
                this.SetJitaDuration(DeviceClassGuids.RemovableMedia, Group.NonAdminGroup, value);
            }
        }

        private ILog Log { get; set; }
        private IDeviceAccessManagerStatus Status { get; set; }
        private IStorageAdapter Storage { get; set; }
        /// <summary>
        /// The property accessors read and change this policy. Each handler replaces it with a
        /// freshly loaded copy before evaluating items, so it is null until the first handler runs,
        /// and touching a device property before then throws.
        /// </summary>
        private DeviceAccessPolicy CurrentPolicy { get; set; }

        #endregion

      
        #region CalledByWmi

        /// <summary>
        /// Static WMI entry points that pass the request XML straight to the base class's getImpl,
        /// putImpl and execImpl and return their result code.
        /// </summary>
        [ManagementTask]
        public static int get(string xmlDocument, out string xmlResponse)
        {
            return getImpl(xmlDocument, out xmlResponse);
        }

        [ManagementTask]
        public static int put(string xmlDocument, out string xmlResponse)
        {
            return putImpl(xmlDocument, out xmlResponse);
        }

        [ManagementTask]
        public static int exec(string xmlDocument, out string xmlResponse)
        {
            // Calling GetInstance here creates the singleton, and with it the handler
            // registrations, if nothing else has yet.
            GetInstance().Log.Trace("In exec method...");
            return execImpl(xmlDocument, out xmlResponse);
        }
        #endregion

        #region Singleton implementation

        /// <summary>
        /// Filter to convert the generated, WMI generic interface for single instance GETs, PUTs and EXECs into the instance method calls
        /// </summary>
        /// <returns>Instance of the WMI properties</returns>
        [ManagementBind]//Required by WMI infrastucture
        public static WmiSystemSettings GetInstance()
        {
            // Creates the instance lazily through the parameterless constructor on the first call;
            // later calls return the same object.
            if (instance == null)
            {
                instance = new WmiSystemSettings();
            }
            return instance;
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Builds one get item response. The name is echoed as given, and the code starts at 0 and
        /// changes only for an unknown name (1) or for a device setting while the policy is not
        /// centrally managed (7).
        /// </summary>
        private static SiamGetItemResponse EvaluateGet(SiamGet getRequest)
        {
            SiamGetItemResponse getResponse = new SiamGetItemResponse()
            {
                Name = getRequest.Name,
                Code = 0
            };
            // Upper-casing with the invariant culture makes matching independent of the caller's
            // casing and locale; the same text is then matched case-insensitively against property
            // names, so "cddvdaccessadmin" reaches CdDvdAccessAdmin.
            string name = getRequest.Name.ToUpper(CultureInfo.InvariantCulture);
            switch (name)
            {
                case "DESCRIPTION":
                    // Description and ID come from the singleton's own properties rather than from
                    // the policy, so they answer whatever the management state.
                    SiamHelper.SetValue(getResponse, GetInstance().Description);
                    break;
                case "ID":
                    SiamHelper.SetValue(getResponse, GetInstance().ID);
                    break;
                case "ISENABLED":
                    int? isEnabled = GetPrivateInstancePropertyValue<int>(name);
                    // If no private property matched, the response keeps code 0 with no value set.
                    if (!isEnabled.HasValue)
                        break;
                    SiamHelper.SetValue(getResponse, isEnabled.Value);
                    break;
                case "BLUETOOTHACCESSADMIN":
                case "BLUETOOTHACCESSUSER":
                case "BIOMETRICACCESSADMIN":
                case "BIOMETRICACCESSUSER":
                case "NETWORKACCESSADMIN":
                case "NETWORKACCESSUSER":
                case "FIREWIREACCESSADMIN":
                case "FIREWIREACCESSUSER":
                case "PORTSACCESSADMIN":
                case "PORTSACCESSUSER":
                case "IMAGINGDEVICESACCESSADMIN":
                case "IMAGINGDEVICESACCESSUSER":
                case "CDDVDACCESSADMIN":
                case "CDDVDACCESSUSER":
                case "REMOVABLESTORAGEACCESSADMIN":
                case "REMOVABLESTORAGEACCESSUSER":
                case "CDDVDJITADURATIONADMIN":
                case "CDDVDJITADURATIONUSER":
                case "REMOVABLESTORAGEJITADURATIONADMIN":
                case "REMOVABLESTORAGEJITADURATIONUSER":
                    // Device settings are reported only while the loaded policy is flagged as
                    // centrally managed. HandleGet keeps the stored flag even when it substitutes
                    // the default policy, so an unmanaged PC answers code 7 with an empty value
                    // for every device item.
                    if (GetInstance().CurrentPolicy.IsManagedCentrally)
                    {
                        int? setting = GetPrivateInstancePropertyValue<int>(name);
                        if (!setting.HasValue)
                            break;
                        SiamHelper.SetValue(getResponse, setting.Value);
                        break;
                    }
                    getResponse.Code = 7;
                    getResponse.Value = string.Empty;
                    break;
                default:
                    getResponse.Code = 1;
                    getResponse.Value = string.Empty;
                    break;
            }
            // Info is looked up from the final code, so it reflects whichever branch ran; codes
            // with no dictionary entry leave Info unset.
            if (SiamDirective.ItemDispositionCodeDictionary.ContainsKey((ItemDispositionCode)getResponse.Code))
                getResponse.Info = SiamDirective.ItemDispositionCodeDictionary[(ItemDispositionCode)getResponse.Code];
            return getResponse;
        }

        /// <summary>
        /// Finds a non-public instance property by case-insensitive name and sets it on the
        /// singleton; an unmatched name is silently ignored. Callers pass only names already listed
        /// in their switch, so Log, Storage and the other internal properties cannot be reached
        /// from a request.
        /// </summary>
        private static void SetPrivateInstanceProperty(string propertyName, object propertyValue)
        {
            PropertyInfo property = typeof(WmiSystemSettings).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(p => string.Compare(p.Name, propertyName, StringComparison.OrdinalIgnoreCase) == 0);
            if (property != null)
            {
                property.SetValue(GetInstance(), propertyValue, null);
            }
        }

        /// <summary>
        /// Returns null when no property matches, otherwise the property's value unboxed to T; the
        /// cast throws if the property is not of type T, which holds for the int properties
        /// requested here.
        /// </summary>
        private static T? GetPrivateInstancePropertyValue<T>(string propertyName) where T : struct
        {
            T? result = default(T?);
            PropertyInfo property = typeof(WmiSystemSettings).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(p => string.Compare(p.Name, propertyName, StringComparison.OrdinalIgnoreCase) == 0);
            if (property != null)
            {
                result = (T)property.GetValue(GetInstance(), null);
            }
            return result;
        }

        /// <summary>
        /// Validates one put item and applies it to the in-memory CurrentPolicy or status; nothing
        /// is saved here, because the calling handler saves after all items. Codes: 3 for a
        /// non-integer value, 7 for an out-of-range value, 2 when setting IsEnabled throws
        /// UnauthorizedAccessException, 1 for an unknown name, otherwise 0.
        /// </summary>
        private static SiamPutItemResponse EvaluatePut(SiamPut putRequest)
        {
            SiamPutItemResponse putResponse = new SiamPutItemResponse()
            {
                Name = putRequest.Name,
                Code = 0,
            };
            int val = 0;
            string upperName = putRequest.Name.ToUpper(CultureInfo.InvariantCulture);
            switch (upperName)
            {
                case "ISENABLED":
                    if (int.TryParse(putRequest.Value, out val))
                    {
                        // Example: "1" enables, "2" gives code 7 and leaves the status unchanged,
                        // and "yes" fails parsing and falls through to code 3.
                        if (val < 0 || val > 1)
                        {
                            putResponse.Code = 7;
                            break;
                        }
                        try
                        {
                            GetInstance().IsEnabled = val;
                            break;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            putResponse.Code = 2;
                            break;
                        }
                    }
                    // Reached only when parsing failed, since every path inside the if ends with
                    // break.
                    putResponse.Code = 3;
                    break;
                case "BLUETOOTHACCESSADMIN":
                case "BLUETOOTHACCESSUSER":
                case "BIOMETRICACCESSADMIN":
                case "BIOMETRICACCESSUSER":
                case "NETWORKACCESSADMIN":
                case "NETWORKACCESSUSER":
                case "FIREWIREACCESSADMIN":
                case "FIREWIREACCESSUSER":
                case "PORTSACCESSADMIN":
                case "PORTSACCESSUSER":
                case "IMAGINGDEVICESACCESSADMIN":
                case "IMAGINGDEVICESACCESSUSER":
                    // Device on/off flags accept only 0 or 1; unlike gets, puts are applied
                    // whether or not the policy is currently centrally managed.
                    if (int.TryParse(putRequest.Value, out val))
                    {
                        if (val < 0 || val > 1)
                        {
                            putResponse.Code = 7;
                            break;
                        }
                        SetPrivateInstanceProperty(upperName, val);
                        break;
                    }
                    putResponse.Code = 3;
                    break;
                case "CDDVDACCESSADMIN":
                case "CDDVDACCESSUSER":
                case "REMOVABLESTORAGEACCESSADMIN":
                case "REMOVABLESTORAGEACCESSUSER":
                    // Four-level access for CD/DVD and removable storage accepts 0 to 3; for
                    // example "2" becomes AllowReadOnly through SetAccessJita.
                    if (int.TryParse(putRequest.Value, out val))
                    {
                        if (val < 0 || val > 3)
                        {
                            putResponse.Code = 7;
                            break;
                        }
                        SetPrivateInstanceProperty(upperName, val);
                        break;
                    }
                    putResponse.Code = 3;
                    break;
                case "CDDVDJITADURATIONADMIN":
                case "CDDVDJITADURATIONUSER":
                case "REMOVABLESTORAGEJITADURATIONADMIN":
                case "REMOVABLESTORAGEJITADURATIONUSER":
                    // Durations accept 0 to 60 inclusive; "61" or "-1" gives code 7, so the stored
                    // -1 default cannot be written back through a put.
                    if (int.TryParse(putRequest.Value, out val))
                    {
                        if (!(val < 0 || val > 60))
                        {
                            SetPrivateInstanceProperty(upperName, val);
                            break;
                        }
                        putResponse.Code = 7;
                        break;
                    }
                    putResponse.Code = 3;
                    break;
                default:
                    putResponse.Code = 1;
                    break;
            }
            if (SiamDirective.ItemDispositionCodeDictionary.ContainsKey((ItemDispositionCode)putResponse.Code))
                putResponse.Info = SiamDirective.ItemDispositionCodeDictionary[(ItemDispositionCode)putResponse.Code];
            return putResponse;
        }

        #endregion
        
        #region SYNCDelegate

        /// <summary>
        /// Handles both entering and leaving managed mode. It starts from the stored policy, or
        /// from the default remote management policy when storage has no device classes or is not
        /// centrally managed. It then applies any put directives carried with the request, stamps
        /// IsManagedCentrally with the requested direction and saves.
        /// </summary>
        private void HandleManagedModeChange(object sender, SiamToggleManagedModeArgs e)
        {
            WmiSystemSettings wmi = WmiSystemSettings.GetInstance();
            wmi.Log.Trace("Managed mode change, IsManaged={0}", e.IsManaged);

            // We have enabled a policy, reset the switch to look for changes
            wmi.isEnabledChanged = false;

            // Open Registry (change to wherever we store the settings later)
            DeviceAccessPolicy policy = wmi.Storage.Load();
            // Example: a PC that was never managed loads with IsManagedCentrally false, so
            // entering managed mode discards its local settings and starts from the default policy
            // before the directives apply.
            if (((policy.JitaDeviceClasses.Count == 0) && (policy.NonJitaDeviceClasses.Count == 0)) || (!policy.IsManagedCentrally))
            {
                policy = DeviceAccessPolicy.DefaultRemoteManagementPolicy;
            }
            // SetIcon runs on every device class of the working policy before it becomes
            // CurrentPolicy, as it does in the put and get handlers.
            policy.JitaDeviceClasses.ForEach(jdc => jdc.SetIcon());
            policy.NonJitaDeviceClasses.ForEach(dc => dc.SetIcon());

            // Copy over policy and set remote management flag
            wmi.CurrentPolicy = policy;

            // Directives are evaluated only for their effect, and their item responses are
            // discarded. Every directive must be a SiamPut, because the cast throws for any other
            // type.
            if(e.Policy!=null)
            {
                wmi.Log.Trace($"Policy contains {e.Policy.Count} put requests");
                foreach (SiamDirective d in e.Policy)
                {
                    EvaluatePut((SiamPut)d);
                }
            }
            else
            {
                wmi.Log.Trace("e.Policy is null");
            }

            try
            {
                // Unless a directive set IsEnabled, entering or leaving managed mode enables the
                // status.
                if (!wmi.isEnabledChanged)
                {
                    wmi.IsEnabled = 1;
                }
                // Stamped after the directives, so none of them can change the management flag;
                // the order is enable, stamp, save, then apply the mode.
                wmi.CurrentPolicy.IsManagedCentrally = e.IsManaged;
                wmi.Storage.Save(wmi.CurrentPolicy);
                wmi.CurrentPolicy.SetManagementMode();
            }
            catch (UnauthorizedAccessException)
            {
                // A denied save is only logged here, while HandlePut also sets a document result
                // code.
                wmi.Log.ReportError(Strings.Properties.Resources.ErrorSavingPolicy);
            }
            
        }

        /// <summary>
        /// Applies a put document. It loads the working policy as the managed-mode handler does and
        /// evaluates every item in request order into the response list. It then always marks the
        /// policy as centrally managed and saves it, so any put brings the PC under central
        /// management.
        /// </summary>
        private void HandlePut(object sender, SiamPutMethodEventArgs e)
        {
            WmiSystemSettings wmi = GetInstance();

            // We have enabled a policy, reset the switch to look for changes
            wmi.isEnabledChanged = false;

            // Open Registry (change to wherever we store the settings later)
            DeviceAccessPolicy policy = wmi.Storage.Load();
            if (((policy.JitaDeviceClasses.Count == 0) && (policy.NonJitaDeviceClasses.Count == 0)) || (!policy.IsManagedCentrally))
            {
                policy = DeviceAccessPolicy.DefaultRemoteManagementPolicy;
            }
            policy.JitaDeviceClasses.ForEach(jdc => jdc.SetIcon());
            policy.NonJitaDeviceClasses.ForEach(dc => dc.SetIcon());

            // Copy over policy and set remote management flag
            wmi.CurrentPolicy = policy;

            // Creates the response and its list only if the caller did not supply them, so
            // existing entries are kept and new ones are appended.
            if (e.Response == null)
                e.Response = new SiamPutResponse();
            if (e.Response.responses == null)
                e.Response.responses = new List<SiamPutItemResponse>();

            foreach (SiamDirective d in e.Request)
            {
                // Every request item must be a SiamPut. Item responses are added before the save,
                // so they keep their evaluated codes even when the save later fails.
                e.Response.responses.Add(EvaluatePut((SiamPut)d));
            }

            try
            {
                if (!wmi.isEnabledChanged)
                {
                    // Same rule as in the managed-mode handler: a put without an IsEnabled item
                    // enables the status.
                    wmi.IsEnabled = 1;
                }
                wmi.CurrentPolicy.IsManagedCentrally = true;
                wmi.Storage.Save(wmi.CurrentPolicy);
                wmi.CurrentPolicy.SetManagementMode();
            }
            catch (UnauthorizedAccessException)
            {
                // A denied save sets the document-level code to 2, while the item codes stay as
                // evaluated.
                e.ResultCode = (DocumentDispositionCode)2;
                wmi.Log.ReportError(Strings.Properties.Resources.ErrorSavingPolicy);
            }
        }

        /// <summary>
        /// Loads the stored policy into CurrentPolicy and answers each get item from it; nothing is
        /// saved, so a get never changes storage.
        /// </summary>
        private void HandleGet(object sender, SiamGetMethodEventArgs e)
        {
            DeviceAccessPolicy policy = GetInstance().Storage.Load();
            // Unlike the put paths, only an empty policy is replaced, and the stored
            // IsManagedCentrally flag is carried over, so EvaluateGet still refuses device items
            // on an unmanaged PC.
            if (((policy.JitaDeviceClasses.Count == 0) && (policy.NonJitaDeviceClasses.Count == 0)))
            {
                var isManagedCentrally = policy.IsManagedCentrally;
                policy = DeviceAccessPolicy.DefaultRemoteManagementPolicy;
                policy.IsManagedCentrally = isManagedCentrally;
            }
            policy.JitaDeviceClasses.ForEach(jdc => jdc.SetIcon());
            policy.NonJitaDeviceClasses.ForEach(dc => dc.SetIcon());
            // Replacing CurrentPolicy on every get makes the answers reflect storage, dropping any
            // in-memory changes left from a put whose save failed.
            GetInstance().CurrentPolicy = policy;

            if (e.Response == null)
                e.Response = new SiamGetResponse();
            if (e.Response.responses == null)
                e.Response.responses = new List<SiamGetItemResponse>();

            // Each request item must be a SiamGet; one response is added per item, in request
            // order.
            foreach (SiamDirective item in e.Request)
            {
                e.Response.responses.Add(EvaluateGet((SiamGet)item));
            }
        }

        private void HandleExec(object sender, SiamExecMethodEventArgs e)
        {
            // NOT CURRENT USED
            GetInstance().Log.Trace("In HandleExec method...");
        }
        #endregion

        /// <summary>
        /// Returns the enum's zero value when the class is absent, which the non-JITA properties
        /// report as 1.
        /// </summary>
        private DeviceAccessLevel GetAccessNonJita(Guid deviceClassId, Group group)
        {
            DeviceAccessLevel access = DeviceAccessLevel.Allow;
            var dc = this.CurrentPolicy.NonJitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                access = dc.GetAccessForEntity(group).AccessLevel;
            }

            return access;
        }

        /// <summary>
        /// Does nothing when the class is not in the non-JITA list, so a put for such a class still
        /// gets code 0.
        /// </summary>
        private void SetAccessNonJita(Guid deviceClassId, Group group, DeviceAccessLevel access)
        {
            var dc = this.CurrentPolicy.NonJitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                dc.SetGroupAccess(group, access);
            }
        }

        /// <summary>
        /// Converts a JITA class's access level to its WMI integer. A missing class reports
        /// AllowJita (1), and any level other than AllowReadOnly, AllowFull or Deny also reports 1
        /// because accessAsInt starts at 1.
        /// </summary>
        private int GetAccessJita(Guid deviceClassId, Group group)
        {
            DeviceAccessLevel accessAsEnum = DeviceAccessLevel.AllowJita;
            var dc = this.CurrentPolicy.JitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                accessAsEnum = dc.GetAccessForEntity(group).AccessLevel;
            }

            int accessAsInt = 1;
            switch (accessAsEnum)
            {
                case DeviceAccessLevel.AllowReadOnly:
                    accessAsInt = 2;
                    break;

                case DeviceAccessLevel.AllowFull:
                    accessAsInt = 3;
                    break;

                case DeviceAccessLevel.Deny:
                    accessAsInt = 0;
                    break;
            }

            return accessAsInt;
        }

        
        /// <summary>
        /// Reads the group's duration from its JitaAccessEntry and falls back to 15 when the class
        /// is absent; the entry must be a JitaAccessEntry or the cast throws.
        /// </summary>
        private int GetJitaDuration(Guid deviceClassId, Group group)
        {
            // Default JITA duration if not specified
            int duration = 15;
            var dc = this.CurrentPolicy.JitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                duration = ((JitaAccessEntry)dc.GetAccessForEntity(group)).JitaDuration;
            }

            // Default JITA time is stored as -1 in the policy but intern must be converted to 15 minutes
            if(duration == -1)
            {
                duration = 15;
            }

            return duration;
        }

        /// <summary>
        /// Reverses GetAccessJita. Values outside 0 to 3 would map to AllowJita, but EvaluatePut
        /// rejects them first. A new entry replaces the old one, so the duration must be carried
        /// over explicitly.
        /// </summary>
        private void SetAccessJita(Guid deviceClassId, Group group, int access)
        {

            DeviceAccessLevel accessAsEnum = DeviceAccessLevel.AllowJita;

            switch (access)
            {
                case 1:
                    accessAsEnum = DeviceAccessLevel.AllowJita;
                    break;

                case 2:
                    accessAsEnum = DeviceAccessLevel.AllowReadOnly;
                    break;

                case 3:
                    accessAsEnum = DeviceAccessLevel.AllowFull;
                    break;

                case 0:
                    accessAsEnum = DeviceAccessLevel.Deny;
                    break;
            }

            // Because GetJitaDuration turns a stored -1 into 15, changing the access of a class
            // that has the default duration writes an explicit 15.
            var dc = this.CurrentPolicy.JitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                // Preserve the JITA duration
                dc.SetJitaGroupAccess(group, new JitaAccessEntry { AccessLevel = accessAsEnum, JitaDuration = this.GetJitaDuration(deviceClassId, group) });
            }
        }
   
        /// <summary>
        /// Writes the duration exactly as given, without the -1 conversion, and keeps the group's
        /// current access level; a missing class is ignored.
        /// </summary>
        private void SetJitaDuration(Guid deviceClassId, Group group, int jitaDuration)
        {
            var dc = this.CurrentPolicy.JitaDeviceClasses.Find(d => d.UniqueId == deviceClassId);
            if (dc != null)
            {
                // Preserve the existing access level (Read, ReadJITA etc)
                DeviceAccessLevel accessAsEnum = dc.GetAccessForEntity(group).AccessLevel;

                dc.SetJitaGroupAccess(group, new JitaAccessEntry { AccessLevel = accessAsEnum, JitaDuration = jitaDuration });
            }
        }
    }
}
