/*
 * A Button that exposes touch contact as the IsTouched dependency property. Touch down sets it to
 * true, and lifting the touch or moving it off the button sets it back to false. Styles and
 * triggers can read it like any other property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    public class TouchButton : Button
    {
        public static readonly DependencyProperty IsTouchedProperty =
            DependencyProperty.Register("IsTouched", typeof(bool), typeof(TouchButton), new PropertyMetadata());

        public bool IsTouched
        {
            get { return (bool)GetValue(IsTouchedProperty); }
            set { SetValue(IsTouchedProperty, value); }
        }

        protected override void OnTouchDown(TouchEventArgs e)
        {
            base.OnTouchDown(e);
            // Base handling runs first, so IsTouched changes after the button has processed the
            // touch.
            IsTouched = true;
        }

        protected override void OnTouchLeave(TouchEventArgs e)
        {
            base.OnTouchLeave(e);
            IsTouched = false;
        }

        protected override void OnTouchUp(TouchEventArgs e)
        {
            base.OnTouchUp(e);
            IsTouched = false;
        }
    }
}
