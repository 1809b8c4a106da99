/*
 * Implemented by an extension that can handle a navigation request; the returned bool reports the
 * outcome.
 */
using System.Threading.Tasks;

namespace NorteNor.OBVIZA
{
    public interface INavigationExtension
    {
        Task<bool> NavigateToAsync(NavigationArgs navigationArgs);
    }
}
