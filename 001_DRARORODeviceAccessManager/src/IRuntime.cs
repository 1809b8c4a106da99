/*
 * Defines product status values and the runtime contract: current status, a settable enable
 * switch, mandatory and current passthrough drive lists as strings, and a device enumerator.
 */
using System.Collections;

namespace DRARORO.DeviceAccessManager
{
    public enum ProductStatus { NotEnabled, Running, Stopped, Unknown, Enabled, Error };

    public interface IRuntime
    {
        ProductStatus CurrentStatus { get; }

        bool IsEnabled { get; set; }

        string MandatoryPassThroughDriveList { get; }

        string CurrentPassThroughDriveList { get; } 


        IEnumerator DeviceEnumerator { get; }
    }
}
