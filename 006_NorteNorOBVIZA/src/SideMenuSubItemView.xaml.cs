/*
 * Tree item for a side menu sub-entry; its style is bound by resource reference, so it follows
 * resource changes.
 */
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for SideMenuSubItemView.xaml
	/// </summary>
	public sealed partial class SideMenuSubItemView : TreeViewItem
	{
		public SideMenuSubItemView()
		{
			InitializeComponent();
			this.SetResourceReference(Control.StyleProperty, "SideMenuSubItemStyle");
		}
	}
}
