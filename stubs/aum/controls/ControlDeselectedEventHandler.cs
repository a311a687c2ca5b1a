// Replacement for AUM (the client's auto-update manager), which can't be had here: the handler of SelectableControl.ControlDeselected.

namespace org.fentetix.cmcf.aum.controls
{
	/// <summary>
	/// Handles a SelectableControl being deselected.
	/// </summary>
	public delegate void ControlDeselectedEventHandler( SelectableControl deselectedControl );
}
