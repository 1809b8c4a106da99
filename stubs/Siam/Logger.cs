/*
 * Stand-in for the SIAM provider framework's logger, which cannot be had here. It writes each
 * message, formatted with its arguments, to standard error with its level.
 */
using System;
using System.Globalization;

namespace com.hp.siam
{
    /// <summary>Writes provider messages to standard error.</summary>
    public class Logger
    {
        public void verbose(string message, params object[] args)
        {
            this.Write("verbose", message, args);
        }

        public void information(string message, params object[] args)
        {
            this.Write("information", message, args);
        }

        public void warning(string message, params object[] args)
        {
            this.Write("warning", message, args);
        }

        public void error(string message, params object[] args)
        {
            this.Write("error", message, args);
        }

        private void Write(string level, string message, object[] args)
        {
            string text = args == null || args.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, args);
            Console.Error.WriteLine("[{0}] {1}", level, text);
        }
    }
}
