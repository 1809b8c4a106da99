/*
 * Creates an IElevated wrapper through Create, which exposes the service as Instance and is
 * disposed when finished.
 */
using System;

namespace NorteNor.OBVIZA
{
    public interface IElevationMoniker<TInterface> where TInterface : class
    {
        IElevated<TInterface> Create();
    }

    public interface IElevated<TInterface> : IDisposable
    {
        TInterface Instance { get; }
    }
}
