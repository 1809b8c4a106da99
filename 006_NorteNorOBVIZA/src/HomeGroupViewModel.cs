/*
 * Group of home extensions, all kept active, with a name and icon. A Configure overload adds the
 * children and sets one icon source; once the view loads, a group without children asks to close
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
	public sealed class HomeGroupViewModel : Conductor<object>.Collection.AllActive, IExtension
	{
		internal Geometry Icon { get; private set; }
		internal object IconResourceKey { get; private set; }

		public void Configure(string displayName, string iconResourceKey, IEnumerable<IExtension> items)
		{
			if (items == null) throw new ArgumentNullException(nameof(items));
			if (iconResourceKey == null) throw new ArgumentNullException(nameof(iconResourceKey));
			DisplayName = displayName;
			IconResourceKey = iconResourceKey;
			// Appends to any existing items, so calling Configure twice accumulates children.
			this.Items.AddRange(items);
		}

		public void Configure(string displayName, Geometry icon, IEnumerable<IExtension> items)
		{
			if (items == null) throw new ArgumentNullException(nameof(items));
			if (icon == null) throw new ArgumentNullException(nameof(icon));
			DisplayName = displayName;
			Icon = icon;
			this.Items.AddRange(items);
		}

		protected override void OnViewLoaded(object view)
		{
			// Base handling runs first, before the group may close itself.
			base.OnViewLoaded(view);

			// close group if empty
			if (this.Items.Count == 0)
			{
				TryClose();
			}
		}
	}
}
