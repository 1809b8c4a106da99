/*
 * Exposes three localized strings from a resource set embedded in this assembly, each read on
 * every access through one shared ResourceManager.
 */
using System.Resources;

namespace NorteNor.OBVIZA.Framework.Properties
{
    // Strongly-typed access to Resources.resx, in place of the missing generated Designer class.
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("NorteNor.OBVIZA.Framework.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Each property passes its own name as the key, so renaming a property without its
        /// resource entry makes the lookup find nothing and return null.
        /// </summary>
        internal static string AuthenticationGuard_Text_Title => resourceManager.GetString(nameof(AuthenticationGuard_Text_Title));
        internal static string AuthenticationGuard_Text_Description => resourceManager.GetString(nameof(AuthenticationGuard_Text_Description));
        internal static string Notification_CriticalAlerts => resourceManager.GetString(nameof(Notification_CriticalAlerts));
    }
}
