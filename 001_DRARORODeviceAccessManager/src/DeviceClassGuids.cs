using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Stores the GUIDs, which are unique indentifiers, for each device class
    /// </summary>
    public static class DeviceClassGuids
    {
        /// <summary>
        /// Gets the manually created GUID for the root class used by ASC Security and Management API
        /// </summary>
        public static readonly Guid Root = new Guid("{76E95F52-C003-423e-BD80-B6ABD77543D8}");

        /// <summary>
        /// Gets the GUID for CD/DVD devices
        /// </summary>
        public static readonly Guid CdDvd = new Guid("{6BF87C6A-2B16-4D42-A1BB-2FEF8687E782}");

        /// <summary>
        /// Gets the GUID for removable media mapped to SD cards, SDXC cards, and SD cards with UHS-1 support. Specifically used for SD and MicroSD cards specifically supported in DAM for Platinum SmartCards.
        /// </summary>
        public static readonly Guid RemovableMedia = new Guid("{6BF87C6B-2B16-4D42-A1BB-2FEF8687E782}");

        /// <summary>
        /// Gets the GUID for audio devices
        /// </summary>
        public static readonly Guid Audio = new Guid("{c166523c-fe0c-4a94-a586-f1a80cfbbf3e}");

        /// <summary>
        /// Gets the GUID for biometric devices
        /// </summary>
        public static readonly Guid Biometric = new Guid("{53D29EF7-377C-4D14-864B-EB3A85769359}");

        /// <summary>
        /// Gets the GUID for bluetooth devices
        /// </summary>
        public static readonly Guid Bluetooth = new Guid("{E0CBF06C-CD8B-4647-BB8A-263B43F0F974}");

        /// <summary>
        /// Gets the GUID for firewire devices
        /// </summary>
        public static readonly Guid Firewire = new Guid("{6BDD1FC1-810F-11D0-BEC7-08002BE2092F}");

        /// <summary>
        /// Gets the GUID for imaging devices
        /// </summary>
        public static readonly Guid ImagingDevices = new Guid("{6bdd1fc6-810f-11d0-bec7-08002be2092f}");

        /// <summary>
        /// Gets the GUID for modem devices
        /// </summary>
        public static readonly Guid Modems = new Guid("{4D36E96D-E325-11CE-BFC1-08002BE10318}");

        /// <summary>
        /// Gets the GUID for network adapter devices
        /// </summary>
        public static readonly Guid NetworkAdapters = new Guid("{4D36E972-E325-11CE-BFC1-08002BE10318}");

        /// <summary>
        /// Gets the GUID for ports
        /// </summary>
        public static readonly Guid Ports = new Guid("{4D36E978-E325-11CE-BFC1-08002BE10318}");

        /// <summary>
        /// Gets the GUID for printer devices
        /// </summary>
        public static readonly Guid PrintQueues = new Guid("{1ed2bbf9-11f0-4084-b21f-ad83a8e6dcdc}");

        /// <summary>
        /// Gets the GUID for usb devices
        /// </summary>
        public static readonly Guid Usb = new Guid("{36FC9E60-C465-11CF-8056-444553540000}");

        /// <summary>
        /// Gets the list of GUIDs for JIT A device classes
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "Collection is immutable")]
        public static readonly ReadOnlyCollection<Guid> JitaDeviceClassGuids = new ReadOnlyCollection<Guid>(new List<Guid>
                                                                                                                      {
                                                                                                                          CdDvd,
                                                                                                                          RemovableMedia
                                                                                                                      });

        /// <summary>
        /// Gets the list of GUIDs for device classes that can be configured in a simple view (as opposed to advanced view
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "Collection is immutable")]
        public static readonly ReadOnlyCollection<Guid> NonJitaSimpleDeviceClassGuids = new ReadOnlyCollection<Guid>(new List<Guid>
                                                                                                                      {
                                                                                                                          Bluetooth,
                                                                                                                          Firewire,
                                                                                                                          Ports
                                                                                                                      });

        /// <summary>
        /// Gets the list of GUIDs for device classes that can be configured in a simple view (as opposed to advanced view)
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "Collection is immutable")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Nothing to worry about here - deveoper not allowed to override")]
        public static readonly ReadOnlyCollection<Guid> NonJitaRemoteManagementDeviceClassGuids = new ReadOnlyCollection<Guid>(new List<Guid>
                                                                                                                           {
                                                                                                                               Biometric,
                                                                                                                               Bluetooth,
                                                                                                                               ImagingDevices,
                                                                                                                               Firewire,
                                                                                                                               Ports,
                                                                                                                               NetworkAdapters
                                                                                                                           });
    }
}
