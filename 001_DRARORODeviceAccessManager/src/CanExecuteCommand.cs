/*
 * Predicate delegate that decides whether a command may run for a parameter.
 */
namespace DRARORO.DeviceAccessManager
{
    public delegate bool CanExecuteCommand(object parameter);
}
