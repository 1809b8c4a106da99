/*
 * Describes one registry value by name, kind and default data; SpecialRegValueNames uses these to
 * recreate values that are missing after Save.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

namespace DRARORO.DeviceAccessManager
{
    [ExcludeFromCodeCoverage]
    public class RegValInfo
    {
        #region Construction

        public RegValInfo(){}

        public RegValInfo(string valueName, RegistryValueKind valueKind, string defaultValue)
        {
            ValueName = valueName;
            ValueKind = valueKind;
            DefaultValue = defaultValue;
        }

        public string ValueName {get; set; }

        public RegistryValueKind ValueKind { get; set; }

        /// <summary>
        /// Held as text even for DWord values; Save passes it to SetValue together with ValueKind.
        /// </summary>
        public string DefaultValue { get; set; }


        #endregion
    }

}
