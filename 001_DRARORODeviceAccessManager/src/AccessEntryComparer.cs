/*
 * Orders an access control list so user entries come ahead of group entries, and the built-in
 * Administrators group comes ahead of other groups. Access levels are not consulted.
 * AccessResource sorts with the shared Default instance after adding a group entry.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.Collections.Generic;

    /// <summary>Provides custom sorting for AccessEntry object collections</summary>
    public class AccessEntryComparer : IComparer<AccessEntry>
    {
        /// <summary>Gets access to the default comparer</summary>
        public static AccessEntryComparer Default { get { return defaultComparer; } }

        /// <summary>Provides custom comparison for two AccessEntry objects</summary>
        /// <param name="x">First AccessEntry object</param>
        /// <param name="y">Second AccessEntry object</param>
        /// <returns>-1, 0 or 1 depending if the first object is less than, equal to or greater than the second in comparison order</returns>
        public int Compare(AccessEntry x, AccessEntry y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            int retVal = 0;

            // A user against a group gives -1 and two users give 0. Because List.Sort is unstable,
            // users keep no fixed order among themselves.
            if (x.Entity is User)
            {
                if (y.Entity is Group)
                {
                    retVal = -1;
                }
                else
                {
                    retVal = 0;
                }
            }
            else if (y.Entity is User)
            {
                retVal = 1;
            }
            else if (x.Entity.Sid == WellKnownSids.Administrators)
            {
                retVal = y.Entity.Sid == WellKnownSids.Administrators ? 0 : -1;
            }
            else
            {
                retVal = y.Entity.Sid == WellKnownSids.Administrators ? 1 : 0;
            }

            return retVal;
        }

        #region Private data

        /// <summary>Curent default comparer for AccessEntry object collections</summary>
        private static AccessEntryComparer defaultComparer = new AccessEntryComparer();

        #endregion
    }
}
