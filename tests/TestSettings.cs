using System;
using Xunit;

// The tests share the machine's (Mono's) registry and event log, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests {
    /// <summary>The HKLM keys the model writes, which the tests clear and read back.</summary>
    static class TestRegistry {
        public const String Service = @"SYSTEM\CurrentControlSet\Services\flcdlock";

        /// <summary>The console's plug-in key that SetManagementMode adds the System page under.</summary>
        public static readonly String Plugins = (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess ? @"SOFTWARE\Wow6432Node\" : @"SOFTWARE\")
            + @"NorteNor\DPPT\Plugins\ClientConsole\MyDevice\DRARORO.DeviceAccessManager.User";
    }
}
