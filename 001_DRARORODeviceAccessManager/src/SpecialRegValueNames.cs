/*
 * Names of Cache-key values that the registry adapter treats specially. The two GUID values plus
 * Enabled and Version are skipped when loading and kept when saving. Three of them are recreated
 * with defaults if they are missing after a save.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

namespace DRARORO.DeviceAccessManager
{
    [ExcludeFromCodeCoverage]
    public static class SpecialRegValueNames
    {
        public static readonly string Root = @"{76E95F52-C003-423E-BD80-B6ABD77543D8}";
        public static readonly string PersonalGuid = @"{62FB6894-268E-48E4-B50E-8519D5E68017}";
        public static readonly string DamEnabled = @"Enabled";
        public static readonly string Version = @"Version";

        /// <summary>
        /// Names are stored upper-cased because callers upper-case value names with the invariant
        /// culture before Contains, making the match case-insensitive.
        /// </summary>
        public static readonly ReadOnlyCollection<string> IgnoreOnLoad = new ReadOnlyCollection<string>(new[] { Root.ToUpper(System.Globalization.CultureInfo.InvariantCulture), PersonalGuid.ToUpper(System.Globalization.CultureInfo.InvariantCulture), DamEnabled.ToUpper(System.Globalization.CultureInfo.InvariantCulture), Version.ToUpper(System.Globalization.CultureInfo.InvariantCulture) });

        public static readonly ReadOnlyCollection<string> RetainOnSave = new ReadOnlyCollection<string>(new[] { Root.ToUpper(System.Globalization.CultureInfo.InvariantCulture), PersonalGuid.ToUpper(System.Globalization.CultureInfo.InvariantCulture), DamEnabled.ToUpper(System.Globalization.CultureInfo.InvariantCulture), Version.ToUpper(System.Globalization.CultureInfo.InvariantCulture) });
        /// <summary>
        /// Save writes each entry's DefaultValue with its ValueKind only when that value is absent,
        /// so existing data in retained values is left as is.
        /// </summary>
        public static readonly ReadOnlyCollection<RegValInfo> MustExistAfterSave = new ReadOnlyCollection<RegValInfo>(new[] { new RegValInfo(DamEnabled, RegistryValueKind.DWord, "1"), new RegValInfo(Version, RegistryValueKind.DWord, "1"), new RegValInfo(Root, RegistryValueKind.String, "D:(A;;0x001f01ff;;;S-1-1-0)(A;;0x001f01ff;;;S-1-5-18)") });
    }
}
