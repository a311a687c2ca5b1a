using System;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// class DownloadProgressBar
	/// 
	/// Class which handles updating progress bar
	/// </summary>
	public class DownloadProgressBar : IBDTMDownloadCallback
	{
		//data members
		private ProgressBar myProgressBar;
		private Guid myTaskID = Guid.Empty;

		//constructor
		public DownloadProgressBar(ProgressBar attachedProgressBar)
		{
			myProgressBar = attachedProgressBar;
		}

		//properties
		public ProgressBar ProgressBar
		{
			get
			{
				return myProgressBar;
			}
		}
			
		//function to reset progress bar
		public void resetProgressBar(bool full)
		{
			//set to 0
			myProgressBar.Minimum = 0;
			// A 0..1 range makes Value a plain empty or full flag.
			myProgressBar.Maximum = 1;

			//see if we should set to full
			if(full)
			{
				myProgressBar.Value = 1;
			}
			else
			{
				myProgressBar.Value = 0;
			}
		}
			
		//implement IBDTMDownloadCallback interface
		public void OnDownloadCompleted(Guid reqID)
		{					
			//mark as complete
			myProgressBar.Minimum = 0;
			myProgressBar.Maximum = 1;
			myProgressBar.Value = 1;
		}
		
		public void OnDownloadStarted(Guid reqID)
		{					
			//mark as started
			myProgressBar.Minimum = 0;
			myProgressBar.Maximum = 1;
			myProgressBar.Value = 0;
		}

		public void OnDownloadProgress(Guid reqID,BITSInterop.BG_JOB_STATE jobState,long bytesTransferred,long bytesTotal)
		{
			//update progress bar
			if(bytesTotal <= 0)
			{
				//can't tell progress
				myProgressBar.Minimum = 0;
				// A zero or negative total means the size is unknown, so the bar is shown empty
				// instead of dividing by it.
				myProgressBar.Maximum = 1;
				myProgressBar.Value = 0;
			}
			else
			{
				//calculate amount per item
				double valuePerByte = (double)myProgressBar.Width / 
					(double)bytesTotal;

				//setup progress bar to handle what it can
				myProgressBar.Minimum = 0;
				// Maximum is the bar's pixel width, so Value is a pixel count; e.g. width 456 with
				// 500 of 1000 bytes gives 0.456 per byte and Value 228.
				myProgressBar.Maximum = myProgressBar.Width;
				myProgressBar.Value = (int)(bytesTransferred * 
					valuePerByte);
			}
		}
		
		public void OnDownloadError(Guid reqID,BITSDownloadException downloadException)
		{
			//clear progress bar
			myProgressBar.Minimum = 0;
			myProgressBar.Maximum = 1;
			myProgressBar.Value = 0;
		}
		
		public void OnDownloadCancelled(Guid reqID)
		{
			//clear progress bar
			myProgressBar.Minimum = 0;
			myProgressBar.Maximum = 1;
			myProgressBar.Value = 0;
		}
	}
}
