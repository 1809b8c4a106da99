/*
 * Immutable notification holding a level and a required non-null tag.
 * NotificationManagerExtensions.RemoveAll uses the tag to find related notifications and remove
 * them.
 */
using System;

namespace NorteNor.OBVIZA
{
    public class NotificationData
    {
        public NotificationLevel Level { get; private set; }


        public object Tag { get; private set; }


        public NotificationData(NotificationLevel level, object tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException(nameof(tag));
            }
            Level = level;
            Tag = tag;
        }
    }
}
