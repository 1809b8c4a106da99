/*
 * Code-behind for the credential tile: on load it copies its CredentialTileViewModel icon into
 * PathElement.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for CredentialTileView.xaml
	/// </summary>
	public sealed partial class CredentialTileView : UserControl
	{
		public CredentialTileView()
		{
			InitializeComponent();
		}

		private void CredentialTileView_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is CredentialTileViewModel viewModel))
			{
				return;
			}
			// A geometry wins over a resource key; with neither set the path stays empty.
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
