/*
 * Keeps in memory what the library passes to host services, so tests can assert on calls
 * afterwards. The factory returns one child instance every time, which lets tests compare it by
 * reference with what the authentication service received. The authentication service captures the
 * preselection before writing its configured choice.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using NorteNor.Interop;
using NorteNor.OBVIZA;

namespace Security.Tests.Obviza
{
    // Stand-ins for the shell services a host hands to the library.
    internal class NotificationManager : INotificationManager
    {
        /// <summary>
        /// An ObservableCollection, so anything watching the list is told when notifications are
        /// added.
        /// </summary>
        public IList<NotificationData> Notifications { get; } = new ObservableCollection<NotificationData>();
    }

    internal class NavigationManager : INavigationManager
    {
        /// <summary>
        /// Ids in the order they were visited; every navigation reports success.
        /// </summary>
        public List<string> Visited { get; } = new List<string>();

        public Task<bool> NavigateToAsync(NavigationArgs navigationArgs)
        {
            Visited.Add(navigationArgs.ExtensionId);
            return Task.FromResult(true);
        }
    }

    internal class BusyManager : IBusyManager
    {
        /// <summary>
        /// The empty accessors drop subscribers, so IsBusy changes are never announced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
        /// <summary>
        /// Block and Unblock only move this counter, and IsBusy is true while it is above zero.
        /// </summary>
        public int Blocks { get; private set; }
        public bool IsBusy => Blocks > 0;
        public void Block() => Blocks++;
        public void Unblock() => Blocks--;
    }

    internal class UserOperation : IUserOperation
    {
        public CredentialTypes EnrolledCredentials { get; set; }
        public CredentialTypes VerifiedCredentials { get; set; }
        /// <summary>
        /// Set by Dispose, so tests can tell whether the guard released an operation.
        /// </summary>
        public bool IsDisposed { get; private set; }
        public void Dispose() => IsDisposed = true;
    }

    internal class UserOperationFactory : IUserOperationFactory
    {
        /// <summary>
        /// The same Child instance is returned for every Create call, and Parent keeps the last
        /// parent passed in.
        /// </summary>
        public UserOperation Child { get; } = new UserOperation();
        public IUserOperation Parent { get; private set; }

        public IUserOperation Create(IUserOperation parent)
        {
            Parent = parent;
            return Child;
        }
    }

    internal class ApplicationContext : IApplicationContext
    {
        /// <summary>
        /// Starts as an operation whose credential properties are left at their default.
        /// </summary>
        public IUserOperation UserOperation { get; set; } = new UserOperation();
        public void RebootRequired() { }
    }

    // Answers with Result; like the real dialog, the user's choice lands in the options.
    internal class AuthenticationManager : IAuthenticationManager
    {
        public bool Result { get; set; } = true;
        public CredentialTypes UserChoice { get; set; }
        public IUserOperation Operation { get; private set; }
        public CredentialTypes[] Policy { get; private set; }
        public AuthenticationOptions Options { get; private set; }
        public CredentialTypes SelectedOnCall { get; private set; }
        public int Calls { get; private set; }

        /// <summary>
        /// Captures its arguments for later asserts. SelectedOnCall is read before the choice is
        /// applied, so it shows what the caller preselected.
        /// </summary>
        public Task<bool> AuthenticateAsync(IUserOperation userOperation, CredentialTypes[] policy, AuthenticationOptions options)
        {
            Calls++;
            Operation = userOperation;
            Policy = policy;
            Options = options;
            SelectedOnCall = options.SelectedCredential;
            // When UserChoice is None, the options are left as the caller set them.
            if (UserChoice != CredentialTypes.None)
            {
                options.SelectedCredential = UserChoice;
                options.SelectedPolicy = UserChoice;
            }
            return Task.FromResult(Result);
        }

        public Task<IUserOperation> IdentifyAsync(CredentialTypes[] identificationPolicy,
            System.Func<IUserOperation, CredentialTypes[]> authenticationPolicyFactory, AuthenticationOptions options)
        {
            // Identification is not supported here, so any path that reaches it throws.
            throw new System.NotSupportedException();
        }
    }
}
