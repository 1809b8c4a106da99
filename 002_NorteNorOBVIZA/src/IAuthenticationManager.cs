/*
 * Asynchronous authentication contract. It either verifies a known user operation against a
 * credential policy, or identifies a user first and then derives that user's authentication policy
 * through the supplied factory.
 */
using System;
using System.Threading.Tasks;
using NorteNor.Interop;

namespace NorteNor.OBVIZA
{
    public interface IAuthenticationManager
    {
        Task<bool> AuthenticateAsync(IUserOperation userOperation, CredentialTypes[] policy,
            AuthenticationOptions options);
        Task<IUserOperation> IdentifyAsync(CredentialTypes[] identificationPolicy,
            Func<IUserOperation, CredentialTypes[]> authenticationPolicyFactory, AuthenticationOptions options);
    }
}
