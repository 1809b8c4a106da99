/*
 * Hosts a set of extensions as tabs with one active at a time. Tab actions become navigation
 * requests through INavigationManager instead of changing the active item directly.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
    public class TabScreenViewModel : Conductor<object>.Collection.OneActive,
    IExtension
    {
        [NotNull] private readonly INavigationManager navigationManager;

        public TabScreenViewModel([NotNull] INavigationManager navigationManager)
        {
            if (navigationManager == null)
                throw new ArgumentNullException(nameof(navigationManager));

            this.navigationManager = navigationManager;
            ClearDisplayName();
        }

        /// <summary>
        /// Leaves the tab without a title until Configure supplies one.
        /// </summary>
        private void ClearDisplayName()
        {
            DisplayName = null;
        }

        /// <summary>
        /// Does not call the base implementation. Deactivating or closing a tab only navigates to
        /// the console home, and the item stays in Items.
        /// </summary>
        public override void DeactivateItem(object item, bool close)
        {
            navigationManager.NavigateToAsync(KnownIds.Console.Home);
        }

        public void Configure([CanBeNull] string displayName, [NotNull, ItemNotNull] IEnumerable<IExtension> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            DisplayName = displayName;
            // Appends, so a second call adds the new items after the existing ones.
            Items.AddRange(items);
        }

        public void Navigate([NotNull] object item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            // The target id comes from the ExtensionAttribute on the item's runtime type, and the
            // navigation task is not awaited.
            var extension = ExtensionAttribute.GetExtensionAttribute(item.GetType());
            navigationManager.NavigateToAsync(extension.Id);
        }
    }
}
