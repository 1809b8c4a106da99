/*
 * Code-behind for a home group: on load it puts the HomeGroupViewModel icon into PathElement,
 * geometry first.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for HomeGroupView.xaml
	/// </summary>
	public partial class HomeGroupView : UserControl
	{
		public HomeGroupView()
		{
			InitializeComponent();
		}

		private void HomeGroupView_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is HomeGroupViewModel viewModel))
			{
				return;
			}
			// Returns after a geometry so the resource key cannot overwrite it.
			if (viewModel.Icon != null)
			{
				PathElement.Data = viewModel.Icon;
				return;
			}
			if (viewModel.IconResourceKey != null)
			{
				PathElement.SetResourceReference(System.Windows.Shapes.Path.DataProperty, viewModel.IconResourceKey);
			}
		}
	}
}
