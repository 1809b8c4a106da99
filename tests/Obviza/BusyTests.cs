/*
 * Checks that busy scopes from GetBusyScope and Busy.Direct block when created and unblock when
 * disposed, both on a counting manager and on a page that only exposes IsBusy.
 */
using System.Collections.Generic;
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    public class BusyTests
    {
        /// <summary>
        /// Records every IsBusy assignment so the test can see how often and in what order the flag
        /// was set; the getter reports the last value written.
        /// </summary>
        private class Page : IHaveBusy
        {
            public List<bool> Changes { get; } = new List<bool>();
            public bool IsBusy { get => Changes.Count > 0 && Changes[Changes.Count - 1]; set => Changes.Add(value); }
        }

        [Fact]
        public void BusyScopesBlockAndUnblock()
        {
            var busyManager = new BusyManager();
            var page = new Page();

            using (busyManager.GetBusyScope())
            using (Busy.Direct(busyManager))
            using (Busy.Direct(page))
            {
                // The count is two: one block from GetBusyScope and one from Busy.Direct on the
                // same manager.
                Assert.Equal(2, busyManager.Blocks);
                Assert.True(page.IsBusy);
            }

            Assert.False(busyManager.IsBusy);
            // The page was set busy once and cleared once, with no other writes.
            Assert.Equal(new[] { true, false }, page.Changes);
        }
    }
}
