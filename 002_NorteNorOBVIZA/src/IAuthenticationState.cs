/*
 * Observable holder of the identified user, its user operation and the credential type used;
 * change notifications let bindings refresh.
 */
using System.ComponentModel;
using NorteNor.Interop;

namespace NorteNor.OBVIZA
{
    public interface IAuthenticationState : INotifyPropertyChanged
    {
        string UserName { get; set; }
        IUserOperation UserOperation { get; }
        void SetIdentifiedUser(IUserOperation userOperation, CredentialTypes credentialType);
    }
}
