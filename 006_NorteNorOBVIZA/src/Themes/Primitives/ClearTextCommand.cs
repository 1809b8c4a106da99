/*
 * A WPF command that empties a TextBox passed as the command parameter, shared through a single
 * static instance.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    public class ClearTextCommand : ICommand
    {
        public static readonly ClearTextCommand Instance = new ClearTextCommand();
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Only a TextBox parameter enables the command; null or any other object disables it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return parameter is TextBox;
        }

        public void Execute(object parameter)
        {
            var textBox = parameter as TextBox;
            if (textBox != null)
            {
                textBox.Text = string.Empty;
            }
        }
    }
}
