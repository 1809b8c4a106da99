/*
 * Adds an assembly to a Caliburn.Micro observable assembly collection at most once and returns the
 * same collection, so registrations can be chained.
 */
using System;
using System.Reflection;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
    public static class AssemblySourceExtensions
    {
        public static IObservableCollection<Assembly> RegisterAssembly(this IObservableCollection<Assembly> assemblyCollection, Assembly assembly)
        {
            if (assemblyCollection == null)
            {
                throw new ArgumentNullException(nameof(assemblyCollection));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            // Registering the same assembly twice leaves one entry, and the second call raises no
            // further change notification.
            if (!assemblyCollection.Contains(assembly))
            {
                assemblyCollection.Add(assembly);
            }
            return assemblyCollection;
        }
    }
}
