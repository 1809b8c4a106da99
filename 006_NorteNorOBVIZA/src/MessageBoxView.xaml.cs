/*
 * Plays the system asterisk sound when the message box loads and wires each button, whose Tag
 * holds its int index, to the MessageBoxViewModel in DataContext.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
    public partial class MessageBoxView
    {
        public MessageBoxView()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SystemSounds.Asterisk.Play();
        }

        /// <summary>
        /// The button whose index equals DefaultIndex becomes default and takes focus, and it gets
        /// the danger template when IsDanger is set. The button matching CancelIndex responds to
        /// Escape.
        /// </summary>
        private void Button_Loaded(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            var tag = (int)button.Tag;
            var ctx = (MessageBoxViewModel)DataContext;

            button.IsDefault = tag == ctx.DefaultIndex;
            button.IsCancel = tag == ctx.CancelIndex;

            if (button.IsDefault && ctx.IsDanger)
                button.Template = (ControlTemplate)Application.Current.FindResource(@"ButtonDangerTemplate");

            if (button.IsDefault)
                button.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var tag = (int)((Button)sender).Tag;
            ((MessageBoxViewModel)DataContext).Click(tag);
        }
    }
}
