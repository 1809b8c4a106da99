/*
 * Exposes the mutable notification list that NotificationManagerExtensions adds to and removes
 * from.
 */
using System.Collections.Generic;

namespace NorteNor.OBVIZA
{
    public interface INotificationManager
    {
        IList<NotificationData> Notifications { get; }
    }
}
