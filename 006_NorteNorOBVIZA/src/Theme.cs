/*
 * Attached properties for text display. Placeholder only stores a string on an element.
 * ShowTooltipOnTrimming makes a TextBlock show its full text as a tooltip while the text does not
 * fit. Turning it on checks at once and then rechecks on each size change and each binding
 * transfer to the block. Turning it off unhooks both events but leaves any tooltip already set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
    public static class Theme
    {
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(Theme), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowTooltipOnTrimmingProperty =
        DependencyProperty.RegisterAttached("ShowTooltipOnTrimming", typeof(bool), typeof(Theme),
                new PropertyMetadata(false, ShowTooltipOnTrimmingPropertyChanged));

        public static string GetPlaceholder(DependencyObject obj)
        {
            return (string)obj.GetValue(PlaceholderProperty);
        }

        public static void SetPlaceholder(DependencyObject obj, string value)
        {
            obj.SetValue(PlaceholderProperty, value);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetShowTooltipOnTrimming(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowTooltipOnTrimmingProperty);
        }

        public static void SetShowTooltipOnTrimming(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowTooltipOnTrimmingProperty, value);
        }

        private static void ShowTooltipOnTrimmingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Elements other than TextBlock are ignored, so the setting has no effect on them.
            if (!(d is TextBlock))
                return;

            var textBlock = (TextBlock)d;

            if (e.NewValue.Equals(true))
            {
                UpdateTooltip(textBlock);
                textBlock.SizeChanged += TextBlock_SizeChanged;
                // TargetUpdated fires only for bindings with NotifyOnTargetUpdated enabled, so
                // text changed in other ways is rechecked only when the size changes.
                textBlock.TargetUpdated += TextBlock_TargetUpdated;
            }
            else
            {
                textBlock.SizeChanged -= TextBlock_SizeChanged;
                textBlock.TargetUpdated -= TextBlock_TargetUpdated;
            }
        }

        private static void TextBlock_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            UpdateTooltip((TextBlock)sender);
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateTooltip((TextBlock)sender);
        }

        private static void UpdateTooltip(TextBlock textBlock)
        {
            // A zero size means the block has not been laid out or is collapsed, so there is
            // nothing to compare yet.
            if (textBlock.ActualWidth == 0 || textBlock.ActualHeight == 0)
                return;

            var currentMaxWidth = textBlock.MaxWidth;
            var currentMaxHeight = textBlock.MaxHeight;

            // The limits are lifted so that the infinite measure puts the width the whole text
            // needs, margins included, into DesiredSize. The limits are restored afterwards.
            textBlock.MaxWidth = double.PositiveInfinity;
            textBlock.MaxHeight = double.PositiveInfinity;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // Example: with ActualWidth 100, a desired width of 160 and margins of 5 on each side,
            // the text needs 150, which exceeds 100, so the tooltip shows Text.
            if (textBlock.ActualWidth < textBlock.DesiredSize.Width - textBlock.Margin.Left - textBlock.Margin.Right)
            {
                textBlock.ToolTip = textBlock.Text;
            }
            else
            {
                textBlock.ClearValue(ToolTipService.ToolTipProperty);
            }

            textBlock.MaxWidth = currentMaxWidth;
            textBlock.MaxHeight = currentMaxHeight;
        }
    }
}
