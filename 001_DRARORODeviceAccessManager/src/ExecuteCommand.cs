/*
 * Delegate type for the action that carries out a command with a parameter.
 */
namespace DRARORO.DeviceAccessManager
{
    public delegate void ExecuteCommand(object parameter);
}
