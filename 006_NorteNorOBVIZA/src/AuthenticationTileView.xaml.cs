/*
 * Code-behind for a button tile that, when loaded, copies the icon of its
 * AuthenticationTileViewModel data context into PathElement.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for AuthenticationTileView.xaml
	/// </summary>
	public sealed partial class AuthenticationTileView : Button
	{
		public AuthenticationTileView()
		{
			InitializeComponent();
		}

		private void AuthenticationTileView_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is AuthenticationTileViewModel viewModel))
			{
				return;
			}
			// A direct geometry wins; the resource key is used only when no geometry was
			// configured.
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
