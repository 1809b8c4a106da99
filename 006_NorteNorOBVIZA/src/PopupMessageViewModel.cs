/*
 * Shows a text message in a fading popup that closes itself after four seconds. A static field
 * tracks the open popup. Activating a new instance closes the previous one if it is still active,
 * and deactivating clears the field only if it still points at this instance. The custom placement
 * centres the popup horizontally, 80 units above the bottom of its placement target.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
    public sealed class PopupMessageViewModel : Screen
    {
        [NotNull] private readonly IWindowManager windowManager;

        [CanBeNull] private string _content;

        [CanBeNull] private static PopupMessageViewModel currentPopup;

        public PopupMessageViewModel([NotNull] IWindowManager windowManager)
        {
            if (windowManager == null)
                throw new ArgumentNullException(nameof(windowManager));

            this.windowManager = windowManager;
        }

        [CanBeNull]
        public string Content
        {
            get { return _content; }
            set
            {
                if (_content == value)
                    return;

                _content = value;
                NotifyOfPropertyChange();
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            if (currentPopup != null && currentPopup.IsActive)
                currentPopup.TryClose();

            currentPopup = this;
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // This check keeps a popup that closes late, after a newer one has replaced it, from
            // clearing the newer popup's entry.
            if (currentPopup == this)
                currentPopup = null;
        }

        public async void Show()
        {
            var settings = new Dictionary<string, object>
            {
                [nameof(Popup.PopupAnimation)] = PopupAnimation.Fade,
                [nameof(Popup.AllowsTransparency)] = true,
                [nameof(Popup.Placement)] = PlacementMode.Custom,
                [nameof(Popup.CustomPopupPlacementCallback)] = new CustomPopupPlacementCallback(CustomPopupPlacementCallbackHandler),
                ["UseDefaultPlacementTarget"] = true,
            };

            windowManager.ShowPopup(this, null, settings);
            // After the delay the popup may already be closed, either by a newer popup or in some
            // other way, hence the IsActive check.
            await Task.Delay(4000);
            if (IsActive)
                TryClose();
        }

        [NotNull, ItemNotNull]
        private static CustomPopupPlacement[] CustomPopupPlacementCallbackHandler(Size popupSize, Size targetSize, Point offset)
        {
            // Example: a 600x400 target and a 200x50 popup give x = 200 and y = 400 - 80 - 50 =
            // 270. A popup wider than the target, or too tall for the space above the 80-unit gap,
            // is clamped to the top or left edge.
            double x = (targetSize.Width - popupSize.Width)/2;
            double y = targetSize.Height - 80 - popupSize.Height;

            if (x < 0)
                x = 0;

            if (y < 0)
                y = 0;

            return new[]
            {
                new CustomPopupPlacement(new Point(x, y), PopupPrimaryAxis.None),
            };
        }
    }
}
