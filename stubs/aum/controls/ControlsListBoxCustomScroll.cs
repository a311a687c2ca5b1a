// Replacement for AUM (the client's auto-update manager), which can't be had here: a scrolling list of controls, one of which can be selected.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace org.fentetix.cmcf.aum.controls
{
	/// <summary>
	/// Stacks controls top to bottom at full width with a scroll bar on the right; keeps track of the selected SelectableControl.
	/// </summary>
	public class ControlsListBoxCustomScroll : UserControl
	{
		public delegate void SelectionChangedEventHandler( SelectableControl selectedControl );

		public event SelectionChangedEventHandler SelectionChanged;

		private const int SCROLL_SMALL_CHANGE = 16;

		private List<Control> myControls = new List<Control>();
		private VScrollBar myScrollBar = new VScrollBar();
		private SelectableControl mySelectedControl = null;

		public ControlsListBoxCustomScroll()
		{
			myScrollBar.Dock = DockStyle.Right;
			myScrollBar.SmallChange = SCROLL_SMALL_CHANGE;
			myScrollBar.ValueChanged += new EventHandler( myScrollBar_ValueChanged );
			Controls.Add( myScrollBar );
		}

		public SelectableControl SelectedControl
		{
			get
			{
				return mySelectedControl;
			}
		}

		public int ScrollValue
		{
			get
			{
				return myScrollBar.Value;
			}
			set
			{
				myScrollBar.Value = value;
			}
		}

		public void Add( Control control )
		{
			myControls.Add( control );
			SelectableControl selectable = control as SelectableControl;
			if( selectable != null )
			{
				selectable.ControlSelected += new ControlSelectedEventHandler( control_ControlSelected );
			}
			Controls.Add( control );
			layoutControls();
		}

		public void Remove( Control control )
		{
			myControls.Remove( control );
			SelectableControl selectable = control as SelectableControl;
			if( selectable != null )
			{
				selectable.ControlSelected -= new ControlSelectedEventHandler( control_ControlSelected );
			}
			Controls.Remove( control );
			if( selectable != null && selectable == mySelectedControl )
			{
				mySelectedControl = null;
				onSelectionChanged();
			}
			layoutControls();
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			layoutControls();
		}

		private void layoutControls()
		{
			//size the scroll bar to the total height against the visible height
			int visible = Math.Max( ClientSize.Height, 1 );
			int total = 0;
			foreach( Control control in myControls )
			{
				total += control.Height;
			}
			myScrollBar.Maximum = Math.Max( total - 1, 0 );
			myScrollBar.LargeChange = visible;
			myScrollBar.Value = Math.Min( myScrollBar.Value, Math.Max( total - visible, 0 ) );

			//stack the controls from the scrolled position down
			int top = -myScrollBar.Value;
			int width = ClientSize.Width - myScrollBar.Width;
			foreach( Control control in myControls )
			{
				control.SetBounds( 0, top, width, control.Height );
				top += control.Height;
			}
		}

		private void onSelectionChanged()
		{
			if( SelectionChanged != null )
			{
				SelectionChanged( mySelectedControl );
			}
		}

		private void myScrollBar_ValueChanged( object sender, EventArgs e )
		{
			layoutControls();
		}

		private void control_ControlSelected( SelectableControl selectedControl )
		{
			if( selectedControl == mySelectedControl )
			{
				return;
			}
			SelectableControl previous = mySelectedControl;
			mySelectedControl = selectedControl;
			if( previous != null )
			{
				previous.deselect();
			}
			onSelectionChanged();
		}
	}
}
