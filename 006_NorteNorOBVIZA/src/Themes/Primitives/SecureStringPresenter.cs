/*
 * Draws the characters of a SecureString straight onto a control, left to right in the control's
 * font, without building a managed string of the whole secret. OnRender reads one character at a
 * time from an unmanaged copy that is zeroed and freed at once. Drawing stops at the first
 * character that would not fit.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    public sealed class SecureStringPresenter : Control
    {
        static SecureStringPresenter()
        {
            // AffectsRender makes assigning a different SecureString trigger a redraw. Appending
            // to the instance already assigned does not change the property value, so it does not
            // trigger one.
            SecureStringProperty = DependencyProperty.Register("SecureString", typeof(SecureString), typeof(SecureStringPresenter),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SecureStringPresenter), new FrameworkPropertyMetadata(typeof(SecureStringPresenter)));
        }

        public static readonly DependencyProperty SecureStringProperty;

        public SecureString SecureString
        {
            get { return (SecureString)GetValue(SecureStringProperty); }
            set { SetValue(SecureStringProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (SecureString == null || SecureString.Length == 0)
            {
                return;
            }

            double x = BorderThickness.Left + Padding.Left;
            for (int i = 0; i < SecureString.Length; ++i)
            {
                char c;
                // Each pass copies the whole secret to unmanaged UTF-16 and reads the code unit at
                // byte offset i*2 (i=3 reads bytes 6 and 7). The finally block zeroes and frees
                // the copy even if the read throws.
                IntPtr p = Marshal.SecureStringToGlobalAllocUnicode(SecureString);
                try
                {
                    c = (char)Marshal.ReadInt16(p, i * 2);
                }
                finally
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(p);
                }

                var text = new FormattedText(c.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground);
                // Example: ActualWidth 100, left and right border 1 and padding 4, glyphs 9 wide.
                // x starts at 5 and a glyph is drawn while x+9+5 is at most 100, so ten glyphs are
                // drawn, at x 5 through 86.
                if (x + text.WidthIncludingTrailingWhitespace + BorderThickness.Right + Padding.Right > ActualWidth)
                {
                    break;
                }

                // Align vertically
                double y = BorderThickness.Top + Padding.Top + (ActualHeight
                    - BorderThickness.Top - BorderThickness.Bottom
                    - Padding.Top - Padding.Bottom
                    - text.Height) / 2;

                // Example for y: ActualHeight 30, borders 1+1, padding 2+2 and text height 16 give
                // 1+2+(30-2-4-16)/2 = 7.
                drawingContext.DrawText(text, new Point(x, y));
                x += text.WidthIncludingTrailingWhitespace;
            }
        }
    }
}
