/*
 * Exposes a settable busy flag that callers can read and toggle.
 */
namespace NorteNor.OBVIZA
{
    public interface IHaveBusy
    {
        bool IsBusy { get; set; }
    }
}
