/*
 * Turns IBusyManager's Block/Unblock pair into a disposable scope. A using block then keeps the
 * manager busy for exactly its own duration, including when an exception leaves the block.
 */
using System;

namespace NorteNor.OBVIZA
{
    public static class BusyManagerExtension
    {
        public static IDisposable GetBusyScope(this IBusyManager busyManager)
        {
            if (busyManager == null)
            {
                throw new ArgumentNullException(nameof(busyManager));
            }
            // Block runs before the scope object exists, so the caller is already blocked when it
            // receives the scope. Each Dispose call issues one Unblock.
            busyManager.Block();
            return new BusyScope(busyManager);
        }

        private class BusyScope : IDisposable
        {
            private readonly IBusyManager busyManager;

            public BusyScope(IBusyManager busyManager)
            {
                this.busyManager = busyManager;
            }

            public void Dispose()
            {
                busyManager.Unblock();
            }
        }
    }
}
