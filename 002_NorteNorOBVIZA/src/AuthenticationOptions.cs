/*
 * Options passed to IAuthenticationManager calls: display text, a prefilled user name and
 * credential type selections. Nothing is validated, so any property may be null or default.
 */
using NorteNor.Interop;

namespace NorteNor.OBVIZA
{
    public class AuthenticationOptions
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DefaultUserName { get; set; }
        public CredentialTypes SelectedCredential { get; set; }
        public CredentialTypes SelectedPolicy { get; set; }
        public CredentialTypes EnrollingCredentialsTypes { get; set; }
    }
}
