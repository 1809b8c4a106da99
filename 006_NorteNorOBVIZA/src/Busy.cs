/*
 * Turns a busy flag into a disposable scope: the flag is set when the scope is created and cleared
 * when it is disposed, for use with a using block.
 */
using System;

namespace NorteNor.OBVIZA
{
    public static class Busy
    {
        private class Indicator : IDisposable
        {
            private readonly Action<bool> action;

            public Indicator(Action<bool> action)
            {
                this.action = action;
                // The flag is raised right away, so the work inside the using block is already
                // covered.
                action(true);
            }

            /// <summary>
            /// Each call reports false again; nothing guards against a second Dispose.
            /// </summary>
            public void Dispose()
            {
                action.Invoke(false);
            }
        }

        public static IDisposable Direct(Action<bool> busyAction)
        {
            return busyAction!=null
                ? new Indicator(busyAction)
                : throw new ArgumentNullException(nameof(busyAction));
        }

        public static IDisposable Direct(IHaveBusy haveBusy)
        {
            return haveBusy!=null
                ? new Indicator(p => haveBusy.IsBusy = p)
                : throw new ArgumentNullException(nameof(haveBusy));
        }

        /// <summary>
        /// Returns the manager's own scope instead of an Indicator, so what the scope does is left
        /// to that manager.
        /// </summary>
        public static IDisposable Direct(IBusyManager busyManager)
        {
            return busyManager != null
                ? busyManager.GetBusyScope()
                : throw new ArgumentNullException(nameof(busyManager));
        }
    }
}
