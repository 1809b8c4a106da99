/*
 * Remembers the credential and policy last chosen in the authentication prompt, using two integer
 * values under one key in the current user's registry hive. AuthenticationGuard loads them before
 * prompting and saves them after a successful prompt.
 */
using Microsoft.Win32;

namespace NorteNor.OBVIZA
{
    public static class AuthenticationOptionsExtensions
    {
        private const string registryPath = @"Software\NorteNor\Applications\OTAppSettings";
        private const string registrySelectedCredential = @"LastSessionPolicyCredential";
        private const string registrySelectedPolicy = @"LastSessionPolicy";

        public static void LoadSelection(this AuthenticationOptions options)
        {
            try
            {
                using (var storage = Registry.CurrentUser.OpenSubKey(registryPath, false))
                {
                    // A missing key leaves the options untouched; a missing value reads as 0 and
                    // is cast to the enum.
                    if (storage == null) return;
                    
                    options.SelectedCredential = (Interop.CredentialTypes)(int)storage.GetValue(registrySelectedCredential, 0);

                    options.SelectedPolicy = (Interop.CredentialTypes)(int)storage.GetValue(registrySelectedPolicy, 0);
                }
            }
            catch
            {
                options.SelectedCredential = Interop.CredentialTypes.None;
                options.SelectedPolicy = Interop.CredentialTypes.None;
            }
        }

        public static void SaveSelection(this AuthenticationOptions options)
        {
            // CreateSubKey opens or creates the key, so the first save also creates it and later
            // saves overwrite both values.
            using (var storage = Registry.CurrentUser.CreateSubKey(registryPath))
            {
                if (storage == null) return;

                storage.SetValue(registrySelectedCredential, (int)options.SelectedCredential);
                
                storage.SetValue(registrySelectedPolicy, (int)options.SelectedPolicy);
            }
        }
    }
}
