using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace DRARORO.DeviceAccessManager
{
    [ExcludeFromCodeCoverage]
    public static class Utilities
    {
        /// <summary>
        /// Sends a diagnostic message to the debug output.
        /// </summary>
        /// <param name="traceMessage">Message formatting string</param>
        /// <param name="traceArgs">Message arguments</param>
        public static void Trace(string traceMessage, params object[] traceArgs)
        {
            // If formatting fails, for example when the arguments do not match the placeholders,
            // the exception text is written instead, so Trace does not throw.
            try
            {
                // The "TALRENEX|" prefix lets debug-output viewers filter these lines.
                NativeMethods.OutputDebugString("TALRENEX|" + String.Format(CultureInfo.CurrentCulture, traceMessage, traceArgs));
            }
            catch (Exception ex)
            {
                NativeMethods.OutputDebugString("TALRENEX|" + ex.ToString());
            }
            return;
        }

        #region Native Methods

        private class NativeMethods
        {
            [ExcludeFromCodeCoverage]
            private NativeMethods()
            {
            }

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            public static extern void OutputDebugString(string lpOutputString);

        }

        #endregion
    }
}
