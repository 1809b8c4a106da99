/*
 * Supplies the colors and brushes for a red warning-style counter control, with each of normal,
 * hover and pressed state given foreground, background, border and symbol colors. The static
 * constructor sets a fixed red and white palette. When high contrast is on, it replaces that
 * palette with system colors. The brush properties wrap those colors for the control's XAML to
 * bind to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorteNor.OBVIZA
{
    public partial class CounterCriticalView : UserControl
    {
        /// <summary>
        /// All colors are fixed once at type initialization, so turning high contrast on or off
        /// later does not change them while the process runs.
        /// </summary>
        public static readonly Color ForegroundColor;
        public static readonly Color ForegroundHoverColor;
        public static readonly Color ForegroundPressedColor;

        public static readonly Color BackgroundColor;
        public static readonly Color BackgroundHoverColor;
        public static readonly Color BackgroundPressedColor;

        public static readonly Color BorderColor;
        public static readonly Color BorderHoverColor;
        public static readonly Color BorderPressedColor;

        public static readonly Color BorderSymbolColor;
        public static readonly Color BorderSymbolHoverColor;
        public static readonly Color BorderSymbolPressedColor;

        /// <summary>
        /// Each get builds a new SolidColorBrush, so callers never share or accidentally change one
        /// brush instance.
        /// </summary>
        public static SolidColorBrush ForegroundBrush => new SolidColorBrush(ForegroundColor);
        public static SolidColorBrush ForegroundHoverBrush => new SolidColorBrush(ForegroundHoverColor);
        public static SolidColorBrush ForegroundPressedBrush => new SolidColorBrush(ForegroundPressedColor);

        public static SolidColorBrush BackgroundBrush => new SolidColorBrush(BackgroundColor);
        public static SolidColorBrush BackgroundHoverBrush => new SolidColorBrush(BackgroundHoverColor);
        public static SolidColorBrush BackgroundPressedBrush => new SolidColorBrush(BackgroundPressedColor);

        /// <summary>
        /// The Border brushes use the Border colors under a BorderRoot name; the symbol brushes
        /// below use their own separate color set.
        /// </summary>
        public static SolidColorBrush BorderRootBrush => new SolidColorBrush(BorderColor);
        public static SolidColorBrush BorderRootHoverBrush => new SolidColorBrush(BorderHoverColor);
        public static SolidColorBrush BorderRootPressedBrush => new SolidColorBrush(BorderPressedColor);

        public static SolidColorBrush BorderSymbolBrush => new SolidColorBrush(BorderSymbolColor);
        public static SolidColorBrush BorderSymbolHoverBrush => new SolidColorBrush(BorderSymbolHoverColor);
        public static SolidColorBrush BorderSymbolPressedBrush => new SolidColorBrush(BorderSymbolPressedColor);

        /// <summary>
        /// The defaults are assigned first and then overwritten only in high contrast, so every
        /// color field ends up with exactly one of the two palettes.
        /// </summary>
        static CounterCriticalView()
        {
            ForegroundColor = Color.FromRgb(255, 255, 255); // White
            ForegroundHoverColor = Color.FromRgb(255, 255, 255); // White
            ForegroundPressedColor = Color.FromRgb(255, 255, 255); // White

            BackgroundColor = Color.FromRgb(255, 94, 94); // Red
            BackgroundHoverColor = Color.FromRgb(229, 57, 53); // Red
            BackgroundPressedColor = Color.FromRgb(211, 47, 47); // Red

            BorderColor = Color.FromRgb(255, 94, 94); // Red
            BorderHoverColor = Color.FromRgb(229, 57, 53); // Red
            BorderPressedColor = Color.FromRgb(211, 47, 47); // Red

            BorderSymbolColor = Color.FromRgb(255, 255, 255); // White
            BorderSymbolHoverColor = Color.FromRgb(255, 255, 255); // White
            BorderSymbolPressedColor = Color.FromRgb(255, 255, 255); // White

            // In high contrast, hover uses the system highlight pair while normal and pressed both
            // use the control pair, so pressing looks the same as the resting state.
            if (SystemParameters.HighContrast)
            {
                ForegroundColor = SystemColors.ControlTextColor;
                ForegroundHoverColor = SystemColors.HighlightTextColor;
                ForegroundPressedColor = SystemColors.ControlTextColor;

                BackgroundColor = SystemColors.ControlColor;
                BackgroundHoverColor = SystemColors.HighlightColor;
                BackgroundPressedColor = SystemColors.ControlColor;

                BorderColor = SystemColors.ControlTextColor;
                BorderHoverColor = SystemColors.HighlightTextColor;
                BorderPressedColor = SystemColors.ControlTextColor;

                BorderSymbolColor = SystemColors.ControlTextColor;
                BorderSymbolHoverColor = SystemColors.HighlightTextColor;
                BorderSymbolPressedColor = SystemColors.ControlTextColor;
            }
        }

        /// <summary>
        /// Loads the control's XAML; the colors are ready beforehand because the static constructor
        /// runs before the first instance is made.
        /// </summary>
        public CounterCriticalView()
        {
            InitializeComponent();
        }
    }
}
