/*
 * Busy flag driven by Block and Unblock; BusyManagerExtension.GetBusyScope pairs the two calls.
 */
using System.ComponentModel;

namespace NorteNor.OBVIZA
{
    public interface IBusyManager : INotifyPropertyChanged
    {
        bool IsBusy { get; }


        void Block();
        void Unblock();
    }
}
