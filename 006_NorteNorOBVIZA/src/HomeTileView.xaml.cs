/*
 * Code-behind for a home tile button: on load it copies its HomeTileViewModel icon into
 * PathElement.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for HomeTileView.xaml
	/// </summary>
	public sealed partial class HomeTileView : Button
	{
		public HomeTileView()
		{
			InitializeComponent();
		}

		private void HomeTileView_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is HomeTileViewModel viewModel))
			{
				return;
			}
			// Geometry wins; the resource key is bound only without one.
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
