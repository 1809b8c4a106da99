/*
 * Settings tile that shows a name and icon and, when Navigate runs, asks the navigation manager to
 * go to a stored target id. Configure should run first: it sets name, target id and one icon
 * source while clearing the other. Notification is a settable value that raises change
 * notification, and SettingsTileView reads the icon fields on load.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Automation;
using System.Windows.Media;
using Caliburn.Micro;
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
	public sealed class SettingsTileViewModel : Screen, IExtension, IHaveNotification
	{
		public SettingsTileViewModel(INavigationManager navigationManager)
		{
			if (navigationManager == null) throw new ArgumentNullException(nameof(navigationManager));
			this.navigationManager = navigationManager;
		}

		public string NavigateToId
		{
			get { return this._navigateToId; }
			private set
			{
				// Ordinal comparison; an unchanged id raises no PropertyChanged.
				if (this._navigateToId == value)
				{
					return;
				}
				this._navigateToId = value;
				NotifyOfPropertyChange(nameof(NavigateToId));
			}
		}

		public object Notification
		{
			get { return _notification; }
			set
			{
				// Reference comparison on an object value, so only a different instance raises a
				// change.
				if (_notification == value)
				{
					return;
				}
				_notification = value;
				NotifyOfPropertyChange(nameof(Notification));
			}
		}

		public void Configure(string displayName, string navigateToId, object iconResourceKey)
		{
			if (displayName == null) throw new ArgumentNullException(nameof(displayName));
			if (navigateToId == null) throw new ArgumentNullException(nameof(navigateToId));
			if (iconResourceKey == null) throw new ArgumentNullException(nameof(iconResourceKey));

			// Every argument is checked first, so a null throws before any state changes.
			DisplayName = displayName;
			NavigateToId = navigateToId;
			Icon = null;
			IconResourceKey = iconResourceKey;
		}

		public void Configure(string displayName, string navigateToId, Geometry icon)
		{
			if (displayName == null) throw new ArgumentNullException(nameof(displayName));
			if (navigateToId == null) throw new ArgumentNullException(nameof(navigateToId));
			if (icon == null) throw new ArgumentNullException(nameof(icon));

			DisplayName = displayName;
			NavigateToId = navigateToId;
			Icon = icon;
			IconResourceKey = null;
		}

		#region Actions

		public async Task Navigate()
		{
			// Null, empty or whitespace ids do nothing, e.g. "" completes at once without
			// navigating.
			if (!string.IsNullOrWhiteSpace(NavigateToId))
			{
				await navigationManager.NavigateToAsync(NavigateToId);
			}
		}

		#endregion

		internal Geometry Icon { get; private set; }
		internal object IconResourceKey { get; private set; }

		private readonly INavigationManager navigationManager;
		private string _navigateToId;
		private object _notification;
	}
}
