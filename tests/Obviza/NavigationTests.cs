/*
 * Records the ids a NavigationManager receives as a counter and a tab screen navigate. The test
 * covers navigation by explicit id, by extension type, to a counter's configured target and on tab
 * deactivation.
 */
using System.Threading.Tasks;
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    public class NavigationTests
    {
        [Fact]
        public async Task NavigationGoesToTheNamedExtension()
        {
            var navigation = new NavigationManager();
            var counter = new CounterCriticalViewModel(new NotificationManager(), navigation);
            var tabs = new TabScreenViewModel(navigation);
            // A counter cannot navigate until Configure gives it a target.
            Assert.False(counter.CanNavigate());
            counter.Configure(KnownIds.Management.MyPolicies);

            await navigation.NavigateToAsync(KnownIds.Settings.Menu);
            // Navigating by type goes to that type's extension id, the first raw id in the
            // expected list.
            await navigation.NavigateToAsync<CounterWarningViewModel>();
            await counter.Navigate();
            tabs.Navigate(counter);
            // Closing the counter's tab navigates to Console Home.
            tabs.DeactivateItem(counter, true);

            Assert.Equal(new[]
            {
                KnownIds.Settings.Menu,
                "FC7F2534-A787-4737-9F97-50B9D22437C6",
                KnownIds.Management.MyPolicies,
                "256C0D53-115D-43C7-A7A1-BD218FF2BDD0",
                KnownIds.Console.Home
            }, navigation.Visited);
        }
    }
}
