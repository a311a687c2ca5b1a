using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using log4net;
using org.fentetix.cmcf.bdtm;
using org.fentetix.cmcf.aum;
using org.fentetix.cmcf.bdtm.utilities;
using org.fentetix.cmcf.aum.utilities;
using org.fentetix.cmcf.aum.controls;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// Summary description for DownloadingControl.
	/// </summary>
	public class DownloadingControl : SelectableControl, IBDTMDownloadCallback
	{
		//logging
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Progress callbacks write the latest byte counts back into this job.
		/// </summary>
		private BDTMDownloadJob myJob = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label mylblStatic2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label mylblPriority;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label mylblTimeLeft;
		private System.Windows.Forms.ProgressBar mypgrDownloadBar;
		private System.Windows.Forms.Label mylblRemoteURL;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label mylblJobID;
		private System.Windows.Forms.Label mylblJobState;
		private System.Windows.Forms.ListBox mylstRequests;
		private System.Windows.Forms.Label mylblSpeed;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label mylblCompleted;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label mylblLastAccess;
		private System.Windows.Forms.Label label9;

		private DateTime myLastAccess = DateTime.MinValue;
		private DownloadProgressBar myDownloadProgressBar;
		private DateTime myDownloadStartTime = DateTime.MinValue;
		private long myDownloadStartPosition = 0;		
		private long myLastDownloadPosition = 0;
		private TimeSpan myTimeElapsed = TimeSpan.Zero;

		private Color myDefaultBackColor = SystemColors.Control;
		private Color myDefaultForeColor = SystemColors.ControlText;
        
		private Color myDefaultHighLightColor = SystemColors.Highlight;
		private Color myDefaultHighLightTextColor = SystemColors.HighlightText;

		private double myLastCurrentSpeed = 0.0;
		private const int BOX_NUM_INTERVALS = 10;
		private const int BOX_INTERVAL_LENGTH = 1000000;
		/// <summary>
		/// Current speed is the average of this monitor after it is fed each positive byte delta;
		/// it is reset whenever timing restarts.
		/// </summary>
		private Boxes mySpeedMonitor = new Boxes(BOX_NUM_INTERVALS, BOX_INTERVAL_LENGTH);
		private const double AVERAGE_SPEED_ACCEPTABLITY = 0.25; //accept average speed if less then this fraction

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first because the properties below write into its labels,
		/// and myDownloadProgressBar must exist before setCurrentState, which calls
		/// OnDownloadProgress.
		/// </summary>
		public DownloadingControl(BDTMDownloadJob downloadJob)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			myJob = downloadJob;
						
			//set the job id
			this.BITSJobID = "{" + downloadJob.BITSJobID.ToString() + "}";

			//set remote url
			this.RemoteURL = downloadJob.URL;

			//setup priority (strip off the BG_JOB_PRIORITY_ from the front of the string
			this.BITSPriority = downloadJob.JobPriority.ToString().Replace("BG_JOB_PRIORITY_","");

			//initialize job state (strip of the BG_JOB_STATE_ of the string)
			this.JobState = downloadJob.JobState.ToString().Replace("BG_JOB_STATE_","");

			//setup hooks to SelectableControl functions
			this.ControlSelected += new ControlSelectedEventHandler(DownloadingControl_ControlSelected);
			this.ControlDeselected += new ControlDeselectedEventHandler(DownloadingControl_ControlDeselected);

			//make click on children propogate up to show clicked
			base.makeClickEventPropigateUp(this);

			//
			//create download progress bar
			//			
			myDownloadProgressBar = new DownloadProgressBar(this.mypgrDownloadBar);

			//
			//set current state of control
			//
			this.setCurrentState(downloadJob);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.mylblCompleted = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.mylblJobID = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.mylblRemoteURL = new System.Windows.Forms.Label();
			this.mylblSpeed = new System.Windows.Forms.Label();
			this.mylblTimeLeft = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mypgrDownloadBar = new System.Windows.Forms.ProgressBar();
			this.mylblPriority = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mylblJobState = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mylblStatic2 = new System.Windows.Forms.Label();
			this.mylstRequests = new System.Windows.Forms.ListBox();
			this.mylblLastAccess = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.mylblLastAccess);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.mylblCompleted);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.mylblJobID);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.mylblRemoteURL);
			this.panel1.Controls.Add(this.mylblSpeed);
			this.panel1.Controls.Add(this.mylblTimeLeft);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.mypgrDownloadBar);
			this.panel1.Controls.Add(this.mylblPriority);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.mylblJobState);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.mylblStatic2);
			this.panel1.Controls.Add(this.mylstRequests);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 200);
			this.panel1.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 27;
			this.label4.Text = "Requests:";
			// 
			// mylblCompleted
			// 
			this.mylblCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblCompleted.Location = new System.Drawing.Point(96, 64);
			this.mylblCompleted.Name = "mylblCompleted";
			this.mylblCompleted.Size = new System.Drawing.Size(368, 14);
			this.mylblCompleted.TabIndex = 26;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 14);
			this.label6.TabIndex = 25;
			this.label6.Text = "Completed:";
			// 
			// mylblJobID
			// 
			this.mylblJobID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblJobID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblJobID.Location = new System.Drawing.Point(96, 32);
			this.mylblJobID.Name = "mylblJobID";
			this.mylblJobID.Size = new System.Drawing.Size(368, 14);
			this.mylblJobID.TabIndex = 22;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(70, 14);
			this.label8.TabIndex = 21;
			this.label8.Text = "BITS Job ID:";
			// 
			// mylblRemoteURL
			// 
			this.mylblRemoteURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblRemoteURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblRemoteURL.Location = new System.Drawing.Point(96, 0);
			this.mylblRemoteURL.Name = "mylblRemoteURL";
			this.mylblRemoteURL.Size = new System.Drawing.Size(368, 14);
			this.mylblRemoteURL.TabIndex = 20;
			// 
			// mylblSpeed
			// 
			this.mylblSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblSpeed.Location = new System.Drawing.Point(112, 144);
			this.mylblSpeed.Name = "mylblSpeed";
			this.mylblSpeed.Size = new System.Drawing.Size(352, 14);
			this.mylblSpeed.TabIndex = 16;
			// 
			// mylblTimeLeft
			// 
			this.mylblTimeLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblTimeLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblTimeLeft.Location = new System.Drawing.Point(112, 160);
			this.mylblTimeLeft.Name = "mylblTimeLeft";
			this.mylblTimeLeft.Size = new System.Drawing.Size(352, 14);
			this.mylblTimeLeft.TabIndex = 14;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 14);
			this.label5.TabIndex = 13;
			this.label5.Text = "Estimated Time Left:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 14);
			this.label1.TabIndex = 11;
			this.label1.Text = "Speed:";
			// 
			// mypgrDownloadBar
			// 
			this.mypgrDownloadBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mypgrDownloadBar.Location = new System.Drawing.Point(8, 176);
			this.mypgrDownloadBar.Name = "mypgrDownloadBar";
			this.mypgrDownloadBar.Size = new System.Drawing.Size(456, 20);
			this.mypgrDownloadBar.TabIndex = 10;
			// 
			// mylblPriority
			// 
			this.mylblPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblPriority.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblPriority.Location = new System.Drawing.Point(96, 16);
			this.mylblPriority.Name = "mylblPriority";
			this.mylblPriority.Size = new System.Drawing.Size(368, 14);
			this.mylblPriority.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 14);
			this.label3.TabIndex = 8;
			this.label3.Text = "BITS Priority:";
			// 
			// mylblJobState
			// 
			this.mylblJobState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblJobState.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblJobState.Location = new System.Drawing.Point(96, 48);
			this.mylblJobState.Name = "mylblJobState";
			this.mylblJobState.Size = new System.Drawing.Size(368, 14);
			this.mylblJobState.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 14);
			this.label2.TabIndex = 6;
			this.label2.Text = "BITS Job State:";
			// 
			// mylblStatic2
			// 
			this.mylblStatic2.Location = new System.Drawing.Point(8, 0);
			this.mylblStatic2.Name = "mylblStatic2";
			this.mylblStatic2.Size = new System.Drawing.Size(80, 14);
			this.mylblStatic2.TabIndex = 4;
			this.mylblStatic2.Text = "Remote URL:";
			// 
			// mylstRequests
			// 
			this.mylstRequests.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylstRequests.Location = new System.Drawing.Point(16, 112);
			this.mylstRequests.Name = "mylstRequests";
			this.mylstRequests.Size = new System.Drawing.Size(448, 30);
			this.mylstRequests.TabIndex = 23;
			// 
			// mylblLastAccess
			// 
			this.mylblLastAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblLastAccess.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mylblLastAccess.Location = new System.Drawing.Point(96, 80);
			this.mylblLastAccess.Name = "mylblLastAccess";
			this.mylblLastAccess.Size = new System.Drawing.Size(368, 14);
			this.mylblLastAccess.TabIndex = 29;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 14);
			this.label9.TabIndex = 28;
			this.label9.Text = "Last Access:";
			// 
			// DownloadingControl
			// 
			this.Controls.Add(this.panel1);
			this.Name = "DownloadingControl";
			this.Size = new System.Drawing.Size(480, 200);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reconciles the request list with the job by ReqID: new requests are appended, existing
		/// item objects stay in place, and requests no longer in the job are removed. Afterwards it
		/// refreshes labels and progress from the job.
		/// </summary>
		public void setCurrentState(BDTMDownloadJob downloadJob)
		{									
			
			//---------------------------------------------------
			//start of stuff to test if requests were different
			//---------------------------------------------------
			//create hash list of jobs to quickly check for existance
			Hashtable requestList = new Hashtable();
			
			//add all existing requests to the list (as to later remove them
			//for requests we already have in our list
			foreach(BDTMFileRequest r in mylstRequests.Items)
			{
				// ReqIDs in the list must be distinct; Hashtable.Add throws ArgumentException on a
				// repeated key.
				requestList.Add(r.ReqID, r);
			}

			//find new requests
			foreach(BDTMFileRequest r in downloadJob.Requests)
			{
				// The Hashtable indexer returns null for a missing key, so null means the request
				// is new.
				if(requestList[r.ReqID] == null)
				{
					//add new request
					mylstRequests.Items.Add(r);
				}
				else
				{
					//remove from list since it is 
					//still there
					requestList.Remove(r.ReqID);
				}
			}
			
			//now requestList should only be 
			//of requests which have been deleted since
			//we last loaded so we should remove them from 
			//our visible RequestList
			foreach(BDTMFileRequest r in requestList.Values)
			{
				// Matched by ReqID rather than by reference; if several items match, the last one
				// is removed.
				BDTMFileRequest existingRequest = null;

				//find request in list
				foreach(BDTMFileRequest e in mylstRequests.Items)
				{					
					if(e.ReqID == r.ReqID)
					{
						existingRequest = e;
					}					
				}

				if(existingRequest != null)
				{
					//remove
					mylstRequests.Items.Remove(existingRequest);
				}
			}
			//------------------------------------------
			//end of removing old requests
			//------------------------------------------

			//------------------------------------------
			//start of check of priority
			//------------------------------------------
			string priority = downloadJob.JobPriority.ToString().Replace("BG_JOB_PRIORITY_","");
			// Each label is written only on change, so an unchanged poll leaves its text alone.
			if(this.BITSPriority != priority)
			{
				this.BITSPriority = priority;
			}
			//------------------------------------------
			//end of check of priority
			//------------------------------------------

			//------------------------------------------
			//start setting jobstate
			//------------------------------------------
			string jobState = downloadJob.JobState.ToString().Replace("BG_JOB_STATE_","");
			if(this.JobState != jobState)
			{
				this.JobState = jobState;
			}
			//------------------------------------------
			//end of job state
			//------------------------------------------

			//------------------------------------------
			//start setting completed
			//------------------------------------------
			if(this.Completed != downloadJob.Completed)
			{
				this.Completed = downloadJob.Completed;
			}
			//------------------------------------------
			//end of setting completed
			//------------------------------------------

			//------------------------------------------
			//start setting last access
			//------------------------------------------
			if(this.LastAccess != downloadJob.LastAccess)
			{
				this.LastAccess = downloadJob.LastAccess;
			}
			//------------------------------------------
			//end of setting last access
			//------------------------------------------
			
			//------------------------------------------
			//start of download status check
			//------------------------------------------				
			//since we have no progress computation for multiple requests
			//we will just do it for first one if we have one
			if(downloadJob.Requests.Count > 0)
			{
				// Only the first request's ID is passed, but the byte counts are job-wide.
				Guid reqID = downloadJob.Requests[0].ReqID;
			
				//do the progress (delay check becuase first time it
				//is called with the state here it is at 0 and so progressbar
				//is not ready to have initial state at 0 (throws an
				//exception)
				this.OnDownloadProgress(reqID,downloadJob.JobState,downloadJob.BytesTransferred,downloadJob.BytesTotal);
			}
			//------------------------------------------
			//end of download status check
			//------------------------------------------
		}

		//properties
		public string BITSPriority
		{
			get
			{
				return this.mylblPriority.Text;
			}
			set
			{
				this.mylblPriority.Text = value;
			}
		}

		public string BITSJobID
		{
			get
			{
				return this.mylblJobID.Text;
			}
			set
			{
				this.mylblJobID.Text = value;
			}
		}

		public string RemoteURL
		{
			get
			{
				return this.mylblRemoteURL.Text;
			}
			set
			{
				this.mylblRemoteURL.Text = value;
			}
		}

		public string JobState
		{
			get
			{
				return this.mylblJobState.Text;
			}
			set
			{
				this.mylblJobState.Text = value;
			}
		}

		/// <summary>
		/// Completed is read back from the label, so text that does not parse as a bool, such as
		/// before the first set, reads as false.
		/// </summary>
		public bool Completed
		{
			get
			{
				try
				{
					return bool.Parse(this.mylblCompleted.Text);
				}
				catch
				{
					return false;
				}
			}
			set
			{
				this.mylblCompleted.Text = value.ToString();
			}
		}

		/// <summary>
		/// The DateTime is kept in a field because the label holds only the short date and time.
		/// </summary>
		public DateTime LastAccess
		{
			get
			{
				return this.myLastAccess;
			}
			set
			{
				this.myLastAccess = value;

				//set in ui
				this.mylblLastAccess.Text = this.myLastAccess.ToShortDateString() + " " +				
					this.myLastAccess.ToShortTimeString();
			}
		}

		/// <summary>
		/// Function to return requests currently selected in 
		/// RequestList
		/// </summary>
		/// <returns></returns>
		public BDTMFileRequest[] getSelectedRequests()
		{
			//if no items are selected return all of them
			//for simplicity usage (user doesn't have to click
			//on something to get requests then
			BDTMFileRequest[] selectedRequests = null;            
						
			// SelectedIndex is -1 when nothing is selected; then every item is returned, and an
			// empty list gives an empty array.
			if(this.mylstRequests.SelectedIndex != -1)
			{
				selectedRequests = new BDTMFileRequest[this.mylstRequests.SelectedItems.Count];			
				this.mylstRequests.SelectedItems.CopyTo(selectedRequests,0);
			}
			else
			{
				selectedRequests = new BDTMFileRequest[this.mylstRequests.Items.Count];			
				this.mylstRequests.Items.CopyTo(selectedRequests,0);
			}

			return selectedRequests;			
		}

		//function to handle when this control
		//is selected
		private void DownloadingControl_ControlSelected(SelectableControl selectedControl)
		{
			// Selection is shown by swapping to the system highlight colors, and deselection swaps
			// them back.
			this.BackColor = this.myDefaultHighLightColor;
			this.ForeColor = this.myDefaultHighLightTextColor;
		}

		//function to handle when this control
		//is deselected
		private void DownloadingControl_ControlDeselected(SelectableControl deselectedControl)
		{			
			this.BackColor = this.myDefaultBackColor;
			this.ForeColor = this.myDefaultForeColor;
		}

		#region Download Callback Members
		/// <summary>
		/// The StartsWith check keeps a "Done (size)" text already set by OnDownloadProgress.
		/// </summary>
		public void OnDownloadCompleted(Guid reqID)
		{						
			//mark as complete in progress bar
			this.myDownloadProgressBar.OnDownloadCompleted(reqID);

			//clear out download time
			this.myDownloadStartTime = DateTime.MinValue;

			//mark as complete
			if(!this.mylblTimeLeft.Text.StartsWith("Done"))
			{
				this.mylblTimeLeft.Text = "Done";
			}
		}
		
		public void OnDownloadStarted(Guid reqID)
		{
			//set start
			this.myDownloadStartTime = DateTime.Now;
			this.myDownloadStartPosition = 0;	
			this.myLastDownloadPosition = 0;

			//reset speed monitor
			this.mySpeedMonitor.init();
		}
		
		public void OnDownloadProgress(Guid reqID,BITSInterop.BG_JOB_STATE jobState,long bytesTransferred,long bytesTotal)
		{
			//tell download bar about it
			this.myDownloadProgressBar.OnDownloadProgress(reqID,jobState,bytesTransferred,bytesTotal);

			//update job state ui
			this.JobState = jobState.ToString().Replace("BG_JOB_STATE_","");

			//if job state is connecting let starting time slip
			//just a bunch because data hasn't started coming yet
			//simple solution first
			if((this.myDownloadStartTime == DateTime.MinValue) ||
				(bytesTransferred == 0))					
			{					
				//set start
				this.myDownloadStartTime = DateTime.Now;
				this.myDownloadStartPosition = bytesTransferred;
				this.myLastDownloadPosition = bytesTransferred;

				//reset speed monitor
				this.mySpeedMonitor.init();
			}

			//update our job info
			this.myJob.BytesTransferred = bytesTransferred;
			this.myJob.BytesTotal = bytesTotal;

			// This also matches when both counts are zero.
			if (this.myJob.BytesTransferred == this.myJob.BytesTotal)
			{
				this.mylblTimeLeft.Text = "Done (" + StringFormatting.formatSize(myJob.BytesTotal) + ")";
			}
			else
			{
				//calculate new speed
				double currentSpeed;			
				//compute average download speed
				double averageSpeed = 0.0;

				//get average speed
				if((this.myJob.BytesTransferred - this.myDownloadStartPosition) != 0)
				{
					// Bytes since the timing start divided by elapsed time; e.g. 2,000,000 bytes
					// in 4000 ms gives 500,000 bytes per second. In this method it is only logged.
					averageSpeed = ((this.myJob.BytesTransferred - myDownloadStartPosition) * Constants.MILISECONDS_PER_SECOND) / 
						(DateTime.Now - this.myDownloadStartTime).TotalMilliseconds;									
				}
				
				//find and set current speed
				currentSpeed = this.myLastCurrentSpeed; //by default use last speed
				// With no new bytes the previous speed is kept, so the label does not drop to zero
				// between updates. Only positive deltas reach the ulong cast.
				if((this.myJob.BytesTransferred - myLastDownloadPosition) > 0)
				{
					mySpeedMonitor.updateBoxes(((ulong)(this.myJob.BytesTransferred - myLastDownloadPosition)));
					myLastDownloadPosition = this.myJob.BytesTransferred;
					
					//compute current speed (only if there were any updated)
					currentSpeed = mySpeedMonitor.boxesAvg();
						
					//save current speed
					myLastCurrentSpeed = currentSpeed;
				}
				
				if(((this.myJob.BytesTransferred != 0) || 
					(this.myDownloadStartPosition != 0)) && 
					(this.myJob.BytesTransferred != this.myJob.BytesTotal))
				{
					myLog.Debug(DateTime.Now.ToLongTimeString() + " " + this.myJob.URL + " " + 
						this.myJob.BytesTransferred + "/" + this.myJob.BytesTotal + 
						" bytes, curSpeed = " + currentSpeed + " avgSpeed = " + averageSpeed);
				}
				
				//update label
				this.mylblSpeed.Text = StringFormatting.formatSpeedBits(currentSpeed * 8) + 
					" (" + StringFormatting.formatSpeed(currentSpeed) + ")";
			
				//calculate time left at current speed							
				StringBuilder s = new StringBuilder();
				// A negative BytesTotal means the size is unknown, and zero speed cannot give an
				// estimate; both show "unknown".
				if((currentSpeed != 0) && (this.myJob.BytesTotal >= 0))
				{									
					// Remaining bytes over bytes per second gives seconds. One second is added, so
					// 1,500,000 bytes left at 500,000 per second gives 4 s.
					double interval = (this.myJob.BytesTotal - this.myJob.BytesTransferred) / 
						(currentSpeed);        
					s.Append(StringFormatting.formatInterval(TimeSpan.FromSeconds(interval+1)));
				}
				else
				{
					s.Append("unknown");
				}

				//if bytes total is known (not -1) then
				//we can add actual MB
				if(this.myJob.BytesTotal >= 0)
				{
					s.Append(" (" + StringFormatting.formatSize(this.myJob.BytesTransferred) + " of " + 
						StringFormatting.formatSize(this.myJob.BytesTotal) + ")");
				}

				this.mylblTimeLeft.Text = s.ToString();			
			}
		}
		
		/// <summary>
		/// Only the bar is cleared; the speed and time-left labels keep their last text.
		/// </summary>
		public void OnDownloadError(Guid reqID,BITSDownloadException downloadException)
		{						
			//tell download bar about it
			this.myDownloadProgressBar.OnDownloadError(reqID,downloadException);
		}
		
		/// <summary>
		/// Clearing the start time makes a later progress call restart timing from that byte count.
		/// </summary>
		public void OnDownloadCancelled(Guid reqID)
		{
			//tell download bar about it
			this.myDownloadProgressBar.OnDownloadCancelled(reqID);

			//clear out download time
			this.myDownloadStartTime = DateTime.MinValue;

			//update ui
			this.mylblTimeLeft.Text = "Cancelled";

			//erase speed
			this.mylblSpeed.Text = "";
		}


		#endregion
	}
}
