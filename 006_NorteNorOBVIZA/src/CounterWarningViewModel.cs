/*
 * Keeps Count equal to the number of warning-level notifications held by the notification manager.
 * The constructor subscribes to collection changes when the collection supports them, then
 * computes the count at once.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
	[Extension("FC7F2534-A787-4737-9F97-50B9D22437C6", KnownIds.Console.Information, Order = 1000)]
	public class CounterWarningViewModel : Screen, IExtension
	{
		public CounterWarningViewModel(INotificationManager notificationManager)
		{
			if (notificationManager == null) throw new ArgumentNullException(nameof(notificationManager));
			this.notificationManager = notificationManager;
			SubscribeToNotifications();
		}

		public int Count
		{
			get { return this._count; }
			private set
			{
				if (this._count == value)
				{
					return;
				}
				this._count = value;
				NotifyOfPropertyChange(nameof(Count));
			}
		}

		private void SubscribeToNotifications()
		{
			// If the collection raises no change events, Count is computed only once here and
			// never refreshed.
			var collection = this.notificationManager.Notifications as INotifyCollectionChanged;
			if (collection != null)
				collection.CollectionChanged += OnNotificationsChanged;
			// Initial count; the handler ignores sender and args, so nulls are fine.
			OnNotificationsChanged(null, null);
		}

		private void OnNotificationsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Recounts the whole collection on each change; adding an item of another level leaves
			// Count the same and raises no notification.
			Count = this.notificationManager.Notifications.Count(p => (p.Level == NotificationLevel.Warning));
		}

		private readonly INotificationManager notificationManager;
		private int _count = 0;
	}
}
