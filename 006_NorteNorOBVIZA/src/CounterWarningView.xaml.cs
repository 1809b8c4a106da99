/*
 * Code-behind for the warning counter view. Under high contrast mode the constructor replaces the
 * XAML colors of border, title, symbol and counter with system control brushes.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Interaction logic for CounterWarningView.xaml
	/// </summary>
	public partial class CounterWarningView : UserControl
	{
		public CounterWarningView()
		{
			InitializeComponent();

			// Read once at construction, so a later contrast switch is not applied.
			if (SystemParameters.HighContrast)
			{
				Border.Background = SystemColors.ControlBrush;
				Border.BorderBrush = SystemColors.ControlTextBrush;

				Title.Foreground = SystemColors.ControlTextBrush;

				Symbol.Fill = SystemColors.ControlBrush;
				Symbol.Stroke = SystemColors.ControlTextBrush;

				Counter.Foreground = SystemColors.ControlTextBrush;
			}
		}
	}
}
