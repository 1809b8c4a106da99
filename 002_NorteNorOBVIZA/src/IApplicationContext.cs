/*
 * Application-wide access to the current user operation, and a way to signal that a reboot is
 * needed.
 */
using NorteNor.Interop;

namespace NorteNor.OBVIZA
{
    public interface IApplicationContext
    {
        IUserOperation UserOperation { get; }
        void RebootRequired();
    }
}
