using System.Globalization;
using com.hp.siam.models;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Contains extensions and helper functions to make working with the Services Manager Framework easier.
    /// </summary>
    public static class SiamHelper
    {
        /// <summary>
        /// Sets a boolean response value and specifies that it should be interpreted as a bool.
        /// </summary>
        /// <param name="response">The response to modify.</param>
        /// <param name="value">The value to set.</param>
        public static void SetValue(this SiamGetItemResponse response, bool value)
        {
            // bool.ToString gives "True" or "False", capitalised, which the "bool" hint is paired
            // with.
            response.Value = value.ToString();
            response.InterpretAs = "bool";
        }

        /// <summary>
        /// Sets an integer response value and specifies that it should be interpreted as an int.
        /// </summary>
        /// <param name="response">The response to modify.</param>
        /// <param name="value">The value to set.</param>
        public static void SetValue(this SiamGetItemResponse response, int value)
        {
            // The current culture is used here, unlike the invariant culture used elsewhere, so
            // digit formatting follows the machine's culture settings.
            response.Value = value.ToString(CultureInfo.CurrentCulture);
            response.InterpretAs = "int";
        }

        /// <summary>
        /// Sets a string response value and specifies that it should be interpreted as a string.
        /// </summary>
        /// <param name="response">The response to modify.</param>
        /// <param name="value">The value to set.</param>
        public static void SetValue(this SiamGetItemResponse response, string value)
        {
            // A null string is stored as is, still marked as "string".
            response.Value = value;
            response.InterpretAs = "string";
        }
    }
}
