/*
 * Group that keeps all its extension children active, filled by Configure, and closes itself once
 * its view loads with no children.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
	public class ReviewGroupViewModel : Conductor<IExtension>.Collection.AllActive, IExtension
	{
		public void Configure(string displayName, IEnumerable<IExtension> items)
		{
			if (items == null) throw new ArgumentNullException(nameof(items));
			DisplayName = displayName;
			this.Items.AddRange(items);
		}

		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);

			// close group if empty
			if (this.Items.Count == 0)
			{
				TryClose();
			}
		}
	}
}
