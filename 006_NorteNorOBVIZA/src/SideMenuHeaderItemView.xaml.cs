/*
 * Tree item for a side menu header, styled by resource reference, that on load puts its view
 * model's icon into the template's PART_Icon path.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for SideMenuHeaderItemView.xaml
	/// </summary>
	public sealed partial class SideMenuHeaderItemView : TreeViewItem
	{
		public SideMenuHeaderItemView()
		{
			InitializeComponent();
			this.SetResourceReference(Control.StyleProperty, "SideMenuHeaderItemStyle");
		}

		private void SideMenuHeaderItemView_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (!(this.DataContext is SideMenuHeaderItemViewModel viewModel))
			{
				return;
			}

			// Null when the template is not applied or holds no Path named PART_Icon; then no icon
			// is set.
			if (this.GetTemplateChild("PART_Icon") is System.Windows.Shapes.Path path)
			{
				if (viewModel.Icon != null)
				{
					path.Data = viewModel.Icon;
					return;
				}
				if (viewModel.IconResourceKey != null)
				{
					// Bound as a resource reference so the icon follows resource changes.
					path.SetResourceReference(System.Windows.Shapes.Path.DataProperty, viewModel.IconResourceKey);
				}
			}
		}
	}
}
