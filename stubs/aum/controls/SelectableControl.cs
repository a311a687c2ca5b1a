// Replacement for AUM (the client's auto-update manager), which can't be had here: a user control that can be selected by clicking it.
using System;
using System.Windows.Forms;

namespace org.fentetix.cmcf.aum.controls
{
	/// <summary>
	/// A user control that is selected by a click on it (or its children) and deselected by its ControlsListBoxCustomScroll.
	/// </summary>
	public class SelectableControl : UserControl
	{
		public event ControlSelectedEventHandler ControlSelected;
		public event ControlDeselectedEventHandler ControlDeselected;

		//a click on the control or any of its children selects this
		protected void makeClickEventPropigateUp( Control control )
		{
			control.Click += new EventHandler( control_Click );
			foreach( Control child in control.Controls )
			{
				makeClickEventPropigateUp( child );
			}
		}

		internal void deselect()
		{
			if( ControlDeselected != null )
			{
				ControlDeselected( this );
			}
		}

		private void control_Click( object sender, EventArgs e )
		{
			if( ControlSelected != null )
			{
				ControlSelected( this );
			}
		}
	}
}
