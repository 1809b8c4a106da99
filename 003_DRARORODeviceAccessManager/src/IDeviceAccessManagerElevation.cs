/*
 * COM-visible contract, fixed by GUID, for saving policy text and setting an enabled flag.
 */
using System.Runtime.InteropServices;

namespace DRARORO.DeviceAccessManager
{
	[ComVisible(true)]
	[Guid("060DD4DE-AFFA-430C-A0FC-01BCDC1C91E4")]
	public interface IDeviceAccessManagerElevation
	{
		void SavePolicy(string policyData);
		void SetEnabled(bool isEnabled);
	}
}
