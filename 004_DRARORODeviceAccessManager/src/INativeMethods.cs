using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Defines managed definitions of native methods.
    /// </summary>
    public interface INativeMethods
    {
        /// <summary>
        /// Enumerates related products.
        /// </summary>
        /// <param name="upgradeCode">Upgrade code.</param>
        /// <param name="productIndex">Product index.</param>
        /// <param name="productCode">Product code.</param>
        /// <returns>Zero if successful; otherwise, a nonzero value.</returns>
        uint MsiEnumRelatedProducts(string upgradeCode, uint productIndex, StringBuilder productCode);

        /// <summary>
        /// Configures a product to be installed or removed.
        /// </summary>
        /// <param name="productCode">Product code.</param>
        /// <param name="installLevel">Install level.</param>
        /// <param name="installState">Install state.</param>
        /// <param name="commandLine">Command line.</param>
        /// <returns>Zero if successful; otherwise, a nonzero value.</returns>
        uint MsiConfigureProductEx(string productCode, uint installLevel, uint installState, string commandLine);

        /// <summary>
        /// Gets properties of a specific product.
        /// </summary>
        /// <param name="product">Product.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="propertyValue">Property value.</param>
        /// <returns>Zero if successful; otherwise, a nonzero value.</returns>
        uint MsiGetProductInfo(string product, string propertyName, StringBuilder propertyValue);

        /// <summary>
        /// Sets the internal user-interface level for the current installation.
        /// </summary>
        /// <param name="level">Level.</param>
        /// <returns>Zero if successful; otherwise, a nonzero value.</returns>
        uint MsiSetInternalUI(uint level);

        /// <summary>
        /// Retrieves the session identifiers.
        /// </summary>
        /// <param name="processId">Process identifier.</param>
        /// <returns>Zero if successful; otherwise, a nonzero value.</returns>
        uint SessionIdFromProcessId(uint processId);

        /// <summary>
        /// Retrieves window attributes.
        /// </summary>
        /// <param name="windowHandle">Window handle.</param>
        /// <param name="index">Index.</param>
        /// <returns>Requested value.</returns>
        int GetWindowLong(IntPtr windowHandle, int index);

        /// <summary>
        /// Changes an attribute of the specified window.
        /// </summary>
        /// <param name="windowHandle">Window handle.</param>
        /// <param name="index">Index.</param>
        /// <param name="newValue">New value.</param>
        void SetWindowLong(IntPtr windowHandle, int index, int newValue);

        /// <summary>
        /// Sets the specified window's show state.
        /// </summary>
        /// <param name="windowHandle">Window handle.</param>
        /// <param name="flags">Flags.</param>
        /// <returns>true if successful; otherwise, false.</returns>
        bool ShowWindow(IntPtr windowHandle, int flags);

        /// <summary>
        /// Retrieves the name of a volume on a computer.
        /// </summary>
        /// <param name="driveLetter">Drive letter.</param>
        /// <param name="volumeName">Volume name.</param>
        /// <returns>true if successful; otherwise, false.</returns>
        bool GetVolumeNameForVolumeMountPoint(string driveLetter, StringBuilder volumeName);

        /// <summary>
        /// Creates or opens a file or I/O device.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="access">Access.</param>
        /// <param name="share">Share.</param>
        /// <param name="creationDisposition">Creation disposition.</param>
        /// <param name="flagsAndAttributes">Flags and attributes.</param>
        /// <returns>Open handle to the specified file, device, or volume.</returns>
        SafeFileHandle CreateFile(string fileName, FileAccess access, FileShare share, FileMode creationDisposition, FileAttributes flagsAndAttributes);

        /// <summary>
        /// Sends a control code directly to a specified device driver, causing the corresponding device to perform the corresponding operation.
        /// </summary>
        /// <param name="deviceHandle">Device handle.</param>
        /// <param name="controlCode">Control code.</param>
        /// <param name="diskExtents">Information about the destination disk extent.</param>
        /// <returns>true if successful; otherwise, false.</returns>
        bool DeviceIoControl(SafeFileHandle deviceHandle, uint controlCode, ref VOLUME_DISK_EXTENTS diskExtents);

        /// <summary>
        /// Sends a control code directly to a specified device driver, causing the corresponding device to perform the corresponding operation.
        /// </summary>
        /// <param name="deviceHandle">Device handle.</param>
        /// <param name="controlCode">Control code.</param>
        /// <param name="message">Message.</param>
        /// <returns>true if successful; otherwise, false.</returns>
        bool DeviceIoControl(SafeFileHandle deviceHandle, uint controlCode, string message);
    }

    /// <summary>
    /// Extent on disk managed by a single file system or volume manager.
    /// </summary>
    public struct DISK_EXTENT
    {
        /// <summary>
        /// Disk number.
        /// </summary>
        public uint DiskNumber;

        /// <summary>
        /// Offset on the disk where the extent starts.
        /// </summary>
        public long StartingOffset;

        /// <summary>
        /// Length of the extent.
        /// </summary>
        public long ExtentLength;
    }

    /// <summary>
    /// Extents on disk managed by the specified logical volume.
    /// </summary>
    public struct VOLUME_DISK_EXTENTS
    {
        /// <summary>
        /// Number of extents on disk for this volume.
        /// </summary>
        public uint NumberOfDiskExtents;

        /// <summary>
        /// Array of extents on the disk.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public DISK_EXTENT[] Extents;
    }
}
