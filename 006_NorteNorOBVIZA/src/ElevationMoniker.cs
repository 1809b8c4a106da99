using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace NorteNor.OBVIZA
{
    // 1. Class that implements interface is in-process non-elevated;
    // 2. Implemented class has registered proxy/stub dll that provides IUnknown, IDispatch and IFactory implementations;
    // 3. Client creates object using ElevationMoniker;
    // 4. Object is elevated and runs in surrogate process COMServer.exe;
    // 5. COM wraps proxy for interface using proxy/stub dll;
    // 6. Client is proxy connected to server's stub and able to exchange data.

    public class ElevationMoniker<TInterface, TClass> : IElevationMoniker<TInterface> 
        where TInterface: class 
        where TClass : TInterface
    {
        public IElevated<TInterface> Create()
        {
            try
            {
                var guidAttr = typeof(TClass).GetCustomAttributes(typeof(GuidAttribute), false)
                    .OfType<GuidAttribute>()
                    .FirstOrDefault();
                if (guidAttr == null) throw new ArgumentException("Type must contain GuidAttribute.", nameof(TClass));

                var path = Registry.GetValue($@"HKEY_LOCAL_MACHINE\Software\Classes\CLSID\{new Guid(guidAttr.Value):B}\LocalServer32", string.Empty, null) as string;
                return string.IsNullOrEmpty(path)
                    ? new Elevated<TInterface>(ElevatedMoniker.CreateObject<TInterface, TClass>())
                    : new Elevated<TInterface>(ElevatedMoniker.CreateObjectOutOfProc<TInterface, TClass>(out var waitHandle), waitHandle);
            }
            catch (COMException ex) when (ex.HResult == unchecked((int)0x800704C7)) // ERROR_CANCELLED
            {
                throw new OperationCanceledException(ex.Message, ex);
            }
        }

        private class Elevated<T> : IElevated<T>
        {
            private readonly EventWaitHandle waitHandle;
            private bool isDisposed;
                
            public T Instance { get; }

            public Elevated(T instance)
            {
                Instance = instance;
            }

            public Elevated(T instance, EventWaitHandle waitHandle)
            {
                this.waitHandle = waitHandle;
                Instance = instance;
            }

            public void Dispose()
            {
                if (isDisposed) return;

                // must release object in the same thread where is was created for elevation
                isDisposed = true;
                ElevatedMoniker.ReleaseObject(Instance);

                waitHandle?.Set();
                waitHandle?.Dispose();
            }
        }
    }
}
