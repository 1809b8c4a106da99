/*
 * Code-behind for a settings tile button: on load it copies its SettingsTileViewModel icon into
 * PathElement, and it swallows repeated clicks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for SettingsTileView.xaml
	/// </summary>
	public sealed partial class SettingsTileView : Button
	{
		public SettingsTileView()
		{
			InitializeComponent();
		}

		private void SettingsTileView_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is SettingsTileViewModel viewModel))
			{
				return;
			}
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

		private void SettingsTileView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Ignore multi-clicks
			if (e.ClickCount >= 2)
			{
				// Marking the tunneling event handled keeps second and later clicks of a
				// multi-click from reaching the usual mouse-down handling.
				e.Handled = true;
			}
		}
	}
}
