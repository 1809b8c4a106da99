/*
 * Holds the display name and icon of an authentication tile and can build its own button view in
 * code. A Configure overload should run first: each sets the name and one icon source and clears
 * the other, so after it Icon and IconResourceKey are never both set. GetView and
 * AuthenticationTileView read these fields with the same rule: a geometry wins, otherwise the
 * resource key is bound.
 */
using System;
using System.Windows.Automation;
using System.Windows.Media;
using Caliburn.Micro;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	public sealed class AuthenticationTileViewModel : Screen, IExtension, IHaveNotification
	{
		public AuthenticationTileViewModel(INavigationManager navigationManager)
		{
			if (navigationManager == null) throw new ArgumentNullException(nameof(navigationManager));
			this.navigationManager = navigationManager;
		}

		public void Configure(string displayName, object iconResourceKey)
		{
			if (displayName == null) throw new ArgumentNullException(nameof(displayName));
			if (iconResourceKey == null) throw new ArgumentNullException(nameof(iconResourceKey));

			DisplayName = displayName;
			Icon = null;
			IconResourceKey = iconResourceKey;
		}

		public void Configure(string displayName, Geometry icon)
		{
			if (displayName == null) throw new ArgumentNullException(nameof(displayName));
			if (icon == null) throw new ArgumentNullException(nameof(icon));

			DisplayName = displayName;
			Icon = icon;
			IconResourceKey = null;
		}

		internal Geometry Icon { get; private set; }
		internal object IconResourceKey { get; private set; }

		public object Notification
		{
			get { return _notification; }
			set
			{
				// Reference comparison, so assigning the same object again raises no
				// PropertyChanged.
				if (_notification == value)
				{
					return;
				}
				_notification = value;
				NotifyOfPropertyChange(nameof(Notification));
			}
		}

		#region Screen

		public override object GetView(object context = null)
		{
			var path = new System.Windows.Shapes.Path();
			// Resource references rather than one-time lookups let fill and icon follow resource
			// changes at runtime; with neither Icon nor key set, the path stays empty.
			path.SetResourceReference(System.Windows.Shapes.Path.FillProperty, "ThemeAccentDarkBrush");
			path.Stretch = Stretch.Uniform;
			if (Icon != null)
				path.Data = Icon;
			else if (IconResourceKey != null)
				path.SetResourceReference(System.Windows.Shapes.Path.DataProperty, IconResourceKey);

			var button = new Button();
			button.SetResourceReference(System.Windows.Controls.Button.StyleProperty, "AuthenticationTileButtonStyle");
			button.DataContext = this;
			button.Content = path;
			// Gives UI automation the display name, since the button's content is only a shape.
			AutomationProperties.SetName(button, DisplayName);

			return button;
		}

		#endregion

		private readonly INavigationManager navigationManager;
		private object _notification;
	}
}
