/*
 * Keeps a control's right Padding at zero by watching Padding through a property descriptor and
 * rewriting it whenever it changes. Left, top and bottom values are kept. The handler is removed
 * while it writes and re-added afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    public class ThicknessTrimRightBehavior : Behavior<Control>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            DependencyPropertyDescriptor.FromProperty(Control.PaddingProperty, typeof(Control))
                .AddValueChanged(AssociatedObject, OnPaddingChanged);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            DependencyPropertyDescriptor.FromProperty(Control.PaddingProperty, typeof(Control))
                .RemoveValueChanged(AssociatedObject, OnPaddingChanged);
        }

        /// <summary>
        /// Static so that the same delegate is added and removed for every control; removal only
        /// matches an identical handler.
        /// </summary>
        private static void OnPaddingChanged(object sender, EventArgs e)
        {
            var control = (Control)sender;

            // Disable callback
            DependencyPropertyDescriptor.FromProperty(Control.PaddingProperty, typeof(Control))
                .RemoveValueChanged(control, OnPaddingChanged);

            // Without the removal above, this assignment would raise the change callback again and
            // re-enter the handler.
            control.Padding = new Thickness(control.Padding.Left, control.Padding.Top, 0, control.Padding.Bottom);

            DependencyPropertyDescriptor.FromProperty(Control.PaddingProperty, typeof(Control))
                .AddValueChanged(control, OnPaddingChanged);
        }
    }
}
