/*
 * Holds a side menu header's name and icon for SideMenuHeaderItemView. Each Configure overload
 * sets the name and exactly one icon source, clearing the other, and throws on null before
 * changing anything.
 */
using System;
using System.Windows.Media;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
	public sealed class SideMenuHeaderItemViewModel : Screen, IExtension
	{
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

		/// <summary>
		/// The view reads Icon first and uses IconResourceKey only when Icon is null.
		/// </summary>
		internal Geometry Icon { get; private set; }
		internal object IconResourceKey { get; private set; }
	}
}
