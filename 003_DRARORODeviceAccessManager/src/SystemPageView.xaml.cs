using System.Windows;
using System.Windows.Controls;

namespace DRARORO.DeviceAccessManager
{
    /// <summary>
    /// System policy page, bound to SystemPageViewModel
    /// </summary>
    public partial class SystemPageView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SystemPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the page's view model
        /// </summary>
        private SystemPageViewModel ViewModel
        {
            get { return (SystemPageViewModel)this.DataContext; }
        }

        /// <summary>
        /// Passes a chosen access level of a device class, device or JITA class to the view model
        /// </summary>
        /// <param name="sender">access level combo box</param>
        /// <param name="e">event arguments</param>
        private void OnAccessLevelChanged(object sender, SelectionChangedEventArgs e)
        {
            // the first selection shows the loaded level, it is not a change
            if (e.RemovedItems.Count > 0)
            {
                this.ViewModel.ChangeAccess(((FrameworkElement)sender).DataContext as AccessResource, false);
            }
        }

        /// <summary>
        /// Passes an edited JITA duration to the view model; a large one must be confirmed
        /// </summary>
        /// <param name="sender">duration text box</param>
        /// <param name="e">event arguments</param>
        private void OnDurationLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            AccessResource resource = (AccessResource)textBox.DataContext;
            JitaAccessEntry entry = (JitaAccessEntry)resource.AccessControlList[0];
            int duration;

            // unchanged, not a number, or a declined large duration: show the stored value again
            if (!int.TryParse(textBox.Text, out duration) || duration == entry.JitaDuration
                || ((duration == 0 || duration > 10) && !this.ViewModel.ConfirmLargeDuration()))
            {
                textBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            }
            else
            {
                textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                this.ViewModel.ChangeAccess(resource, true);
            }
        }

        /// <summary>
        /// Passes a drive's managed state to the view model
        /// </summary>
        /// <param name="sender">drive check box</param>
        /// <param name="e">event arguments</param>
        private void OnDriveClick(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            this.ViewModel.ChangeDriveStatus((Drive)checkBox.DataContext, checkBox.IsChecked);
        }
    }
}
