/*
 * Persistence contract for the device access policy; revision and central management can be read
 * without a full Load.
 */
namespace DRARORO.DeviceAccessManager
{
    public interface IStorageAdapter
    {
        int StoredPolicyRevision { get; }

        bool IsManagedCentrally { get; }

        DeviceAccessPolicy Load();

        void Save(DeviceAccessPolicy policy);
    }
}
