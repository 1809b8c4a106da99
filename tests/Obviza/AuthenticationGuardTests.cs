/*
 * Drives AuthenticationGuard against in-memory doubles. The tests check when it calls the
 * authentication manager, which credential policy and options it passes, and what it does with the
 * child operation the factory creates. The selection key is deleted before and after every test,
 * so a choice made in one test does not reach another. A choice the user makes is stored and
 * preselected on the next call, while a configured credential that is already enrolled is
 * preselected without being stored. A failed attempt returns null and disposes the child; a
 * successful one returns it undisposed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Win32;
using NorteNor.Interop;
using NorteNor.OBVIZA;
using Xunit;

namespace Security.Tests.Obviza
{
    // AuthenticationOptionsExtensions keeps the last selection here, in the current user's registry.
    public class AuthenticationGuardTests : IDisposable
    {
        private const string SelectionKey = @"Software\NorteNor\Applications\OTAppSettings";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets fresh doubles and a guard
        /// wired to them.
        /// </summary>
        private readonly ApplicationContext context = new ApplicationContext();
        private readonly UserOperationFactory factory = new UserOperationFactory();
        private readonly AuthenticationManager manager = new AuthenticationManager();
        private readonly AuthenticationGuard guard;

        public AuthenticationGuardTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SelectionKey, false);
            guard = new AuthenticationGuard(factory, context, manager);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SelectionKey, false);
        }

        [Fact]
        public async Task AVerifiedPrimaryCredentialPassesWithoutAsking()
        {
            // Fingerprint is both enrolled and verified on the current operation, so navigating to
            // Home succeeds and the configured Pin is never requested.
            context.UserOperation = new UserOperation
            {
                EnrolledCredentials = CredentialTypes.Password | CredentialTypes.Fingerprint,
                VerifiedCredentials = CredentialTypes.Fingerprint
            };
            guard.Configure(CredentialTypes.Pin);

            Assert.True(await guard.NavigateToAsync(new NavigationArgs(KnownIds.Console.Home)));
            // Zero calls means the guard decided without showing the authentication dialog.
            Assert.Equal(0, manager.Calls);
        }

        [Fact]
        public async Task AsksForEnrolledPrimaryAndConfiguredCredentialsAndRemembersTheChoice()
        {
            var userOperation = new UserOperation
            {
                EnrolledCredentials = CredentialTypes.Password | CredentialTypes.RecoveryQuestions,
                VerifiedCredentials = CredentialTypes.RecoveryQuestions
            };
            // The double writes this choice into the options passed to it.
            manager.UserChoice = CredentialTypes.Fingerprint;

            Assert.True(await guard.Authenticate(userOperation, CredentialTypes.Fingerprint | CredentialTypes.Pin));

            // The enrolled Password comes first, then the configured Pin and Fingerprint.
            // RecoveryQuestions is not offered, although it is enrolled and verified.
            Assert.Equal(new[] { CredentialTypes.Password, CredentialTypes.Pin, CredentialTypes.Fingerprint }, manager.Policy);
            // The configured types are passed as the ones that may be enrolled.
            Assert.Equal(CredentialTypes.Fingerprint | CredentialTypes.Pin, manager.Options.EnrollingCredentialsTypes);
            Assert.False(string.IsNullOrEmpty(manager.Options.Title));
            Assert.False(string.IsNullOrEmpty(manager.Options.Description));
            // Nothing is preselected on the first call because nothing is stored yet.
            Assert.Equal(CredentialTypes.None, manager.SelectedOnCall);

            // The next time, the remembered choice is preselected.
            manager.UserChoice = CredentialTypes.None;
            // The double changes nothing this time, so a Fingerprint in SelectedPolicy afterwards
            // must come from the stored choice.
            await guard.Authenticate(userOperation, CredentialTypes.Fingerprint | CredentialTypes.Pin);
            Assert.Equal(CredentialTypes.Fingerprint, manager.SelectedOnCall);
            Assert.Equal(CredentialTypes.Fingerprint, manager.Options.SelectedPolicy);
        }

        [Fact]
        public async Task AnEnrolledConfiguredCredentialIsPreselectedAndNotRemembered()
        {
            // Pin is both enrolled and among the configured types, so the guard preselects it.
            var userOperation = new UserOperation { EnrolledCredentials = CredentialTypes.Password | CredentialTypes.Pin };
            manager.UserChoice = CredentialTypes.Password;

            Assert.True(await guard.Authenticate(userOperation, CredentialTypes.Fingerprint | CredentialTypes.Pin));

            Assert.Equal(CredentialTypes.Pin, manager.SelectedOnCall);
            // The user's Password choice is not written, so the selection key stays absent.
            Assert.Null(Registry.CurrentUser.OpenSubKey(SelectionKey));
        }

        [Fact]
        public async Task AFailedAuthenticationDisposesTheChildOperationAndReturnsNull()
        {
            manager.Result = false;
            manager.UserChoice = CredentialTypes.Pin;

            // This overload takes its operation from the context and returns null when the manager
            // reports failure.
            Assert.Null(await guard.Authenticate(CredentialTypes.Pin));

            // The factory was given the context's operation as parent, and the manager
            // authenticated the child the factory returned.
            Assert.Same(context.UserOperation, factory.Parent);
            Assert.Same(factory.Child, manager.Operation);
            Assert.True(factory.Child.IsDisposed);
            // A failed attempt stores nothing, even with a Pin choice.
            Assert.Null(Registry.CurrentUser.OpenSubKey(SelectionKey));
        }

        [Fact]
        public async Task ASucceededAuthenticationReturnsTheChildOperation()
        {
            // On success the caller gets the factory's child, still undisposed.
            Assert.Same(factory.Child, await guard.Authenticate(CredentialTypes.Pin));
            Assert.False(factory.Child.IsDisposed);
        }

        [Fact]
        public void AnUnreadableStoredSelectionLoadsAsNone()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(SelectionKey))
            {
                // A value that does not parse as a number does not throw. Both selections fall
                // back to None, overwriting the earlier Pin.
                key.SetValue("LastSessionPolicyCredential", "not a number");
            }
            var options = new AuthenticationOptions { SelectedCredential = CredentialTypes.Pin, SelectedPolicy = CredentialTypes.Pin };

            options.LoadSelection();

            Assert.Equal(CredentialTypes.None, options.SelectedCredential);
            Assert.Equal(CredentialTypes.None, options.SelectedPolicy);
        }
    }
}
