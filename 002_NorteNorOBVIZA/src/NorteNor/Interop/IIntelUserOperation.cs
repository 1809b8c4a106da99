/*
 * User operation that can also start and cancel authentication for a window handle and context
 * bytes, report verified credentials and record enrollment state. Being IDisposable, its owner
 * disposes it when done.
 */
using System;

namespace NorteNor.Interop
{
    public interface IIntelUserOperation : IUserOperation, IDisposable
    {
        bool StartAuthentication(IntPtr windowHandle, byte[] contextData);
        void CancelAuthentication();
        void RaiseVerifiedCredentialsChanged(CredentialTypes credentialType);
        void SetCredentialEnrollmentState(CredentialTypes credential, bool isEnrolled);
    }
}
