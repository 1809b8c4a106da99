/*
 * Exposes a settable notification value of any object type.
 */
namespace NorteNor.OBVIZA
{
    public interface IHaveNotification
    {
        object Notification { get; set; }
    }
}
