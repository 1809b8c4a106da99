/*
 * Entry point for navigation requests; NavigationManagerExtensions builds its NavigationArgs from
 * an id or a marked type.
 */
using System.Threading.Tasks;

namespace NorteNor.OBVIZA
{
    public interface INavigationManager
    {
        Task<bool> NavigateToAsync(NavigationArgs navigationArgs);
    }
}
