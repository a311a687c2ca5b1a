// Replacement for AUM (the client's auto-update manager), which can't be had here: the handler of SelectableControl.ControlSelected.

namespace org.fentetix.cmcf.aum.controls
{
	/// <summary>
	/// Handles a SelectableControl being selected.
	/// </summary>
	public delegate void ControlSelectedEventHandler( SelectableControl selectedControl );
}
