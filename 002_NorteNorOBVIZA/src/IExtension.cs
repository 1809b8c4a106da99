/*
 * Declares an empty marker interface; types implementing it need provide nothing.
 */
namespace NorteNor.OBVIZA
{
    public interface IExtension
    {
    }
}
