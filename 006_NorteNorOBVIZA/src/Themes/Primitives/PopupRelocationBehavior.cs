/*
 * Keeps an open Popup lined up with its placement target while the target's window moves, resizes
 * or changes state, or while any ScrollViewer above the target scrolls. When the popup loads, the
 * behaviour hooks that window and every ScrollViewer ancestor and stores them on the popup through
 * two private attached properties, so Unsubscribe can later remove the handlers from exactly the
 * same objects. Every update writes a boxed bool to popup.Tag saying whether the target still
 * overlaps the window's content on screen. It then nudges HorizontalOffset to make WPF re-place
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Threading;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    public class PopupRelocationBehavior : Behavior<Popup>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            // Subscribing on Loaded rather than here lets Window.GetWindow and the visual parent
            // walk see the target once it sits in the tree.
            AssociatedObject.Loaded += Popup_Loaded;
            AssociatedObject.Unloaded += Popup_Unloaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= Popup_Loaded;
            AssociatedObject.Unloaded -= Popup_Unloaded;
            // Unsubscribe tolerates never having subscribed, because it only acts on stored values
            // that are not null.
            Unsubscribe(AssociatedObject);
        }

        #region Handlers

        private void Popup_Loaded(object sender, RoutedEventArgs e)
        {
            var popup = (Popup)sender;
            Subscribe(popup);
            UpdatePosition(popup);
        }

        private void Popup_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Loaded and Unloaded handlers stay until detaching, so a popup that loads again
            // (its tab shown again, say) subscribes again.
            Unsubscribe((Popup)sender);
        }

        private void Window_LocationSizeChanged(object sender, EventArgs e)
        {
            UpdatePosition(AssociatedObject);
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Deferring at Background priority runs the update after the window's pending layout
            // for its new state, so sizes and screen points reflect that state.
            AssociatedObject.Dispatcher.BeginInvoke(new Action(() => UpdatePosition(AssociatedObject)), DispatcherPriority.Background);
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            AssociatedObject.Dispatcher.BeginInvoke(new Action(() => UpdatePosition(AssociatedObject)), DispatcherPriority.Background);
        }

        #endregion

        #region Attached properties

        /// <summary>
        /// These properties hold per-popup state (the hooked window and the scroll viewers) so
        /// subscribe and unsubscribe pair up without fields on the behaviour.
        /// </summary>
        private static readonly DependencyProperty WindowProperty =
            DependencyProperty.RegisterAttached("Window", typeof(Window), typeof(PopupRelocationBehavior), new PropertyMetadata());
        private static readonly DependencyProperty ScrollViewersProperty =
            DependencyProperty.RegisterAttached("ScrollViewers", typeof(ScrollViewer[]), typeof(PopupRelocationBehavior), new PropertyMetadata());

        #endregion

        #region Helpers

        private void Subscribe(Popup popup)
        {
            var target = popup.PlacementTarget;
            if (target == null)
            {
                return;
            }

            var window = Window.GetWindow(target);
            window.LocationChanged += Window_LocationSizeChanged;
            window.SizeChanged += Window_LocationSizeChanged;
            window.StateChanged += Window_StateChanged;
            // The ancestors are materialised into an array so that the exact set hooked now is the
            // set unhooked later, even if the tree has changed in between.
            var scrollViewers = GetParents<ScrollViewer>(target).ToArray();
            foreach (var scrollViewer in scrollViewers)
            {
                scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
            }

            popup.SetValue(WindowProperty, window);
            popup.SetValue(ScrollViewersProperty, scrollViewers);
        }

        private void Unsubscribe(Popup popup)
        {
            var window = (Window)popup.GetValue(WindowProperty);
            var scrollViewers = (ScrollViewer[])popup.GetValue(ScrollViewersProperty);
            if (window != null)
            {
                window.LocationChanged -= Window_LocationSizeChanged;
                window.SizeChanged -= Window_LocationSizeChanged;
                window.StateChanged -= Window_StateChanged;
            }

            if (scrollViewers != null)
            {
                foreach (var scrollViewer in scrollViewers)
                {
                    scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                }
            }

            popup.SetValue(WindowProperty, null);
            popup.SetValue(ScrollViewersProperty, null);
        }

        /// <summary>
        /// Walks visual parents starting with the item itself and yields every T found, nearest
        /// first, so nested ScrollViewers are all returned.
        /// </summary>
        private static IEnumerable<T> GetParents<T>(DependencyObject item) where T : DependencyObject
        {
            var element = item;
            while (element != null)
            {
                var result = element as T;
                if (result != null)
                {
                    yield return result;
                }

                element = VisualTreeHelper.GetParent(element);
            }
        }

        private static void UpdatePosition(Popup popup)
        {
            var window = (Window)popup.GetValue(WindowProperty);
            // Tag changes only when both the window content and the target exist; otherwise it
            // keeps its previous value.
            if (window?.Content != null && popup.PlacementTarget != null)
            {
                var rect1 = new Rect(window.PointToScreen(new Point()), ((UIElement)window.Content).RenderSize);
                var rect2 = new Rect(popup.PlacementTarget.PointToScreen(new Point()), popup.PlacementTarget.RenderSize);
                // For example, window content at screen (100,100) with size 800x600 spans x 100 to
                // 900. A target at (950,200) does not intersect it, so Tag becomes false.
                popup.Tag = rect1.IntersectsWith(rect2);
            }

            if (!popup.IsOpen)
            {
                return;
            }

            // Setting the offset to a new value and straight back forces the popup to recompute
            // its placement while the net offset stays the same. Assigning the same value once
            // would not register as a change.
            var offset = popup.HorizontalOffset;
            popup.HorizontalOffset = offset + 1;
            popup.HorizontalOffset = offset;
        }

        #endregion
    }
}
