/*
 * Side menu sub-entry whose only state is the name Configure sets, null included.
 */
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
	public sealed class SideMenuSubItemViewModel : Screen, IExtension
	{
		public void Configure(string displayName)
		{
			DisplayName = displayName;
		}
	}
}
