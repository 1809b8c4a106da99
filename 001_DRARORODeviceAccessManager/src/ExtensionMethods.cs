using System;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// Extension method class, to add extra functionality to existing library functions.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Returns all characters to the right of the substring in a string.
        /// </summary>
        /// <param name="toBeTruncated">the string to be truncated</param>
        /// <param name="searchText">the string to search for</param>
        /// <returns>the portion of the string after the search string</returns>
        public static string After(this string toBeTruncated, string searchText)
        {
            if (toBeTruncated == null)
            {
                throw new ArgumentNullException("toBeTruncated");
            }

            if (searchText == null)
            {
                throw new ArgumentNullException("searchText");
            }

            string result = toBeTruncated;
            // The match is culture-sensitive and finds only the first occurrence.
            int position = toBeTruncated.IndexOf(searchText, StringComparison.CurrentCulture);
            // When the text is not found, the whole string comes back unchanged, not an empty one.
            if (position >= 0)
            {
                // Example: "ab=cd".After("=") gives "cd".
                result = toBeTruncated.Substring(position + searchText.Length);
            }

            return result;
        }

        /// <summary>
        /// Returns all characters to the left of the substring in a string.
        /// </summary>
        /// <param name="toBeTruncated">the string to be truncated</param>
        /// <param name="searchText">the string to search for</param>
        /// <returns>the portion of the string before the search string</returns>
        public static string Before(this string toBeTruncated, string searchText)
        {
            if (toBeTruncated == null)
            {
                throw new ArgumentNullException("toBeTruncated");
            }

            if (searchText == null)
            {
                throw new ArgumentNullException("searchText");
            }

            string result = toBeTruncated;
            // Culture-sensitive like After, and it splits at the first occurrence too.
            int position = toBeTruncated.IndexOf(searchText, StringComparison.CurrentCulture);
            if (position >= 0)
            {
                // Example: "ab=cd".Before("=") gives "ab"; an empty searchText gives "".
                result = toBeTruncated.Substring(0, position);
            }

            return result;
        }
    }
}
