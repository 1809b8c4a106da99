/*
 * A disposable operation exposing the credential kinds enrolled and verified, each as a
 * CredentialTypes flag set.
 */
using System;

namespace NorteNor.Interop
{
    public interface IUserOperation : IDisposable
    {
        CredentialTypes EnrolledCredentials { get; }
        CredentialTypes VerifiedCredentials { get; }
    }
}
