/*
 * Creates COM objects that run with administrator rights, in one of two ways. CreateObject asks
 * COM for an elevated instance through the elevation moniker, owned by the application's main
 * window. CreateObjectOutOfProc launches an elevated server process and waits for it to signal a
 * named event. It then activates the class by CLSID. ReleaseObject ends either kind of object's
 * life.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
    public static class ElevatedMoniker
    {
        #region P/Invoke

        /// <summary>
        /// PreserveSig is false, so a failing HRESULT surfaces as an exception instead of a return
        /// code.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = false)]
        [return: MarshalAs(UnmanagedType.Interface)]
        internal static extern object CoGetObject(
            string pszName,
            [In] ref BIND_OPTS3 pBindOptions,
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid);

        #endregion

        #region Implementation

        public static TInterface CreateObject<TInterface, TClass>() where TClass : TInterface
        {
            // The interface's GuidAttribute supplies the IID and the class's GuidAttribute the
            // CLSID; either missing throws before any COM call.
            var iidAttr = typeof(TInterface).GetCustomAttributes(typeof(GuidAttribute), false)
                .OfType<GuidAttribute>()
                .FirstOrDefault();
            if (iidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(TInterface));

            var clsidAttr = typeof(TClass).GetCustomAttributes(typeof(GuidAttribute), false)
                .OfType<GuidAttribute>()
                .FirstOrDefault();
            if (clsidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(TClass));

            var clsid = new Guid(clsidAttr.Value);
            var iid = new Guid(iidAttr.Value);

            var windowHandle = IntPtr.Zero;
            // The main window's handle is read on the UI thread and stored in the bind options as
            // the owner window for the elevation prompt.
            Execute.OnUIThread(() => windowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle);

            var bindOpts = new BIND_OPTS3
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(BIND_OPTS3)),
                hwnd = windowHandle,
                dwClassContext = 0x4 // CLSCTX_LOCAL_SERVER
            };
            // The class id is formatted with braces ("B" format), which the moniker string expects
            // after "new:".
            return (TInterface)CoGetObject("Elevation:Administrator!new:" + clsid.ToString("B"), ref bindOpts, iid);
        }

        public static TInterface CreateObjectOutOfProc<TInterface, TClass>(out EventWaitHandle waitHandle)
        {
            var clsType = typeof(TClass);
            var clsidAttr = clsType.GetCustomAttribute<GuidAttribute>();
            if (clsidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(TClass));
            var clsid = new Guid(clsidAttr.Value);

            // The event is named by the class's assembly-qualified name, the same name passed to
            // the server process, so the server can open it and signal readiness; auto-reset
            // clears it after one waiter wakes.
            waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, typeof(TClass).AssemblyQualifiedName);

            var startInfo = new ProcessStartInfo
            {
                FileName = ElevationMonikerRegistration.OutOfProcPath,
                Arguments = $"-mode:OutOfProc \"{clsType.AssemblyQualifiedName}\"",
                Verb = "runas",
            };
            var process = new Process { StartInfo = startInfo, EnableRaisingEvents = true };
            process.Start();

            // A 60-second timeout with an exited process maps a nonzero exit code to an HRESULT
            // exception and a zero exit to a generic failure; a still-running process is killed.
            if (!waitHandle.WaitOne(TimeSpan.FromSeconds(60)))
            {
                if (process.HasExited && process.ExitCode != 0) throw Marshal.GetExceptionForHR(process.ExitCode);
                if (process.HasExited) throw new InvalidOperationException("Cannot run COM server.");
                process.Kill();
                throw new InvalidOperationException("COM server doesn't respond.");
            }

            // Only after the signal is the class activated by CLSID, which reaches the already
            // running elevated server.
            return (TInterface)Activator.CreateInstance(Type.GetTypeFromCLSID(clsid));
        }

        public static void ReleaseObject(object obj)
        {
            // 1. Dispose if possible
            if (obj is IDisposable disposable) disposable.Dispose();
            // 2. Calling Marshal.ReleaseComObject() makes CLR to dispose found IUnknown interfaces
            // even if actual elevated object is oop and IUnknown interface is absent. 
            if (obj.GetType().IsCOMObject) Marshal.ReleaseComObject(obj);
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct BIND_OPTS3
        {
            /// <summary>
            /// Must be set to the struct's own size so COM can tell which bind-options layout it
            /// was given.
            /// </summary>
            internal uint cbStruct;
            internal uint grfFlags;
            internal uint grfMode;
            internal uint dwTickCountDeadline;
            internal uint dwTrackFlags;
            internal uint dwClassContext;
            internal uint locale;
            private object pServerInfo;
            /// <summary>
            /// Owner window for any elevation prompt; the fields before it must stay in this order
            /// to match the native layout.
            /// </summary>
            internal IntPtr hwnd;
        }

        #endregion
    }
}
