/*
 * Wraps the device access engine, a COM object created by CLSID, behind IRuntime. It reads the
 * engine's status, switches it on or off, and returns passthrough lists and a device enumerator.
 * The default constructor catches creation failures so the tool can start without the engine.
 * Status and the on/off getter then fall back to Unknown and false through their own catch blocks.
 * The passthrough getters and the on/off setter have no catch, so exceptions from the engine reach
 * the caller. A second constructor takes an engine instance for tests.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using PTDMInformationStoreLib;

    /// <summary>Runtime environment for interacting with the device access manager engine</summary>
    public class DeviceAccessManagerRuntime : IRuntime
    {
        /// <summary>Backing object for the COM interface that exposes the device access manager engine</summary>
        private DAMEngine damService;

        /// <summary>Initializes a new instance of the DeviceAccessManagerRuntime class.</summary>
        [ExcludeFromCodeCoverage]
        public DeviceAccessManagerRuntime()
        {
            try
            {
                // Activator.CreateInstance below throws if this class is not registered or cannot
                // start, which leaves damService null.
                var comType = Type.GetTypeFromCLSID(new Guid("1F6AAE68-2DE5-4C9C-84F7-BAA7DEBD927E"));
                this.damService = (DAMEngine)Activator.CreateInstance(comType);
            }
            catch (Exception err)
            {
                //
                // Error creating DAMService instance - this could be
                // an environmental issue, in which case, we should allow
                // for debugging but run without access to the DAM engine
                //
                Utilities.Trace("Error creating DAM engine: {0}", err.ToString());
            }
        }

        /// <summary>Initializes a new instance of the DeviceAccessManagerRuntime class with the specified DAMService object for testing purposes</summary>
        /// <param name="damServiceToUse">DAMService object to use</param>
        public DeviceAccessManagerRuntime(DAMEngine damServiceToUse)
        {
            // The instance is stored as given, with no null check.
            this.damService = damServiceToUse;
        }

        /// <summary>Gets the current status of the device access manager product</summary>
        public ProductStatus CurrentStatus
        {
            get
            {
                ProductStatus productStatus = ProductStatus.Unknown;

                try
                {
                    enENGINESTATUS damEngineStatus = enENGINESTATUS.eENGINESTATUS_NONE_RUNNING;

                    // Get the current DAM status
                    this.damService.GetStatus(out damEngineStatus);

                    // If AutoStart flags are turned on, DAM IS enabled
                    if (this.damService.AutoStartDAMDrv && this.damService.AutoStartFlcdlock)
                    {
                        // With both auto-start flags on, the engine is expected to run. All
                        // components running gives Enabled; anything less, such as only some
                        // running, gives Error. With either flag off, the result is NotEnabled
                        // whatever is actually running.
                        productStatus = damEngineStatus == enENGINESTATUS.eENGINESTATUS_ALL_RUNNING ? ProductStatus.Enabled : ProductStatus.Error;
                    }
                    else
                    {
                        // DAM is not enabled
                        productStatus = ProductStatus.NotEnabled;
                    }
                }
                catch (Exception err)
                {
                    // Any failure leaves the status at Unknown, including a null engine.
                    Utilities.Trace("Error getting DAM status: {0}", err.ToString());
                }

                return productStatus;
            }
        }

        /// <summary>Gets or sets a value indicating whether starting of the tool is enabled</summary>
        public bool IsEnabled
        {
            get
            {
                // Only the state that is on now and on after reboot counts as enabled. Any mixed
                // state, and any read failure, gives false.
                bool returnValue = false;

                try
                {
                    // Get the current DAM status
                    returnValue = this.damService.OnOffSwitch == enONOFFSWITCH.eONOFFSWITCH_CURRENT_ON_ONREBOOT_ON;
                }
                catch (Exception err)
                {
                    Utilities.Trace("Error getting DAM on/off status: {0}", err.ToString());
                }

                return returnValue;
            }

            set
            {
                // The setter reads the current state first and writes only on a change, so
                // repeated sets make no further COM call. A mixed state reads as not enabled:
                // setting true then writes on-now-and-on-reboot, while setting false writes
                // nothing.
                if (value)
                {
                    //
                    // Set value to TRUE for enabling DAM
                    if (this.IsEnabled == false)
                    {
                        Utilities.Trace("Starting DAM...");
                        // Unlike the getter, a failed write is not caught here.
                        this.damService.OnOffSwitch = enONOFFSWITCH.eONOFFSWITCH_CURRENT_ON_ONREBOOT_ON;
                        Utilities.Trace("DAM started");
                    }
                }
                else
                {
                    //
                    // Set value to FALSE for disabling DAM
                    //
                    if (this.IsEnabled == true)
                    {
                        Utilities.Trace("Stopping DAM...");
                        this.damService.OnOffSwitch = enONOFFSWITCH.eONOFFSWITCH_CURRENT_OFF_ONREBOOT_OFF;
                        Utilities.Trace("DAM stopped");
                    }
                }
            }
        }

        /// <summary>Gets a string representation of the mandatory passthrough device list from the DAM engine</summary>
        public string MandatoryPassThroughDriveList
        {
            get
            {
                string mandatoryDeviceList = string.Empty;
                string allConnectedDeviceList = string.Empty;
                string currentDeviceList = string.Empty;

                Utilities.Trace("TIMING: Get passthrough list START");

                // One engine call returns three lists and this getter keeps only the mandatory
                // one. CurrentPassThroughDriveList repeats the same call, so reading both
                // properties costs two engine calls.
                this.damService.GetPassthruInformation(out mandatoryDeviceList, out allConnectedDeviceList, out currentDeviceList);

                Utilities.Trace("TIMING: Get passthrough list END");

                return mandatoryDeviceList;
            }
        }

        /// <summary>Gets a string representation of the current passthrough device list from the DAM engine</summary>
        public string CurrentPassThroughDriveList
        {
            get
            {
                string mandatoryDeviceList = string.Empty;
                string allConnectedDeviceList = string.Empty;
                string currentDeviceList = string.Empty;

                Utilities.Trace("TIMING: Get passthrough list START");

                // Same engine call as MandatoryPassThroughDriveList, keeping only the current
                // list.
                this.damService.GetPassthruInformation(out mandatoryDeviceList, out allConnectedDeviceList, out currentDeviceList);

                Utilities.Trace("TIMING: Get passthrough list END");

                return currentDeviceList;
            }
        }

        /// <summary>Gets an enumerator that can be used to iterate through devices on this system</summary>
        [ExcludeFromCodeCoverage]
        public IEnumerator DeviceEnumerator
        {
            get
            {
                Utilities.Trace("TIMING: Get enumerator START");

                var comType = Type.GetTypeFromCLSID(new Guid("E4295BD3-04D1-4278-9100-3CDA43EFC0E3"));
                // Each read of this property creates a new COM object and a new enumerator, so
                // iteration state is never shared between reads.
                IEnumerator retval = (IEnumerator)((SystemDeviceEnum)Activator.CreateInstance(comType)).GetEnumerator(true, true, false);

                Utilities.Trace("TIMING: Get enumerator END");

                return retval;
            }
        }
    }
}
