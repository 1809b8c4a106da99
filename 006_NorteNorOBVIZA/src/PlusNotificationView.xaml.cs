/*
 * In high-contrast mode, repaints the notification's background shape and symbol with the system
 * highlight brushes so they follow the user's contrast colours.
 */
using System.Windows;

namespace NorteNor.OBVIZA
{
    public partial class PlusNotificationView
    {
        public PlusNotificationView()
        {
            InitializeComponent();

            if (SystemParameters.HighContrast)
            {
                Background.Fill = SystemColors.HighlightBrush;
                Background.Stroke = SystemColors.HighlightTextBrush;
                Symbol.Fill = SystemColors.HighlightTextBrush;
            }
        }
    }
}
