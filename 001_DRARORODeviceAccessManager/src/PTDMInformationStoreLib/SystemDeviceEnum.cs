using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PTDMInformationStoreLib
{
    /// <summary>
    /// Enumerates the system's device tree as ISystemDeviceInfo nodes. Created by CLSID in
    /// DeviceAccessManagerRuntime.DeviceEnumerator. As for DAMEngine, the interface GUID and DispId
    /// are this build's own and must be taken from the engine's type library.
    /// </summary>
    [Guid("0492A362-C215-4172-BB06-AF3FE217247C")]
    [TypeIdentifier("9b37effb-43e0-4311-bd0d-7afcf625ae80", "PTDMInformationStoreLib.SystemDeviceEnum")]
    [ComImport()]
    public interface SystemDeviceEnum
    {
        // The returned COM enumerator is cast to IEnumerator by the caller. The caller passes
        // (true, true, false); the flags' names are this build's reading of that call.
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetEnumerator(bool includeClasses, bool includeDevices, bool includeHidden);
    }
}
