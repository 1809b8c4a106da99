/*
 * Notification severity; Default is 0, so default(NotificationLevel) is Default.
 */
namespace NorteNor.OBVIZA
{
    public enum NotificationLevel
    {
        Default,
        Warning,
        Critical
    }
}
