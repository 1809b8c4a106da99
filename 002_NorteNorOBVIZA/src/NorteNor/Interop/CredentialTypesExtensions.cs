using System;
using System.Linq;

namespace NorteNor.Interop
{
    public static class CredentialTypesExtensions
    {
        public static CredentialTypes[] ToArray(this CredentialTypes credentialTypes)
        {
            return Enum.GetValues(typeof(CredentialTypes)).Cast<CredentialTypes>()
                .Where(p => p != CredentialTypes.None && credentialTypes.HasFlag(p))
                .ToArray();
        }

        // Recovery questions only restore access: they have no authentication page of their own (KnownIds).
        public static bool IsPrimary(this CredentialTypes credentialTypes)
        {
            return credentialTypes != CredentialTypes.None && !credentialTypes.HasFlag(CredentialTypes.RecoveryQuestions);
        }
    }
}
