// Replacement for AUM (the client's auto-update manager), which can't be had here: sorts the installed files list view by a column.
using System;
using System.Collections;
using System.Windows.Forms;

namespace org.fentetix.cmcf.aum.diagnostics
{
	/// <summary>
	/// Sorts the installed files list view by the column of a given header text: Size as a number, the dates as dates, the rest as text.
	/// </summary>
	public class InstalledFilesLVComparer : IComparer
	{
		private string myColumnName = null;
		private bool myIsAscending = true;

		public InstalledFilesLVComparer( string columnName, bool ascending )
		{
			myColumnName = columnName;
			myIsAscending = ascending;
		}

		public string ColumnName
		{
			get
			{
				return myColumnName;
			}
			set
			{
				myColumnName = value;
			}
		}

		public bool IsAscending
		{
			get
			{
				return myIsAscending;
			}
			set
			{
				myIsAscending = value;
			}
		}

		public int Compare( object x, object y )
		{
			ListViewItem itemX = ( ListViewItem ) x;
			ListViewItem itemY = ( ListViewItem ) y;
			InstalledFileInfo infoX = ( InstalledFileInfo ) itemX.Tag;
			InstalledFileInfo infoY = ( InstalledFileInfo ) itemY.Tag;
			int result;
			if( myColumnName == "Size" )
			{
				result = infoX.Size.CompareTo( infoY.Size );
			}
			else if( myColumnName == "Date Created" )
			{
				result = Nullable.Compare( infoX.Created, infoY.Created );
			}
			else if( myColumnName == "Date Modified" )
			{
				result = Nullable.Compare( infoX.Modified, infoY.Modified );
			}
			else
			{
				int column = findColumn( itemX.ListView );
				result = string.Compare( itemX.SubItems[ column ].Text, itemY.SubItems[ column ].Text );
			}
			return myIsAscending ? result : -result;
		}

		private int findColumn( ListView listView )
		{
			foreach( ColumnHeader column in listView.Columns )
			{
				if( column.Text == myColumnName )
				{
					return column.Index;
				}
			}
			return -1;
		}
	}
}
