using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	public partial class TabScreenView : UserControl
	{
		public TabScreenView()
		{
			InitializeComponent();
		}

		private void Items_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// the lists inside a tab raise SelectionChanged here too; only a chosen tab navigates
			if (e.OriginalSource != Items || Items.SelectedItem == null || !(this.DataContext is TabScreenViewModel viewModel))
			{
				return;
			}
			viewModel.Navigate(Items.SelectedItem);
		}
	}
}
