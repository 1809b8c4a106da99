/*
 * Checks that the warning counter and the critical counter's display name follow a shared
 * NotificationManager as notifications with tags are added and then removed by tag. Both view
 * models are built over the same manager, so the test only changes the manager and reads the
 * counters back.
 */
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    public class NotificationTests
    {
        [Fact]
        public void AddingAndRemovingTaggedNotificationsChangesTheCounters()
        {
            var notifications = new NotificationManager();
            // Added before either counter exists, so the counters must also count notifications
            // already present when they are built.
            notifications.Add(NotificationLevel.Warning, "disk");
            var critical = new CounterCriticalViewModel(notifications, new NavigationManager());
            var warning = new CounterWarningViewModel(notifications);
            Assert.Equal(1, warning.Count);
            Assert.EndsWith(" 0", critical.DisplayName);

            notifications.Add(NotificationLevel.Critical, "disk");
            notifications.Add(NotificationLevel.Critical, "network");
            notifications.Add(NotificationLevel.Warning, "network");
            // The Default notification is counted by neither counter: warnings go from 1 to 2 and
            // criticals from 0 to 2.
            notifications.Add(NotificationLevel.Default, "network");
            Assert.Equal(2, warning.Count);
            Assert.EndsWith(" 2", critical.DisplayName);

            // Removes both "disk" notifications, a Warning and a Critical, so 3 of the 5 remain
            // and each counter drops by one.
            notifications.RemoveAll("disk");
            Assert.Equal(1, warning.Count);
            Assert.EndsWith(" 1", critical.DisplayName);
            Assert.Equal(3, notifications.Notifications.Count);
        }
    }
}
