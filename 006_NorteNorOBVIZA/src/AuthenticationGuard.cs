/*
 * Checks whether the user already holds an acceptable credential and, if not, prompts through the
 * authentication manager. Configure stores the required credential types. NavigateToAsync checks
 * them against the application's current user operation. The one-argument Authenticate instead
 * works on a new operation derived from it. Both paths end in the two-argument Authenticate, which
 * also picks the preselected credential and remembers the user's choice via
 * AuthenticationOptionsExtensions.
 */
using System.Linq;
using System.Threading.Tasks;
using NorteNor.OBVIZA.Framework.Properties;
using NorteNor.Interop;
using CredentialTypesExtensions=NorteNor.Interop.CredentialTypesExtensions;

namespace NorteNor.OBVIZA
{
    public class AuthenticationGuard : INavigationExtension
    {
        private readonly IUserOperationFactory userOperationFactory;
        private readonly IApplicationContext applicationContext;
        private readonly IAuthenticationManager authenticationManager;

        /// <summary>
        /// Set only by Configure; until then it holds the enum's default value, which
        /// NavigateToAsync passes on unchanged.
        /// </summary>
        private CredentialTypes credentialTypes;

        public AuthenticationGuard(IUserOperationFactory userOperationFactory, IApplicationContext applicationContext,
            IAuthenticationManager authenticationManager)
        {
            this.userOperationFactory = userOperationFactory;
            this.applicationContext = applicationContext;
            this.authenticationManager = authenticationManager;
        }

        public void Configure(CredentialTypes credentialTypes)
        {
            this.credentialTypes = credentialTypes;
        }

        public async Task<bool> NavigateToAsync(NavigationArgs navigationArgs)
        {
            return await Authenticate(applicationContext.UserOperation, credentialTypes);
        }

        public async Task<IUserOperation> Authenticate(CredentialTypes credentialTypes)
        {
            var userOperation = userOperationFactory.Create(applicationContext.UserOperation);

            // On failure the new operation is disposed and null is returned; on success the caller
            // owns it and must dispose it.
            if (!await Authenticate(userOperation, credentialTypes))
            {
                userOperation.Dispose();
                return null;
            }
            
            return userOperation;
        }

        public async Task<bool> Authenticate(IUserOperation userOperation, CredentialTypes credentialTypes)
        {
            // The acceptable set is the enrolled primary credentials plus the requested types:
            // with primary A enrolled and B, C requested it is {A, B, C}, so a user already
            // verified with A passes the next check without a prompt.
            var allCredentialsTypes = userOperation.EnrolledCredentials.ToArray()
                .Where(p => p.IsPrimary())
                .Union(credentialTypes.ToArray())
                .Distinct()
                .ToArray();

            if (userOperation.VerifiedCredentials != CredentialTypes.None && allCredentialsTypes.Any(p => userOperation.VerifiedCredentials.HasFlag(p)))
                return true;

            var options = new AuthenticationOptions
            {
                Title = Resources.AuthenticationGuard_Text_Title,
                Description = Resources.AuthenticationGuard_Text_Description,
                EnrollingCredentialsTypes = credentialTypes,
            };

            var isSelectionPredefined = false;
            // The first requested type, in ToArray order, that the user has enrolled becomes a
            // forced selection; if none is enrolled, the last saved selection is loaded instead.
            foreach (var item in credentialTypes.ToArray())
            {
                if (!userOperation.EnrolledCredentials.HasFlag(item)) continue;
                options.SelectedCredential = item;
                isSelectionPredefined = true;
                break;
            }

            if (!isSelectionPredefined) options.LoadSelection();

            var result = await authenticationManager.AuthenticateAsync(userOperation, allCredentialsTypes, options);

            // Only a successful, user-chosen selection is saved, so a forced selection never
            // overwrites the remembered choice.
            if (result && !isSelectionPredefined) options.SaveSelection();
            return result;
        }
    }
}
