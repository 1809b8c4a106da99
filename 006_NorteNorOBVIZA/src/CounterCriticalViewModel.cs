/*
 * Shows how many critical notifications exist and navigates to a configured target when activated.
 * The constructor subscribes to changes in the notification list and also computes the first count
 * at once. Every change recounts the critical entries and rebuilds the display name. Configure
 * must supply a target id before Navigate can go anywhere.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Caliburn.Micro;
using NorteNor.OBVIZA.Framework.Properties;

namespace NorteNor.OBVIZA
{
    /// <summary>
    /// Registered as an extension of the console information area with ordering value 500.
    /// </summary>
    [Extension("256C0D53-115D-43C7-A7A1-BD218FF2BDD0", KnownIds.Console.Information, Order = 500)]
    public class CounterCriticalViewModel : Screen, IExtension
    {
        int _count;
        string navigateToId;

        public CounterCriticalViewModel(INotificationManager notificationManager, INavigationManager navigationManager)
        {
            if (notificationManager == null) throw new ArgumentNullException(nameof(notificationManager));
            if (navigationManager == null) throw new ArgumentNullException(nameof(navigationManager));
            this.notificationManager = notificationManager;
            this.navigationManager = navigationManager;

            SubscribeToNotifications();
        }

        private readonly INotificationManager notificationManager;
        private readonly INavigationManager navigationManager;

        public int Count
        {
            // The getter is private, so the count is exposed to bindings only through change
            // notification and DisplayName.
            private get => _count;
            set
            {
                if (_count == value) return;
                _count = value;
                NotifyOfPropertyChange(nameof(Count));
            }
        }

        private void SubscribeToNotifications()
        {
            // A notification list that cannot raise change events gets only the single initial
            // count below.
            if (notificationManager.Notifications is INotifyCollectionChanged p)
            {
                p.CollectionChanged += OnNotificationsChanged;
            }
            // Called with nulls because the handler ignores its arguments and always recounts the
            // whole list.
            OnNotificationsChanged(null, null);
        }

        private void OnNotificationsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Count = notificationManager.Notifications.Count(p => p.Level == NotificationLevel.Critical);
            // For example, three critical notifications give the resource text followed by " 3".
            DisplayName = $"{Resources.Notification_CriticalAlerts} {Count}";
        }

        public void Configure(string navigateToId)
        {
            // Empty or null ids are rejected, so once configured navigateToId is always a usable
            // value.
            if (string.IsNullOrEmpty(navigateToId)) throw new ArgumentException("Value cannot be null or empty.",nameof(navigateToId));
            this.navigateToId = navigateToId;
        }

        public async Task Navigate()
        {
            await navigationManager.NavigateToAsync(navigateToId);
        }

        /// <summary>
        /// False until Configure has stored an id, so Navigate is not offered without a target.
        /// </summary>
        public bool CanNavigate()
        {
            return navigateToId != null;
        }
    }
}
