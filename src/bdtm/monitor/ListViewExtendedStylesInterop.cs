using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// ListViewExtendedInterop provides interopation to native window
	/// methods to enable extended styles on .NET ListView's (or any other
	/// that are based off of native control windows.
	/// 
	/// ListViewExtended styles can be found at:
	/// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/commctls/listview/usinglistview.asp
	/// 
	/// </summary>
	public class ListViewExtendedStylesInterop
	{
		//define window messages
		//for listview
		private enum LVM
		{
			LVM_FIRST	                = 0x1000,
			LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST+55),
			/// <summary>
			/// With wParam 0 the lParam replaces every extended style, which is why
			/// setDoubleBuffered reads the current style first and ORs its flags into it.
			/// </summary>
			LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST+54),   // optional wParam == mask

		}

		/// <summary>
		/// These are bit flags that are ORed into the existing extended style value.
		/// </summary>
		private enum LVExtStyles
		{			
			LVS_EX_BORDERSELECT   = 0x00008000, // border selection style instead of highlight
            
			LVS_EX_DOUBLEBUFFER   = 0x00010000,
			LVS_EX_SIMPLESELECT   = 0x00100000,  // ie, no highlight when xplorer inactive

		}

		/// <summary>
		/// Passing a control's Handle creates its native window if it does not exist yet.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd,int wMsg, int wParam, int lParam);

		/// <summary>
		/// The constructor is private because the class has only static members.
		/// </summary>
		private ListViewExtendedStylesInterop()
		{
		}

		//function to setup a listview to use
		//extended doublebuffering
		public static void setDoubleBuffered(ListView targetLV)
		{
			//First get the current extended style so 
			//we don't remove it
			int style = SendMessage(targetLV.Handle,(int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE,0,0);

			//now add styles we want
			style |= (int)(LVExtStyles.LVS_EX_BORDERSELECT | LVExtStyles.LVS_EX_DOUBLEBUFFER);
			
			//finally set extended style
			SendMessage(targetLV.Handle,(int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE,0,style);
		}
	}
}
