using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PTDMInformationStoreLib
{
    /// <summary>
    /// The type identifier ties this enum to the COM type library, so its member order must stay as
    /// it is.
    /// </summary>
    [TypeIdentifier("9b37effb-43e0-4311-bd0d-7afcf625ae80", "PTDMInformationStoreLib.enDEVICETYPE")]
    public enum enDEVICETYPE
    {
        eROOT,
        eCLASS,
        eDEVICESGROUP,
        eDEVICE
    };

    //
    // Combined PTUserMode|KernelMode|NDIS6 engine running state
    //
    [TypeIdentifier("9b37effb-43e0-4311-bd0d-7afcf625ae80", "PTDMInformationStoreLib.enENGINESTATUS")]
    public enum enENGINESTATUS
    {
        /// <summary>
        /// The numbers match the native enum values and must not be reordered.
        /// </summary>
        eENGINESTATUS_NONE_RUNNING,                 // 0
        eENGINESTATUS_FLCDLOCK_ONLY_RUNNING,        // 1
        eENGINESTATUS_DAMDRV_ONLY_RUNNING,          // 2
        eENGINESTATUS_ALL_RUNNING                   // 3
    };

    [TypeIdentifier("9b37effb-43e0-4311-bd0d-7afcf625ae80", "PTDMInformationStoreLib.enONOFFSWITCH")]
    public enum enONOFFSWITCH
    {
        /// <summary>
        /// The values cover every current state combined with every on-reboot state, in that order.
        /// </summary>
        eONOFFSWITCH_CURRENT_ON_ONREBOOT_ON,                            // 0
        eONOFFSWITCH_CURRENT_ON_ONREBOOT_OFF,                           // 1
        eONOFFSWITCH_CURRENT_ON_ONREBOOT_INDETERMINATE,                 // 2
        eONOFFSWITCH_CURRENT_OFF_ONREBOOT_ON,                           // 3
        eONOFFSWITCH_CURRENT_OFF_ONREBOOT_OFF,                          // 4
        eONOFFSWITCH_CURRENT_OFF_ONREBOOT_INDETERMINATE,                // 5
        eONOFFSWITCH_CURRENT_INDETERMINATE_ONREBOOT_ON,                 // 6
        eONOFFSWITCH_CURRENT_INDETERMINATE_ONREBOOT_OFF,                // 7
        eONOFFSWITCH_CURRENT_INDETERMINATE_ONREBOOT_INDETERMINATE,      // 8
    };


    /// <summary>
    /// This COM interface is matched by its GUID. Each DispId must match the native dispatch ID,
    /// including the gap from 7 to 10.
    /// </summary>
    [Guid("925A7F55-DF9C-4F05-B409-5FFCDD19857F")]
    [TypeIdentifierAttribute()]
    [ComImport()]
    public interface ISystemDeviceInfo
    {
        // Name is the name you see when right-clicking on an individual device in Device Manager (aka "Device Description")
        [DispId(1)]
        string Name
        {
            // The name is returned as a BSTR and marshalled to a managed string.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        // ClassGuid is a GUID formated like this... {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}
        [DispId(2)]
        string ClassGuid
        {
            // This is the GUID in braces, which is the same form Save writes as a registry value
            // name.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Getting back node type information
        /// </summary>
        [DispId(3)]
        enDEVICETYPE Type
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Friendly display name.  For example, Friendly Name in Device Manager, or Volume Label in Windows Explorer.  If no friendly name has been assigned, device instance path.
        /// </summary>
        [DispId(4)]
        string DisplayName
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// If this node's device instance path contains a volume GUID for a mapped drive, getting this value will return TRUE, else FALSE.
        /// </summary>
        [DispId(5)]
        bool DriveLetterDevice
        {
            // True when the device instance path contains a volume GUID for a mapped drive.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        string DisplayGuid
        {
            // Returned as a BSTR.
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(7)]
        bool IsNormallyUnsupportedDevice
        {
            // A flag from the native side. It is exposed as a plain bool getter.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(10)]
        string UniqueDeviceID
        {
            // DispId 10 must match the native interface. The IDs are not consecutive.
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
