/*
 * Shortcuts for INavigationManager.NavigateToAsync that build NavigationArgs from either a raw
 * extension id or the id on a type's ExtensionAttribute.
 */
using System;
using System.Threading.Tasks;

namespace NorteNor.OBVIZA
{
    public static class NavigationManagerExtensions
    {
        public static Task<bool> NavigateToAsync(this INavigationManager navigationManager, string extensionId)
        {
            if (navigationManager == null)
            {
                throw new ArgumentNullException(nameof(navigationManager));
            }
            // A blank id throws ArgumentException here, before any NavigationArgs is built.
            if (string.IsNullOrWhiteSpace(extensionId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(extensionId));
            }

            return navigationManager.NavigateToAsync(new NavigationArgs(extensionId));
        }


        public static Task<bool> NavigateToAsync<T>(this INavigationManager navigationManager)
        {
            if (navigationManager == null)
            {
                throw new ArgumentNullException(nameof(navigationManager));
            }
            // T's own Id is the target. These methods are not async, so a T without
            // ExtensionAttribute throws InvalidOperationException straight to the caller instead
            // of producing a faulted task.
            var attribute = ExtensionAttribute.GetExtensionAttribute<T>();
            return navigationManager.NavigateToAsync(new NavigationArgs(attribute.Id));
        }
    }
}
