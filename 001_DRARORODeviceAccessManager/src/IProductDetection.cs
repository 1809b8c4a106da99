/*
 * Contract to detect a product version from an upgrade code, plus a Remove operation.
 */
using System;

namespace DRARORO.DeviceAccessManager
{
    public interface IProductDetection
    {
        Version Detect(string upgradeCode);

        void Remove();

    }
}
