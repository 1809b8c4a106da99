namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// A service's start mode by the names WMI's StartMode property reports, which GetStartMode
    /// parses; Unknown when it cannot be read.
    /// </summary>
    public enum ServiceStartMode
    {
        Unknown = 0,
        Auto,
        Manual,
        Disabled,
        Boot,
        System
    }
}
