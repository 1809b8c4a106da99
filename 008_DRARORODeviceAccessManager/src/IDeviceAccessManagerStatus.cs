namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Whether Device Access Manager is switched on, as the WMI provider reads and sets it.
    /// </summary>
    public interface IDeviceAccessManagerStatus
    {
        bool IsEnabled { get; set; }
    }
}
