using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PTDMInformationStoreLib
{
    /// <summary>
    /// The access control engine, created by CLSID in DeviceAccessManagerRuntime. Only the members
    /// the runtime calls are declared. The engine's type library is not part of this source, so the
    /// interface GUID and DispIds here are this build's own: take them from the type library before
    /// the cast to this interface can succeed on Windows.
    /// </summary>
    [Guid("9A8D7E7F-8EF8-40B6-9327-BE51FF5A18A3")]
    [TypeIdentifier("9b37effb-43e0-4311-bd0d-7afcf625ae80", "PTDMInformationStoreLib.DAMEngine")]
    [ComImport()]
    public interface DAMEngine
    {
        // The combined running state of the engine's components.
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetStatus(out enENGINESTATUS status);

        // True when the DamDrv driver starts with the system.
        [DispId(2)]
        bool AutoStartDAMDrv
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        // True when the flcdlock driver starts with the system.
        [DispId(3)]
        bool AutoStartFlcdlock
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        // The engine's state now and after reboot.
        [DispId(4)]
        enONOFFSWITCH OnOffSwitch
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Returns the mandatory, all connected and current pass-through drive lists.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPassthruInformation([MarshalAs(UnmanagedType.BStr)] out string mandatoryDeviceList, [MarshalAs(UnmanagedType.BStr)] out string allConnectedDeviceList, [MarshalAs(UnmanagedType.BStr)] out string currentDeviceList);
    }
}
