/*
 * Navigation request naming the target extension id, with a Handled flag that handlers can set.
 */
using System;

namespace NorteNor.OBVIZA
{
    public class NavigationArgs : EventArgs
    {
        public string ExtensionId { get; protected set; }
        public bool Handled { get; set; }


        public NavigationArgs(string extensionId)
        {
            // Null gets ArgumentNullException and blank text gets ArgumentException, so the id
            // passed in is non-blank. Only derived classes can reassign it, through the protected
            // setter.
            if (extensionId == null)
            {
                throw new ArgumentNullException(nameof(extensionId));
            }
            if (string.IsNullOrWhiteSpace(extensionId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(extensionId));
            }

            ExtensionId = extensionId;
        }
    }
}
