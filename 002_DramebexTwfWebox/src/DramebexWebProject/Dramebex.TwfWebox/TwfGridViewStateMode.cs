/*
 * View-state levels that the designer maps onto EnableViewState and AjaxViewState.
 */
using System.ComponentModel;

namespace Dramebex.TwfWebox
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum TwfGridViewStateMode
	{
		Part,
		None,
		All
	}
}
