/*
 * Adapts two delegates to WPF's ICommand so view models can bind buttons and menu items to
 * actions. Both delegates are required at construction. CanExecuteChanged forwards subscriptions
 * to CommandManager.RequerySuggested. WPF therefore re-queries CanExecute after input and focus
 * changes, and the command never raises the event itself.
 */
namespace DRARORO.DeviceAccessManager
{
    using System;
    using System.Diagnostics;
    using System.Windows.Input;

    /// <summary>Generic command for performing an action</summary>
    public class DeviceAccessManagerCommand : ICommand
    {
        /// <summary>Command to use for determining whether a command can be executed</summary>
        private CanExecuteCommand canExecuteCommand;

        /// <summary>Command to execute when the command is executed</summary>
        private ExecuteCommand executeCommand;

        /// <summary>Initializes a new instance of the DeviceAccessManagerCommand class.</summary>
        /// <param name="executeCommandToUse">Command to execute when this command is performed</param>
        /// <param name="canExecuteCommandToUse">Command to use to determine whether this command can be performed</param>
        public DeviceAccessManagerCommand(ExecuteCommand executeCommandToUse, CanExecuteCommand canExecuteCommandToUse)
        {
            // Both checks run before either field is set, so CanExecute and Execute can call the
            // delegates without checking for null.
            if (executeCommandToUse == null)
            {
                throw new ArgumentNullException("executeCommandToUse");
            }

            if (canExecuteCommandToUse == null)
            {
                throw new ArgumentNullException("canExecuteCommandToUse");
            }

            this.executeCommand = executeCommandToUse;
            this.canExecuteCommand = canExecuteCommandToUse;
        }

        /// <summary>Prevents a default instance of the DeviceAccessManagerCommand class from being created.</summary>
        [DebuggerNonUserCode]
        private DeviceAccessManagerCommand()
        {
        }

        /// <summary>Occurs when changes occur that affect whether the command should execute.</summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // CommandManager holds these handlers through weak references, so a subscriber
                // must keep its own reference to the delegate or it may be collected.
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>Invoked to determine whether the command can execute with the specified parameters</summary>
        /// <param name="parameter">an object to pass into the query guard</param>
        /// <returns>true if the command can execute, false if it cannot</returns>
        public bool CanExecute(object parameter)
        {
            // The parameter is passed through unchanged, usually the CommandParameter from the
            // binding.
            return this.canExecuteCommand.Invoke(parameter);
        }

        /// <summary>Invoked when the command should execute</summary>
        /// <param name="parameter">object to pass in as part of the command execution</param>
        public void Execute(object parameter)
        {
            // Execute does not call CanExecute first. WPF controls check it before invoking, but
            // direct callers must check it themselves.
            this.executeCommand.Invoke(parameter);
        }
    }
}
