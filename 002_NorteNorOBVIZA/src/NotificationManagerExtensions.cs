/*
 * Adds entries to an INotificationManager's list and removes them, using each entry's tag as the
 * key for bulk removal.
 */
using System;
using System.Linq;

namespace NorteNor.OBVIZA
{
    public static class NotificationManagerExtensions
    {
        public static NotificationData Add(this INotificationManager notificationManager, NotificationLevel level,
            object tag)
        {
            if (notificationManager == null)
            {
                throw new ArgumentNullException(nameof(notificationManager));
            }

            if (tag == null)
            {
                throw new ArgumentNullException(nameof(tag));
            }

            var notification = new NotificationData(level, tag);
            notificationManager.Notifications.Add(notification);

            // Returning the instance lets the caller later remove exactly this entry.
            return notification;
        }


        public static void RemoveAll(this INotificationManager notificationManager, object tag)
        {
            // ToArray takes a snapshot of the matches first, because removing from a list while
            // enumerating it invalidates the enumerator. Equals accepts a null tag, but
            // NotificationData rejects null tags, so RemoveAll(null) removes nothing.
            foreach (var notification in notificationManager.Notifications.Where(p => Equals(p.Tag, tag)).ToArray())
            {
                notificationManager.Notifications.Remove(notification);
            }
        }
    }
}
