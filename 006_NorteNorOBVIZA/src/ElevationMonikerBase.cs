/*
 * Hooks a type's COM registration and unregistration to the elevation registry entries, so
 * registering the assembly for COM also adds or removes them.
 */
using System;
using System.Runtime.InteropServices;

namespace NorteNor.OBVIZA
{
    public class ElevationMonikerBase
    {
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            ElevationMonikerRegistration.RegisterForElevation(t);
        }

        [ComUnregisterFunction]
        public static void Unregister(Type t)
        {
            ElevationMonikerRegistration.UnregisterForElevation(t);
        }
    }
}
