/*
 * Forwards each INativeMethods call to a private class of platform invoke declarations for
 * msi.dll, kernel32.dll and user32.dll, and fills in the arguments the interface leaves out.
 * Reserved or unused parameters are passed as zero or IntPtr.Zero, buffer sizes are taken from the
 * StringBuilder capacity, and FileAccess is turned into Windows access bits. Most wrappers return
 * the native result unchanged, while the out and ref parameters the interface lacks are handled
 * here. No state is kept, so calls can come in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Implements <see cref="INativeMethods"/> by calling the Windows functions of the same names.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NativeMethodsWrapper : INativeMethods
    {
        /// <summary>Enumerates related products.</summary>
        public uint MsiEnumRelatedProducts(string upgradeCode, uint productIndex, StringBuilder productCode)
        {
            // Zero fills the native reserved argument; productCode receives the product code found
            // at productIndex, so callers count productIndex up from zero until the call stops
            // returning success.
            return NativeMethods.MsiEnumRelatedProducts(upgradeCode, 0, productIndex, productCode);
        }

        /// <summary>Configures a product to be installed or removed.</summary>
        public uint MsiConfigureProductEx(string productCode, uint installLevel, uint installState, string commandLine)
        {
            return NativeMethods.MsiConfigureProductEx(productCode, installLevel, installState, commandLine);
        }

        /// <summary>Gets properties of a specific product.</summary>
        public uint MsiGetProductInfo(string product, string propertyName, StringBuilder propertyValue)
        {
            // Checked before Capacity is read below, which would otherwise throw
            // NullReferenceException.
            if (propertyValue == null)
            {
                throw new ArgumentNullException("propertyValue");
            }

            // The buffer size in characters goes in by ref; the native call rewrites it with the
            // value's length, which is dropped here, so callers see only the returned code.
            uint length = (uint)propertyValue.Capacity;
            return NativeMethods.MsiGetProductInfo(product, propertyName, propertyValue, ref length);
        }

        /// <summary>Sets the internal user-interface level for the current installation.</summary>
        public uint MsiSetInternalUI(uint level)
        {
            // IntPtr.Zero for the window pointer leaves the installer's owner window unchanged;
            // the returned value is the previous UI level.
            return NativeMethods.MsiSetInternalUI(level, IntPtr.Zero);
        }

        /// <summary>Retrieves the session identifier of a process.</summary>
        public uint SessionIdFromProcessId(uint processId)
        {
            uint sessionId;
            // The session comes back through the out parameter; the call's success flag is not
            // passed on.
            NativeMethods.ProcessIdToSessionId(processId, out sessionId);
            return sessionId;
        }

        /// <summary>Retrieves window attributes.</summary>
        public int GetWindowLong(IntPtr windowHandle, int index)
        {
            return NativeMethods.GetWindowLong(windowHandle, index);
        }

        /// <summary>Changes an attribute of the specified window.</summary>
        public void SetWindowLong(IntPtr windowHandle, int index, int newValue)
        {
            // The previous attribute value that SetWindowLong returns is not passed on.
            NativeMethods.SetWindowLong(windowHandle, index, newValue);
        }

        /// <summary>Sets the specified window's show state.</summary>
        public bool ShowWindow(IntPtr windowHandle, int flags)
        {
            // The result tells whether the window was visible before the call, not whether the
            // call succeeded.
            return NativeMethods.ShowWindow(windowHandle, flags);
        }

        /// <summary>Retrieves the name of a volume on a computer.</summary>
        public bool GetVolumeNameForVolumeMountPoint(string driveLetter, StringBuilder volumeName)
        {
            if (volumeName == null)
            {
                throw new ArgumentNullException("volumeName");
            }

            // Capacity is passed as the buffer length in characters; the mount point needs a
            // trailing backslash, as in C:\, and the name written has the form \\?\Volume{GUID}\.
            return NativeMethods.GetVolumeNameForVolumeMountPoint(driveLetter, volumeName, (uint)volumeName.Capacity);
        }

        /// <summary>Creates or opens a file or I/O device.</summary>
        public SafeFileHandle CreateFile(string fileName, FileAccess access, FileShare share, FileMode creationDisposition, FileAttributes flagsAndAttributes)
        {
            // FileShare, FileMode and FileAttributes carry the Windows values; FileAccess does not.
            uint desiredAccess = ((access & FileAccess.Read) != 0 ? 0x80000000 : 0) | ((access & FileAccess.Write) != 0 ? 0x40000000u : 0);
            // Example: FileAccess.ReadWrite gives 0x80000000 | 0x40000000 = 0xC0000000, and
            // FileMode.Open passes 3, the Windows open-existing disposition. No security
            // attributes or template file are used; on failure the returned handle reports
            // IsInvalid rather than throwing.
            return NativeMethods.CreateFile(fileName, desiredAccess, (uint)share, IntPtr.Zero, (uint)creationDisposition, (uint)flagsAndAttributes, IntPtr.Zero);
        }

        /// <summary>Sends a control code to a device driver and receives the volume's disk extents.</summary>
        public bool DeviceIoControl(SafeFileHandle deviceHandle, uint controlCode, ref VOLUME_DISK_EXTENTS diskExtents)
        {
            uint bytesReturned;
            // No input buffer is sent; the output size is the struct's marshaled size, so only as
            // many extents as VOLUME_DISK_EXTENTS declares can come back, and bytesReturned is
            // dropped.
            return NativeMethods.DeviceIoControl(deviceHandle, controlCode, IntPtr.Zero, 0, ref diskExtents, (uint)Marshal.SizeOf(typeof(VOLUME_DISK_EXTENTS)), out bytesReturned, IntPtr.Zero);
        }

        /// <summary>Sends a control code to a device driver with a message as its input.</summary>
        public bool DeviceIoControl(SafeFileHandle deviceHandle, uint controlCode, string message)
        {
            // Checked because message.Length sets the input size below.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            uint bytesReturned;
            // The size is in bytes of null-terminated UTF-16, as CharSet.Unicode marshals the
            // string: "ABC" gives (3 + 1) * 2 = 8. There is no output buffer.
            return NativeMethods.DeviceIoControl(deviceHandle, controlCode, message, (uint)((message.Length + 1) * 2), IntPtr.Zero, 0, out bytesReturned, IntPtr.Zero);
        }

        /// <summary>
        /// Platform invoke methods go here.
        /// </summary>
        private class NativeMethods
        {
            /// <summary>
            /// Only static extern members are declared; the private constructor stops instances.
            /// </summary>
            private NativeMethods()
            {
            }

            /// <summary>
            /// CharSet.Unicode makes the marshaler bind the wide-character entry point, as for the
            /// other Unicode declarations below.
            /// </summary>
            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            public static extern uint MsiEnumRelatedProducts(string upgradeCode, uint reserved, uint productIndex, StringBuilder productCode);

            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            public static extern uint MsiConfigureProductEx(string productCode, uint installLevel, uint installState, string commandLine);

            [DllImport("msi.dll", CharSet = CharSet.Unicode)]
            public static extern uint MsiGetProductInfo(string product, string property, StringBuilder valueBuffer, ref uint valueLength);

            /// <summary>
            /// No string argument, so no CharSet is given.
            /// </summary>
            [DllImport("msi.dll")]
            public static extern uint MsiSetInternalUI(uint uiLevel, IntPtr window);

            /// <summary>
            /// SetLastError keeps the Windows error code for Marshal.GetLastWin32Error after a
            /// failed call.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool ProcessIdToSessionId(uint processId, out uint sessionId);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern int GetWindowLong(IntPtr windowHandle, int index);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern int SetWindowLong(IntPtr windowHandle, int index, int newValue);

            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr windowHandle, int flags);

            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool GetVolumeNameForVolumeMountPoint(string volumeMountPoint, StringBuilder volumeName, uint bufferLength);

            /// <summary>
            /// Returning SafeFileHandle ties the native handle to an object that closes it when
            /// disposed or finalized.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

            /// <summary>
            /// Same DeviceIoControl entry point as the overload below, with an output struct
            /// marshaled by ref and no input.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool DeviceIoControl(SafeFileHandle device, uint controlCode, IntPtr inBuffer, uint inBufferSize, ref VOLUME_DISK_EXTENTS outBuffer, uint outBufferSize, out uint bytesReturned, IntPtr overlapped);

            /// <summary>
            /// The input is the string, sent as UTF-16; no output buffer is given.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool DeviceIoControl(SafeFileHandle device, uint controlCode, string inBuffer, uint inBufferSize, IntPtr outBuffer, uint outBufferSize, out uint bytesReturned, IntPtr overlapped);
        }
    }
}
