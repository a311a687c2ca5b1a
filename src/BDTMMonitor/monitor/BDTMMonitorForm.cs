/*
 * Windows Forms diagnostic monitor with three tabs: a live view of BDTM download jobs, a snapshot
 * of installed files, and an editor for connection profiles held in the AUM configuration file.
 * Job data is polled from BDTMRemotingInterface on a background thread, either by a System.Timers
 * timer whose interval comes from MonitorOptions or by the Refresh button. The results are then
 * marshalled to the UI thread, where updateControlList keeps one DownloadingControl per job ID.
 * Cancel commands run asynchronously and trigger another poll when they finish. Profile edits are
 * written straight into the shared static myAUMManager's configuration and reach disk only when
 * the profiles are saved. Window placement and column widths persist through MonitorOptions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using log4net;

using org.fentetix.cmcf.aum;
using org.fentetix.cmcf.aum.bootstrap.cloner;
using org.fentetix.cmcf.aum.controls;
using org.fentetix.cmcf.aum.diagnostics;
using org.fentetix.cmcf.aum.utilities;
using org.fentetix.cmcf.bdtm.utilities;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// Main window; Main creates a single instance and stores it in myMainForm so background
	/// threads can marshal back to it.
	/// </summary>
	public class BDTMMonitorForm : Form
	{
		/// <summary>
		/// Thrown by update when the user answers Cancel in the retry dialog, so
		/// myUpdateTimer_Elapsed can tell a deliberate stop from other failures and leave the timer
		/// stopped.
		/// </summary>
		private class RetryCancelledException : ApplicationException
		{
			public RetryCancelledException( string message ) : base( message )
			{
			}
		}
		
		/// <summary>
		/// Combo box item that stores only a configuration name and looks everything else up in the
		/// static myAUMManager on each access, so it reflects the current config file rather than a
		/// copy.
		/// </summary>
		private class ConnectionProfileContainer
		{
			private string myConfigName = null;
			
			public ConnectionProfileContainer( string configName )
			{
				myConfigName = configName;
			}
			
			public string Name
			{
				get
				{
					return myConfigName;
				}
				set
				{
					// Built-in (static) configurations cannot be renamed; ReadOnly asks the config
					// file whether this name is a static entry.
					if( ReadOnly )
					{
						throw new ArgumentException( "Cannot set Name on connection profile with ReadOnly flag set." );
					}
					myConfigName = value;
				}
			}
			
			public AUMUrlConfiguration UrlConfig
			{
				get
				{
					// The as-cast yields null if the stored name does not resolve to an
					// AUMUrlConfiguration.
					return myAUMManager.ConfigFile.GetConfiguration( myConfigName ) as AUMUrlConfiguration;
				}
			}
			
			public bool ReadOnly
			{
				get
				{
					return myAUMManager.ConfigFile.ContainsStatic( myConfigName );
				}
			}
			
			public bool Selected
			{
				get
				{
					// Compared by name, so after a rename this only stays true if the config
					// file's selection carries the new name too.
					return ( ( AUMUrlConfiguration ) myAUMManager.ConfigFile.SelectedConfiguration ).Name == myConfigName;
				}
			}
			
			public override string ToString()
			{
				// Display text, e.g. a selected built-in profile named Default shows as "Default*
				// (built-in)".
				StringBuilder stringValue = new StringBuilder( UrlConfig.Name );
				if( Selected )
				{
					stringValue.Append( "*" );
				}
				if( ReadOnly )
				{
					stringValue.Append( " (built-in)" );
				}
				return stringValue.ToString();
			}
			
			public override bool Equals( object obj )
			{
				ConnectionProfileContainer other = obj as ConnectionProfileContainer;
				if( other == null )
				{
					return false;
				}
				// Equality and hash use only Name, so a freshly built container for a name matches
				// the item already in the combo box, which is how IndexOf locates items elsewhere.
				return Name.Equals( other.Name );
			}
			
			public override int GetHashCode()
			{
				return Name.GetHashCode();
			}
		}
		
		/// <summary>
		/// Delegate types used both for BeginInvoke on the thread pool and for Control.Invoke onto
		/// the UI thread.
		/// </summary>
		private delegate void AnonymousDelegate();
		private delegate void AsyncUpdateDelegate();
		private delegate void CancelAllDelegate();
		private delegate void CancelDownloadDelegate( BDTMFileRequest[] list );
		private delegate void UpdateDisplayDelegate();
		
		/// <summary>
		/// Resolved next to the executing assembly in the constructor.
		/// </summary>
		private const string OPTIONS_SAVE_FILENAME = "monitorOptions.xml";
		private static readonly ILog myLog = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
		
		/// <summary>
		/// Must match a column header's Text, because the column-click handler compares the
		/// comparer's ColumnName against header text.
		/// </summary>
		private const string DEFAULT_SORT_COLUMN = "Filename";
		/// <summary>
		/// The fallback bootstrap is looked for at the startup path, in this subfolder, under
		/// FALLBACK_BOOTSTRAP_EXECUTABLE_NAME.
		/// </summary>
		private const string FALLBACK_DIRECTORY = "fallback";
		private const string FALLBACK_BOOTSTRAP_EXECUTABLE_NAME = "bootstrap.exe";

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Button mybtnUpdate;
		private System.Windows.Forms.TabPage mytabSnapshot;
		private System.Windows.Forms.TabPage mytabBDTM;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.TabControl mytabControl;
		private System.Windows.Forms.Button mybtnCopy;
		private System.Windows.Forms.ColumnHeader mychFilename;
		private System.Windows.Forms.ColumnHeader mychHash;
		private System.Windows.Forms.ColumnHeader mychFileVersion;
		private System.Windows.Forms.ColumnHeader mychSize;
		private System.Windows.Forms.StatusBar mystbStatus;
		private System.Windows.Forms.StatusBar mystbInstallInfo;
		private System.Windows.Forms.ColumnHeader mychLastModified;
		private System.Windows.Forms.ListView mylvInstalledFiles;
		private System.Windows.Forms.ColumnHeader mychCreated;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label mylblVersion;
		private System.Windows.Forms.ColumnHeader mychMatches;
		private System.Windows.Forms.Button mybtnRefresh;
		private org.fentetix.cmcf.aum.controls.ControlsListBoxCustomScroll myctlDownloads;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label mylblBootstrapVersion;
		private System.Windows.Forms.MenuItem mymnuManage;
		private System.Windows.Forms.MenuItem mymnuCancelSelected;
		private System.Windows.Forms.MenuItem mymnuCancelAll;
		private System.Windows.Forms.Button mybtnClose;
		private System.Windows.Forms.MenuItem mymnuExit;
		private System.Windows.Forms.MenuItem mymnuCopy;
		private System.Windows.Forms.MenuItem mymnuOptions;
		private System.Windows.Forms.TabPage mytabProfiles;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button mybtnDeleteProfile;
		private System.Windows.Forms.ComboBox mycboProfiles;
		private System.Windows.Forms.Button mybtnCreateNewProfile;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox mychkSelected;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button mybtnMakeSelected;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox mytxtMetaManifestURL;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox mytxtProfileName;
		private System.Windows.Forms.Button mybtnReloadProfiles;
		private System.Windows.Forms.Button mybtnSaveProfiles;
		private System.Windows.Forms.TextBox mytxtMaintenancePage;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox mytxtBSVersionURL;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox mytxtBSManifestURL;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox mytxtBSMetaManifestURL;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox mytxtVersionURL;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox mytxtManifestURL;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.StatusBar mystbProfiles;
		private System.Windows.Forms.MenuItem mnuFallback;
		private System.Windows.Forms.MenuItem mymnuRunFallback;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label mylblBDTMDate;
		private System.Windows.Forms.Button mybtnClose2;
		private System.Windows.Forms.Button mybtnClose3;
		private System.Windows.Forms.TextBox mytxtTimeout;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox myCheckOverrideProxy;
		private System.Windows.Forms.Label label15;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Persistent window and polling settings; replaced as a whole when the options dialog
		/// returns new values.
		/// </summary>
		private MonitorOptions myOptions = null;
		/// <summary>
		/// Its Elapsed event fires on a thread-pool thread, so the handler reaches controls only
		/// through Invoke or BeginInvoke.
		/// </summary>
		private System.Timers.Timer myUpdateTimer = null;
		/// <summary>
		/// Set after a successful job-list fetch and cleared on BDTMUnavailableException; while
		/// false, update first shows a connecting message.
		/// </summary>
		private bool myConnected = false;
		/// <summary>
		/// Stays false until Load has applied the saved placement, so Move and Resize events raised
		/// by that restore do not overwrite the saved values.
		/// </summary>
		private bool myIsLoaded = false;
		/// <summary>
		/// Static handle used by background code to reach the UI thread; null until Main assigns
		/// it, and code on background threads skips UI updates while it is null.
		/// </summary>
		private static BDTMMonitorForm myMainForm = null;
		/// <summary>
		/// Shared AUM read by every ConnectionProfileContainer; reloading replaces it, which drops
		/// any unsaved profile edits.
		/// </summary>
		private static IAUMInterface myAUMManager = null;
		/// <summary>
		/// Last dump from refreshInstalledFilesList; the clipboard copy serializes this, so it
		/// stays null until the Information tab has loaded successfully.
		/// </summary>
		private DiagnosticDump myDiagnosticDump = null;
		/// <summary>
		/// Written by update and cancelAll on background threads, read by updateControlList on the
		/// UI thread.
		/// </summary>
		private XmlBDTMJobList myJobList = new XmlBDTMJobList();
		/// <summary>
		/// Re-entrancy flag so only one update loop runs at a time; tested and set under
		/// lock(this).
		/// </summary>
		private bool myUpdateStarted = false;
		/// <summary>
		/// Maps each job's BITSJobID (a Guid) to the DownloadingControl shown for it in
		/// myctlDownloads.
		/// </summary>
		private Hashtable myControlList = new Hashtable();
		/// <summary>
		/// Lets the Information tab load on its first visit only.
		/// </summary>
		private bool myHaveLoadedInstalledFiles = false;
		public BDTMMonitorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Options are resolved beside the assembly, independent of the working directory.
			String appPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			String optionsSaveFile = Path.Combine( appPath, OPTIONS_SAVE_FILENAME );
			myOptions = new MonitorOptions( optionsSaveFile );
		
			// Enter presses the BDTM tab's Refresh button.
			AcceptButton = mybtnUpdate;
			
			// Elapsed is wired now, but the timer only starts in setOptions if an update rate is
			// configured.
			myUpdateTimer = new Timer();
			myUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler( myUpdateTimer_Elapsed );
			
			// Must exist before PopulateConfigurationProfiles, whose containers read ConfigFile
			// through this static.
			myAUMManager = new AUM();
			
			setOptions();
			PopulateConfigurationProfiles();
			
			// Double buffering limits flicker, since populateInstalledFilesView repaints after
			// each added row.
			ListViewExtendedStylesInterop.setDoubleBuffered( mylvInstalledFiles );
			myctlDownloads.SelectionChanged +=new ControlsListBoxCustomScroll.SelectionChangedEventHandler( myctlDownloads_SelectionChanged );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDTMMonitorForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.myctlDownloads = new org.fentetix.cmcf.aum.controls.ControlsListBoxCustomScroll();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mymnuExit = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mymnuCopy = new System.Windows.Forms.MenuItem();
            this.mymnuOptions = new System.Windows.Forms.MenuItem();
            this.mymnuManage = new System.Windows.Forms.MenuItem();
            this.mymnuCancelSelected = new System.Windows.Forms.MenuItem();
            this.mymnuCancelAll = new System.Windows.Forms.MenuItem();
            this.mnuFallback = new System.Windows.Forms.MenuItem();
            this.mymnuRunFallback = new System.Windows.Forms.MenuItem();
            this.mybtnUpdate = new System.Windows.Forms.Button();
            this.mytabControl = new System.Windows.Forms.TabControl();
            this.mytabBDTM = new System.Windows.Forms.TabPage();
            this.mybtnClose = new System.Windows.Forms.Button();
            this.mystbStatus = new System.Windows.Forms.StatusBar();
            this.mytabSnapshot = new System.Windows.Forms.TabPage();
            this.mylblVersion = new System.Windows.Forms.Label();
            this.mybtnClose2 = new System.Windows.Forms.Button();
            this.mylblBDTMDate = new System.Windows.Forms.Label();
            this.mylblBootstrapVersion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mybtnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mystbInstallInfo = new System.Windows.Forms.StatusBar();
            this.mybtnCopy = new System.Windows.Forms.Button();
            this.mylvInstalledFiles = new System.Windows.Forms.ListView();
            this.mychFilename = new System.Windows.Forms.ColumnHeader();
            this.mychHash = new System.Windows.Forms.ColumnHeader();
            this.mychMatches = new System.Windows.Forms.ColumnHeader();
            this.mychSize = new System.Windows.Forms.ColumnHeader();
            this.mychFileVersion = new System.Windows.Forms.ColumnHeader();
            this.mychCreated = new System.Windows.Forms.ColumnHeader();
            this.mychLastModified = new System.Windows.Forms.ColumnHeader();
            this.label9 = new System.Windows.Forms.Label();
            this.mytabProfiles = new System.Windows.Forms.TabPage();
            this.mybtnClose3 = new System.Windows.Forms.Button();
            this.mystbProfiles = new System.Windows.Forms.StatusBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mybtnDeleteProfile = new System.Windows.Forms.Button();
            this.mycboProfiles = new System.Windows.Forms.ComboBox();
            this.mybtnCreateNewProfile = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.myCheckOverrideProxy = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.mytxtTimeout = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.mytxtMaintenancePage = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.mytxtBSVersionURL = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mytxtBSManifestURL = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mytxtBSMetaManifestURL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mytxtVersionURL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mytxtManifestURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mychkSelected = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.mybtnMakeSelected = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.mytxtMetaManifestURL = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.mytxtProfileName = new System.Windows.Forms.TextBox();
            this.mybtnReloadProfiles = new System.Windows.Forms.Button();
            this.mybtnSaveProfiles = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.mytabControl.SuspendLayout();
            this.mytabBDTM.SuspendLayout();
            this.mytabSnapshot.SuspendLayout();
            this.mytabProfiles.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.myctlDownloads);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 345);
            this.panel1.TabIndex = 4;
            // 
            // myctlDownloads
            // 
            this.myctlDownloads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myctlDownloads.Location = new System.Drawing.Point(0, 0);
            this.myctlDownloads.Name = "myctlDownloads";
            this.myctlDownloads.ScrollValue = 0;
            this.myctlDownloads.Size = new System.Drawing.Size(498, 343);
            this.myctlDownloads.TabIndex = 0;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.menuItem3,
                        this.menuItem1,
                        this.mymnuManage,
                        this.mnuFallback});
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 0;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.mymnuExit});
            this.menuItem3.Text = "&File";
            // 
            // mymnuExit
            // 
            this.mymnuExit.Index = 0;
            this.mymnuExit.Text = "E&xit";
            this.mymnuExit.Click += new System.EventHandler(this.mymnuExit_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.mymnuCopy,
                        this.mymnuOptions});
            this.menuItem1.Text = "&Edit";
            // 
            // mymnuCopy
            // 
            this.mymnuCopy.Index = 0;
            this.mymnuCopy.Text = "&Copy Install Information to Clipboard";
            this.mymnuCopy.Click += new System.EventHandler(this.mymnuCopy_Click);
            // 
            // mymnuOptions
            // 
            this.mymnuOptions.Index = 1;
            this.mymnuOptions.Text = "BDTM Monitoring &Options...";
            this.mymnuOptions.Click += new System.EventHandler(this.mymnuOptions_Click);
            // 
            // mymnuManage
            // 
            this.mymnuManage.Index = 2;
            this.mymnuManage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.mymnuCancelSelected,
                        this.mymnuCancelAll});
            this.mymnuManage.Text = "&Manage BDTM";
            // 
            // mymnuCancelSelected
            // 
            this.mymnuCancelSelected.Enabled = false;
            this.mymnuCancelSelected.Index = 0;
            this.mymnuCancelSelected.Text = "&Cancel Selected";
            this.mymnuCancelSelected.Click += new System.EventHandler(this.mymnuCancelSelected_Click);
            // 
            // mymnuCancelAll
            // 
            this.mymnuCancelAll.Index = 1;
            this.mymnuCancelAll.Text = "C&ancel All";
            this.mymnuCancelAll.Click += new System.EventHandler(this.mymnuCancelAll_Click);
            // 
            // mnuFallback
            // 
            this.mnuFallback.Index = 3;
            this.mnuFallback.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.mymnuRunFallback});
            this.mnuFallback.Text = "&Fallback";
            // 
            // mymnuRunFallback
            // 
            this.mymnuRunFallback.Index = 0;
            this.mymnuRunFallback.Text = "&Run Fallback Bootstrap";
            this.mymnuRunFallback.Click += new System.EventHandler(this.mymnuRunFallback_Click);
            // 
            // mybtnUpdate
            // 
            this.mybtnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnUpdate.Location = new System.Drawing.Point(290, 351);
            this.mybtnUpdate.Name = "mybtnUpdate";
            this.mybtnUpdate.Size = new System.Drawing.Size(98, 50);
            this.mybtnUpdate.TabIndex = 0;
            this.mybtnUpdate.Text = "&Refresh";
            this.mybtnUpdate.Click += new System.EventHandler(this.mybtnUpdate_Click);
            // 
            // mytabControl
            // 
            this.mytabControl.Controls.Add(this.mytabBDTM);
            this.mytabControl.Controls.Add(this.mytabSnapshot);
            this.mytabControl.Controls.Add(this.mytabProfiles);
            this.mytabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mytabControl.Location = new System.Drawing.Point(0, 0);
            this.mytabControl.Name = "mytabControl";
            this.mytabControl.SelectedIndex = 0;
            this.mytabControl.Size = new System.Drawing.Size(508, 565);
            this.mytabControl.TabIndex = 0;
            this.mytabControl.SelectedIndexChanged += new System.EventHandler(this.mytabControl_SelectedIndexChanged);
            // 
            // mytabBDTM
            // 
            this.mytabBDTM.Controls.Add(this.mybtnClose);
            this.mytabBDTM.Controls.Add(this.mystbStatus);
            this.mytabBDTM.Controls.Add(this.mybtnUpdate);
            this.mytabBDTM.Controls.Add(this.panel1);
            this.mytabBDTM.Location = new System.Drawing.Point(4, 29);
            this.mytabBDTM.Name = "mytabBDTM";
            this.mytabBDTM.Size = new System.Drawing.Size(500, 532);
            this.mytabBDTM.TabIndex = 0;
            this.mytabBDTM.Text = " BDTM ";
            // 
            // mybtnClose
            // 
            this.mybtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnClose.Location = new System.Drawing.Point(394, 351);
            this.mybtnClose.Name = "mybtnClose";
            this.mybtnClose.Size = new System.Drawing.Size(98, 50);
            this.mybtnClose.TabIndex = 8;
            this.mybtnClose.Text = "&Exit";
            this.mybtnClose.Click += new System.EventHandler(this.mybtnClose_Click);
            // 
            // mystbStatus
            // 
            this.mystbStatus.Location = new System.Drawing.Point(0, 508);
            this.mystbStatus.Name = "mystbStatus";
            this.mystbStatus.Size = new System.Drawing.Size(500, 24);
            this.mystbStatus.SizingGrip = false;
            this.mystbStatus.TabIndex = 7;
            // 
            // mytabSnapshot
            // 
            this.mytabSnapshot.Controls.Add(this.mylblVersion);
            this.mytabSnapshot.Controls.Add(this.mybtnClose2);
            this.mytabSnapshot.Controls.Add(this.mylblBDTMDate);
            this.mytabSnapshot.Controls.Add(this.mylblBootstrapVersion);
            this.mytabSnapshot.Controls.Add(this.label3);
            this.mytabSnapshot.Controls.Add(this.mybtnRefresh);
            this.mytabSnapshot.Controls.Add(this.label1);
            this.mytabSnapshot.Controls.Add(this.mystbInstallInfo);
            this.mytabSnapshot.Controls.Add(this.mybtnCopy);
            this.mytabSnapshot.Controls.Add(this.mylvInstalledFiles);
            this.mytabSnapshot.Controls.Add(this.label9);
            this.mytabSnapshot.Location = new System.Drawing.Point(4, 29);
            this.mytabSnapshot.Name = "mytabSnapshot";
            this.mytabSnapshot.Size = new System.Drawing.Size(500, 532);
            this.mytabSnapshot.TabIndex = 1;
            this.mytabSnapshot.Text = "Information";
            // 
            // mylblVersion
            // 
            this.mylblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblVersion.Location = new System.Drawing.Point(152, 8);
            this.mylblVersion.Name = "mylblVersion";
            this.mylblVersion.Size = new System.Drawing.Size(340, 22);
            this.mylblVersion.TabIndex = 5;
            // 
            // mybtnClose2
            // 
            this.mybtnClose2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnClose2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnClose2.Location = new System.Drawing.Point(394, 400);
            this.mybtnClose2.Name = "mybtnClose2";
            this.mybtnClose2.Size = new System.Drawing.Size(98, 50);
            this.mybtnClose2.TabIndex = 10;
            this.mybtnClose2.Text = "&Exit";
            this.mybtnClose2.Click += new System.EventHandler(this.mybtnClose_Click);
            // 
            // mylblBDTMDate
            // 
            this.mylblBDTMDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblBDTMDate.Location = new System.Drawing.Point(152, 59);
            this.mylblBDTMDate.Name = "mylblBDTMDate";
            this.mylblBDTMDate.Size = new System.Drawing.Size(340, 22);
            this.mylblBDTMDate.TabIndex = 9;
            // 
            // mylblBootstrapVersion
            // 
            this.mylblBootstrapVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblBootstrapVersion.Location = new System.Drawing.Point(152, 32);
            this.mylblBootstrapVersion.Name = "mylblBootstrapVersion";
            this.mylblBootstrapVersion.Size = new System.Drawing.Size(340, 22);
            this.mylblBootstrapVersion.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 22);
            this.label3.TabIndex = 6;
            this.label3.Text = "Bootstrap Version:";
            // 
            // mybtnRefresh
            // 
            this.mybtnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnRefresh.Location = new System.Drawing.Point(290, 400);
            this.mybtnRefresh.Name = "mybtnRefresh";
            this.mybtnRefresh.Size = new System.Drawing.Size(98, 50);
            this.mybtnRefresh.TabIndex = 1;
            this.mybtnRefresh.Text = "&Refresh";
            this.mybtnRefresh.Click += new System.EventHandler(this.mybtnRefresh_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 22);
            this.label1.TabIndex = 4;
            this.label1.Text = "Client Version:";
            // 
            // mystbInstallInfo
            // 
            this.mystbInstallInfo.Location = new System.Drawing.Point(0, 508);
            this.mystbInstallInfo.Name = "mystbInstallInfo";
            this.mystbInstallInfo.Size = new System.Drawing.Size(500, 24);
            this.mystbInstallInfo.SizingGrip = false;
            this.mystbInstallInfo.TabIndex = 3;
            // 
            // mybtnCopy
            // 
            this.mybtnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnCopy.Location = new System.Drawing.Point(186, 400);
            this.mybtnCopy.Name = "mybtnCopy";
            this.mybtnCopy.Size = new System.Drawing.Size(98, 50);
            this.mybtnCopy.TabIndex = 0;
            this.mybtnCopy.Text = "&Copy to Clipboard";
            this.mybtnCopy.Click += new System.EventHandler(this.mybtnCopy_Click);
            // 
            // mylvInstalledFiles
            // 
            this.mylvInstalledFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mylvInstalledFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.mychFilename,
                        this.mychHash,
                        this.mychMatches,
                        this.mychSize,
                        this.mychFileVersion,
                        this.mychCreated,
                        this.mychLastModified});
            this.mylvInstalledFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mylvInstalledFiles.FullRowSelect = true;
            this.mylvInstalledFiles.Location = new System.Drawing.Point(0, 84);
            this.mylvInstalledFiles.Name = "mylvInstalledFiles";
            this.mylvInstalledFiles.Size = new System.Drawing.Size(500, 310);
            this.mylvInstalledFiles.TabIndex = 2;
            this.mylvInstalledFiles.UseCompatibleStateImageBehavior = false;
            this.mylvInstalledFiles.View = System.Windows.Forms.View.Details;
            this.mylvInstalledFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mylvInstalledFiles_ColumnClick);
            // 
            // mychFilename
            // 
            this.mychFilename.Text = "Filename";
            this.mychFilename.Width = 210;
            // 
            // mychHash
            // 
            this.mychHash.Text = "Hash";
            this.mychHash.Width = 210;
            // 
            // mychMatches
            // 
            this.mychMatches.Text = "Matches";
            // 
            // mychSize
            // 
            this.mychSize.Text = "Size";
            this.mychSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mychSize.Width = 64;
            // 
            // mychFileVersion
            // 
            this.mychFileVersion.Text = "Version";
            this.mychFileVersion.Width = 96;
            // 
            // mychCreated
            // 
            this.mychCreated.Text = "Date Created";
            this.mychCreated.Width = 114;
            // 
            // mychLastModified
            // 
            this.mychLastModified.Text = "Date Modified";
            this.mychLastModified.Width = 114;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(142, 22);
            this.label9.TabIndex = 8;
            this.label9.Text = "BDTM Build Date:";
            // 
            // mytabProfiles
            // 
            this.mytabProfiles.BackColor = System.Drawing.SystemColors.Control;
            this.mytabProfiles.Controls.Add(this.mybtnClose3);
            this.mytabProfiles.Controls.Add(this.mystbProfiles);
            this.mytabProfiles.Controls.Add(this.groupBox2);
            this.mytabProfiles.Controls.Add(this.mybtnReloadProfiles);
            this.mytabProfiles.Controls.Add(this.mybtnSaveProfiles);
            this.mytabProfiles.Location = new System.Drawing.Point(4, 22);
            this.mytabProfiles.Name = "mytabProfiles";
            this.mytabProfiles.Size = new System.Drawing.Size(500, 539);
            this.mytabProfiles.TabIndex = 2;
            this.mytabProfiles.Text = "Configuration";
            // 
            // mybtnClose3
            // 
            this.mybtnClose3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnClose3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mybtnClose3.Location = new System.Drawing.Point(391, 452);
            this.mybtnClose3.Name = "mybtnClose3";
            this.mybtnClose3.Size = new System.Drawing.Size(98, 50);
            this.mybtnClose3.TabIndex = 15;
            this.mybtnClose3.Text = "&Exit";
            this.mybtnClose3.Click += new System.EventHandler(this.mybtnClose_Click);
            // 
            // mystbProfiles
            // 
            this.mystbProfiles.Location = new System.Drawing.Point(0, 515);
            this.mystbProfiles.Name = "mystbProfiles";
            this.mystbProfiles.Size = new System.Drawing.Size(500, 24);
            this.mystbProfiles.SizingGrip = false;
            this.mystbProfiles.TabIndex = 14;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.mybtnDeleteProfile);
            this.groupBox2.Controls.Add(this.mycboProfiles);
            this.groupBox2.Controls.Add(this.mybtnCreateNewProfile);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Location = new System.Drawing.Point(5, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(490, 427);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // mybtnDeleteProfile
            // 
            this.mybtnDeleteProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnDeleteProfile.Location = new System.Drawing.Point(337, 377);
            this.mybtnDeleteProfile.Name = "mybtnDeleteProfile";
            this.mybtnDeleteProfile.Size = new System.Drawing.Size(134, 42);
            this.mybtnDeleteProfile.TabIndex = 2;
            this.mybtnDeleteProfile.Text = "Delete Profile";
            this.mybtnDeleteProfile.UseVisualStyleBackColor = true;
            this.mybtnDeleteProfile.Click += new System.EventHandler(this.mybtnDeleteProfile_Click);
            // 
            // mycboProfiles
            // 
            this.mycboProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mycboProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mycboProfiles.FormattingEnabled = true;
            this.mycboProfiles.Location = new System.Drawing.Point(70, 23);
            this.mycboProfiles.Name = "mycboProfiles";
            this.mycboProfiles.Size = new System.Drawing.Size(414, 28);
            this.mycboProfiles.TabIndex = 0;
            this.mycboProfiles.SelectedIndexChanged += new System.EventHandler(this.mycboProfiles_SelectedIndexChanged);
            // 
            // mybtnCreateNewProfile
            // 
            this.mybtnCreateNewProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnCreateNewProfile.Location = new System.Drawing.Point(179, 377);
            this.mybtnCreateNewProfile.Name = "mybtnCreateNewProfile";
            this.mybtnCreateNewProfile.Size = new System.Drawing.Size(152, 42);
            this.mybtnCreateNewProfile.TabIndex = 3;
            this.mybtnCreateNewProfile.Text = "Create New Profile";
            this.mybtnCreateNewProfile.UseVisualStyleBackColor = true;
            this.mybtnCreateNewProfile.Click += new System.EventHandler(this.mybtnCreateNewProfile_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "Profile:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.myCheckOverrideProxy);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.mytxtTimeout);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.mytxtMaintenancePage);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.mytxtBSVersionURL);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.mytxtBSManifestURL);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.mytxtBSMetaManifestURL);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.mytxtVersionURL);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.mytxtManifestURL);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.mychkSelected);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.mybtnMakeSelected);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.mytxtMetaManifestURL);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.mytxtProfileName);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(13, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 322);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // myCheckOverrideProxy
            // 
            this.myCheckOverrideProxy.AutoSize = true;
            this.myCheckOverrideProxy.Enabled = false;
            this.myCheckOverrideProxy.Location = new System.Drawing.Point(154, 252);
            this.myCheckOverrideProxy.Name = "myCheckOverrideProxy";
            this.myCheckOverrideProxy.Size = new System.Drawing.Size(15, 14);
            this.myCheckOverrideProxy.TabIndex = 23;
            this.myCheckOverrideProxy.UseVisualStyleBackColor = true;
            this.myCheckOverrideProxy.CheckedChanged += new System.EventHandler(this.myCheckOverrideProxy_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 253);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "Bypass proxy:";
            // 
            // mytxtTimeout
            // 
            this.mytxtTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtTimeout.Location = new System.Drawing.Point(154, 224);
            this.mytxtTimeout.Name = "mytxtTimeout";
            this.mytxtTimeout.ReadOnly = true;
            this.mytxtTimeout.Size = new System.Drawing.Size(304, 20);
            this.mytxtTimeout.TabIndex = 20;
            this.mytxtTimeout.TextChanged += new System.EventHandler(this.mytxtTimeout_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 228);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Startup Timeout (ms):";
            // 
            // mytxtMaintenancePage
            // 
            this.mytxtMaintenancePage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtMaintenancePage.Location = new System.Drawing.Point(154, 198);
            this.mytxtMaintenancePage.Name = "mytxtMaintenancePage";
            this.mytxtMaintenancePage.ReadOnly = true;
            this.mytxtMaintenancePage.Size = new System.Drawing.Size(304, 20);
            this.mytxtMaintenancePage.TabIndex = 7;
            this.mytxtMaintenancePage.TextChanged += new System.EventHandler(this.mytxtMaintenancePage_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 202);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Maintenance Page:";
            // 
            // mytxtBSVersionURL
            // 
            this.mytxtBSVersionURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtBSVersionURL.Location = new System.Drawing.Point(154, 172);
            this.mytxtBSVersionURL.Name = "mytxtBSVersionURL";
            this.mytxtBSVersionURL.ReadOnly = true;
            this.mytxtBSVersionURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtBSVersionURL.TabIndex = 6;
            this.mytxtBSVersionURL.TextChanged += new System.EventHandler(this.mytxtBSVersionURL_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Bootstrap Version URL:";
            // 
            // mytxtBSManifestURL
            // 
            this.mytxtBSManifestURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtBSManifestURL.Location = new System.Drawing.Point(154, 146);
            this.mytxtBSManifestURL.Name = "mytxtBSManifestURL";
            this.mytxtBSManifestURL.ReadOnly = true;
            this.mytxtBSManifestURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtBSManifestURL.TabIndex = 5;
            this.mytxtBSManifestURL.TextChanged += new System.EventHandler(this.mytxtBSManifestURL_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Bootstrap Manifest URL:";
            // 
            // mytxtBSMetaManifestURL
            // 
            this.mytxtBSMetaManifestURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtBSMetaManifestURL.Location = new System.Drawing.Point(154, 121);
            this.mytxtBSMetaManifestURL.Name = "mytxtBSMetaManifestURL";
            this.mytxtBSMetaManifestURL.ReadOnly = true;
            this.mytxtBSMetaManifestURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtBSMetaManifestURL.TabIndex = 4;
            this.mytxtBSMetaManifestURL.TextChanged += new System.EventHandler(this.mytxtBSMetaManifestURL_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Bootstrap MetaManifest URL:";
            // 
            // mytxtVersionURL
            // 
            this.mytxtVersionURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtVersionURL.Location = new System.Drawing.Point(154, 95);
            this.mytxtVersionURL.Name = "mytxtVersionURL";
            this.mytxtVersionURL.ReadOnly = true;
            this.mytxtVersionURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtVersionURL.TabIndex = 3;
            this.mytxtVersionURL.TextChanged += new System.EventHandler(this.mytxtVersionURL_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Version URL:";
            // 
            // mytxtManifestURL
            // 
            this.mytxtManifestURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtManifestURL.Location = new System.Drawing.Point(154, 69);
            this.mytxtManifestURL.Name = "mytxtManifestURL";
            this.mytxtManifestURL.ReadOnly = true;
            this.mytxtManifestURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtManifestURL.TabIndex = 2;
            this.mytxtManifestURL.TextChanged += new System.EventHandler(this.mytxtManifestURL_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Manifest URL:";
            // 
            // mychkSelected
            // 
            this.mychkSelected.AutoSize = true;
            this.mychkSelected.Enabled = false;
            this.mychkSelected.Location = new System.Drawing.Point(154, 290);
            this.mychkSelected.Name = "mychkSelected";
            this.mychkSelected.Size = new System.Drawing.Size(15, 14);
            this.mychkSelected.TabIndex = 8;
            this.mychkSelected.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 291);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(52, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Selected:";
            // 
            // mybtnMakeSelected
            // 
            this.mybtnMakeSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnMakeSelected.Enabled = false;
            this.mybtnMakeSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mybtnMakeSelected.Location = new System.Drawing.Point(357, 275);
            this.mybtnMakeSelected.Name = "mybtnMakeSelected";
            this.mybtnMakeSelected.Size = new System.Drawing.Size(98, 42);
            this.mybtnMakeSelected.TabIndex = 9;
            this.mybtnMakeSelected.Text = "Select";
            this.mybtnMakeSelected.UseVisualStyleBackColor = true;
            this.mybtnMakeSelected.Click += new System.EventHandler(this.mybtnMakeSelected_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Name:";
            // 
            // mytxtMetaManifestURL
            // 
            this.mytxtMetaManifestURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtMetaManifestURL.Location = new System.Drawing.Point(154, 43);
            this.mytxtMetaManifestURL.Name = "mytxtMetaManifestURL";
            this.mytxtMetaManifestURL.ReadOnly = true;
            this.mytxtMetaManifestURL.Size = new System.Drawing.Size(304, 20);
            this.mytxtMetaManifestURL.TabIndex = 1;
            this.mytxtMetaManifestURL.TextChanged += new System.EventHandler(this.mytxtMetaManifestURL_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "MetaManifest URL:";
            // 
            // mytxtProfileName
            // 
            this.mytxtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtProfileName.Location = new System.Drawing.Point(154, 18);
            this.mytxtProfileName.Name = "mytxtProfileName";
            this.mytxtProfileName.ReadOnly = true;
            this.mytxtProfileName.Size = new System.Drawing.Size(304, 20);
            this.mytxtProfileName.TabIndex = 0;
            this.mytxtProfileName.TextChanged += new System.EventHandler(this.mytxtProfileName_TextChanged);
            // 
            // mybtnReloadProfiles
            // 
            this.mybtnReloadProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnReloadProfiles.Location = new System.Drawing.Point(186, 452);
            this.mybtnReloadProfiles.Name = "mybtnReloadProfiles";
            this.mybtnReloadProfiles.Size = new System.Drawing.Size(98, 50);
            this.mybtnReloadProfiles.TabIndex = 1;
            this.mybtnReloadProfiles.Text = "Reload Profiles";
            this.mybtnReloadProfiles.UseVisualStyleBackColor = true;
            this.mybtnReloadProfiles.Click += new System.EventHandler(this.mybtnReloadProfiles_Click);
            // 
            // mybtnSaveProfiles
            // 
            this.mybtnSaveProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnSaveProfiles.Location = new System.Drawing.Point(290, 452);
            this.mybtnSaveProfiles.Name = "mybtnSaveProfiles";
            this.mybtnSaveProfiles.Size = new System.Drawing.Size(98, 50);
            this.mybtnSaveProfiles.TabIndex = 2;
            this.mybtnSaveProfiles.Text = "Save Profiles";
            this.mybtnSaveProfiles.UseVisualStyleBackColor = true;
            this.mybtnSaveProfiles.Click += new System.EventHandler(this.mybtnSaveProfiles_Click);
            // 
            // BDTMMonitorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.ClientSize = new System.Drawing.Size(508, 565);
            this.Controls.Add(this.mytabControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(356, 336);
            this.Name = "BDTMMonitorForm";
            this.Text = "FenteTix Diagnostic";
            this.Load += new System.EventHandler(this.BDTMMonitorForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BDTMMonitorForm_Closing);
            this.Move += new System.EventHandler(this.BDTMMonitorForm_Move);
            this.Resize += new System.EventHandler(this.BDTMMonitorForm_Resize);
            this.panel1.ResumeLayout(false);
            this.mytabControl.ResumeLayout(false);
            this.mytabBDTM.ResumeLayout(false);
            this.mytabSnapshot.ResumeLayout(false);
            this.mytabProfiles.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{	
			// Logging settings come from monitorLogging.xml beside the assembly and are watched,
			// so edits take effect while running.
			String appPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			String loggingSettingsFilename = Path.Combine( appPath, "monitorLogging.xml" );
			log4net.Config.XmlConfigurator.ConfigureAndWatch( new FileInfo( loggingSettingsFilename ) );
			
			myLog.Debug( "Started monitor program" );
			
			try
			{
				Application.EnableVisualStyles();
				Application.DoEvents();
				myMainForm = new BDTMMonitorForm();
				// Any exception escaping form construction or the message loop ends up in the
				// message box below.
				Application.Run( myMainForm );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.ToString(), ex.Message );
			}
		}
		
		private void mybtnExit_Click( object sender, EventArgs e )
		{
			Close();
		}
		
		/// <summary>
		/// Rebuilds the list rows from myDiagnosticDump, keeping each InstalledFileInfo in the
		/// row's Tag; Update after each add repaints progressively while the list fills.
		/// </summary>
		private void populateInstalledFilesView()
		{
			mylvInstalledFiles.Items.Clear();
			foreach( InstalledFileInfo fileInfo in myDiagnosticDump.InstalledFileList )
			{
				ListViewItem lvItem = new ListViewItem( fileInfo.getLVEntry() );
				lvItem.Tag = fileInfo;
				mylvInstalledFiles.Items.Add( lvItem );
				mylvInstalledFiles.Update();
			}
		}
		
		/// <summary>
		/// Builds a fresh dump and fills the version labels and file list; any failure is only
		/// logged and myHaveLoadedInstalledFiles stays false, so the next visit to the tab tries
		/// again.
		/// </summary>
		private void refreshInstalledFilesList()
		{
			try
			{
				//Get a new AUM that knows about any updates; ours keeps the profiles being edited.
				myDiagnosticDump = DiagnosticFactory.generateDump( new AUM(), this );
				mylblVersion.Text = myDiagnosticDump.InstalledManifest.Version.ToString();
				mylblBootstrapVersion.Text = myDiagnosticDump.BootstrapManifest.Version.ToString();
				populateInstalledFilesView();
				// A new comparer resets any column sort the user chose back to Filename ascending.
				mylvInstalledFiles.ListViewItemSorter = new InstalledFilesLVComparer( DEFAULT_SORT_COLUMN, true );
				mylvInstalledFiles.Sort();
				myHaveLoadedInstalledFiles = true;
			}
			catch( Exception ex )
			{
				myLog.Error( "Failed to refresh installed files list.", ex );
			}
		}
		
		/// <summary>
		/// Rebuilds the profile combo from static Configurations and then DynamicConfigurations
		/// after clearing the edit fields; clearing is harmless because Items.Clear leaves
		/// SelectedIndex at -1 and the TextChanged handlers skip in that case.
		/// </summary>
		private void PopulateConfigurationProfiles()
		{
			//Forget current items
			mycboProfiles.Items.Clear();
			mytxtMetaManifestURL.Text = string.Empty;
			mytxtManifestURL.Text = string.Empty;
			mytxtVersionURL.Text = string.Empty;
			mytxtBSMetaManifestURL.Text = string.Empty;
			mytxtBSManifestURL.Text = string.Empty;
			mytxtBSVersionURL.Text = string.Empty;
			mytxtMaintenancePage.Text = string.Empty;
			mytxtTimeout.Text = string.Empty;
			myCheckOverrideProxy.Checked = false;
			mychkSelected.Checked = false;
			mybtnMakeSelected.Enabled = false;
			mybtnDeleteProfile.Enabled = false;
			
			//Fill it up again.
			foreach( AUMUrlConfiguration urlConfig in myAUMManager.ConfigFile.Configurations )
			{
				ConnectionProfileContainer cpc = new ConnectionProfileContainer( urlConfig.Name );
				mycboProfiles.Items.Add( cpc );
			}
			foreach( AUMUrlConfiguration dynUrlConfig in myAUMManager.ConfigFile.DynamicConfigurations )
			{
				ConnectionProfileContainer cpc = new ConnectionProfileContainer( dynUrlConfig.Name );
				mycboProfiles.Items.Add( cpc );
			}
			
			//Make something selected
			if( mycboProfiles.Items.Count > 0 )
			{
				// A new GUID matches no profile name, so mycboProfiles_SelectedIndexChanged sees a
				// difference and refills the fields even if the selected profile has the name
				// shown before the reload.
				mytxtProfileName.Text = Guid.NewGuid().ToString();
				foreach( ConnectionProfileContainer cpc in mycboProfiles.Items )
				{
					// If several containers report Selected, the last one wins; if none do,
					// nothing is selected and the fields stay empty.
					if( cpc.Selected )
					{
						mycboProfiles.SelectedItem = cpc;
					}
				}
			}
		}
		
		/// <summary>
		/// Fetches BDTM's job list and queues a display refresh, retrying until it succeeds or the
		/// user cancels. It runs on a background thread, either from the timer or from an async
		/// delegate, and returns at once if another update is already in progress.
		/// </summary>
		private void update()
		{
			lock( this )
			{
				if( myUpdateStarted )
				{
					return;
				}
				myUpdateStarted = true;
			}
			
			try
			{
				// Leaves by break on success or by RetryCancelledException on Cancel; any other
				// exception propagates to the caller after finally clears the flag.
				while( true )
				{
					try
					{
						if( !myConnected )
						{
							myLog.Debug( "Establishing a connection with BDTM..." );
							if( myMainForm != null )
							{
								try
								{
									myMainForm.Invoke( new AnonymousDelegate(
										delegate()
										{
											mystbStatus.Text = "Attempting to Communicate with BDTM...";
										}
									) );
								}
								catch( Exception e )
								{
									myLog.Warn( e );
								}
							}
						}
						
						// Shares a lock with updateControlList and cancel-selected, so replacing
						// myJobList cannot interleave with them.
						lock( myctlDownloads )
						{
							myLog.Debug( "Getting job list." );
							myJobList = BDTMRemotingInterface.getInterface().getBDTMJobList();
							myLog.Debug( "Got job list, " + myJobList.Count.ToString() + " entries." );
						}
						if( myMainForm != null )
						{
							try
							{
								// BeginInvoke queues the reconcile on the UI thread without
								// waiting for it.
								myMainForm.BeginInvoke( new MethodInvoker( updateControlList ), null );
							}
							catch( Exception e )
							{
								myLog.Error( "Failed to BeginInvoke updateControlsList.  " + e.Message );
								myLog.Debug( e );
							}
						}
						myConnected = true;
						// Build date and Connected text are set only on the first success after
						// the status stopped reading Connected.
						if( mystbStatus.Text != "Connected" )
						{
							// DateTime.MaxValue marks a build date that could not be read, and the
							// date label is then left unchanged.
							DateTime lBuildDate = DateTime.MaxValue;
							try
							{
								lBuildDate = BDTMRemotingInterface.getInterface().bdtmBuildDate();
							}
							catch( Exception e )
							{
								myLog.Debug( "Could not get BDTM build date.", e );
							}
							
							if( myMainForm != null )
							{
								try
								{
									myMainForm.Invoke( new AnonymousDelegate(
										delegate()
										{
											mystbStatus.Text = "Connected";
										}
									) );
									if( lBuildDate != DateTime.MaxValue )
									{
										myMainForm.Invoke( new AnonymousDelegate(
											delegate()
											{
												mylblBDTMDate.Text = lBuildDate.ToShortDateString() + " " + lBuildDate.ToShortTimeString();
											}
										) );
									}
								}
								catch( Exception e )
								{
									myLog.Warn( e );
								}
							}
						}
						break;
					}
					catch( BDTMUnavailableException ex )
					{
						myConnected = false;
						myLog.Error( "Could not talk to BDTM on update attempt." );
						myLog.Debug( ex.GetType().Name + ": " + ex.Message );
						// Defaults to Retry, so without a form, or if Invoke fails, the loop
						// retries without asking.
						DialogResult dr = DialogResult.Retry;
						if( myMainForm != null )
						{
							try
							{
								myMainForm.Invoke( new AnonymousDelegate(
									delegate()
									{
										mystbStatus.Text = "Failed Connecting to BDTM";
										// Shown inside Invoke, so the dialog is modal on the UI
										// thread and this thread waits for the answer through the
										// captured dr.
										dr = MessageBox.Show( myMainForm, ex.Message, "Failed to Communicate with BDTM", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning );
									}
								) );
							}
							catch( Exception e )
							{
								myLog.Warn( e );
							}
						}
						if( dr == DialogResult.Cancel )
						{
							myUpdateStarted = false;
							throw new RetryCancelledException( "Update cancelled" );
						}
					}
				}
			}
			finally
			{
				myUpdateStarted = false;
			} //try
			
		}
		
		/// <summary>
		/// Brings myctlDownloads in line with myJobList on the UI thread. For example, with
		/// controls for jobs A and B and a job list of B and C, B is updated, C gets a new control
		/// and A is removed.
		/// </summary>
		private void updateControlList()
		{
			myLog.Debug( "Entering update control list method" );
			lock( myctlDownloads )
			{
				myLog.Debug( "Locked control list" );
				try
				{
					// Add a copy of all controls in the control list, then remove the ones that
					// are in the job list, and what is left over are those that have disappeared
					// so we need to remove them from the controls list.
					Hashtable disappearedControls = new Hashtable();
					foreach( Guid key in myControlList.Keys )
					{
						disappearedControls.Add( key, myControlList[ key ] );
					}
					foreach( BDTMDownloadJob job in myJobList )
					{
						DownloadingControl control = ( DownloadingControl ) myControlList[ job.BITSJobID ];
						if( control == null )
						{
							DownloadingControl downloadControl = new DownloadingControl( job );
							myctlDownloads.Add( downloadControl );
							myControlList.Add( job.BITSJobID, downloadControl );
						}
						else
						{
							disappearedControls.Remove( job.BITSJobID );
							// A job with no requests keeps its control's previous state.
							if( job.Requests.Count > 0 )
							{
								control.setCurrentState( job );
							}
						}
					}
					foreach( Guid id in disappearedControls.Keys )
					{
						DownloadingControl disappearedControl = disappearedControls[ id ] as DownloadingControl;
						myctlDownloads.Remove( disappearedControl );
						myControlList.Remove( id );
					}
					// Cancel All is enabled only while at least one job control is shown.
					if( myControlList.Count > 0 )
					{
						mymnuCancelAll.Enabled = true;
					}
					else
					{
						mymnuCancelAll.Enabled = false;
					}
				}
				catch( Exception ex )
				{
					myLog.Error( ex );
				}
			}
		}
		
		/// <summary>
		/// Stops the timer while update runs so ticks cannot stack. It restarts after success or an
		/// ordinary failure, but a user cancel leaves polling off until setOptions runs again.
		/// </summary>
		private void myUpdateTimer_Elapsed( object sender, ElapsedEventArgs e )
		{
			myLog.Debug( "Update timer elapsed:  updating..." );
			try
			{
				myUpdateTimer.Stop();
				update();
				myUpdateTimer.Start();
			}
			catch( RetryCancelledException ex )
			{
				myLog.Debug( "Update on timer elapsed failed, retry cancelled.", ex );
				// retry canceled
			}
			catch( Exception ex )
			{
				myLog.Debug( "Update on timer elapsed failed.", ex );
				myUpdateTimer.Start();
			}
			
		}
		
		private void mymnuOptions_Click( object sender, EventArgs e )
		{
			OptionsForm dialog = new OptionsForm( myOptions );
			MonitorOptions newOptions = dialog.queryOptions( this );
			
			// A null result leaves the current options and timer untouched.
			if( newOptions != null )
			{
				myOptions = newOptions;
				setOptions();
			
				try
				{
					// A failed save is reported, but the new options stay in effect for this
					// session.
					myOptions.save();
					myLog.Debug( "Saved options to " + myOptions.getFileName() );
				}
				catch( Exception ex )
				{
					myLog.Error( ex.GetType().Name + ": " + ex.Message );
					MessageBox.Show( "Failed to create " + myOptions.getFileName() + Environment.NewLine + ex.Message, "Could Not Write Options File" );
				}
			}
		}
		
		/// <summary>
		/// An update rate equal to UNDEFINED_OPTIONS_VALUE turns polling off and clears the status
		/// bar; any other value becomes the timer interval in milliseconds.
		/// </summary>
		private void setOptions()
		{
			// get our update rate
			if( myOptions.UpdateRate != MonitorOptions.UNDEFINED_OPTIONS_VALUE )
			{
				myUpdateTimer.Interval = myOptions.UpdateRate;
				myUpdateTimer.Start();
				myLog.Debug( "Starting refresh timer with interval " + myUpdateTimer.Interval );
			}
			else
			{
				myUpdateTimer.Stop();
				mystbStatus.Text = "";
			}
		}
		
		private void BDTMMonitorForm_Move( object sender, EventArgs e )
		{
			// Kept in memory only; the values reach disk when the form closes or options are
			// saved.
			if( myIsLoaded )
			{
				myOptions.LocationX = Location.X;
				myOptions.LocationY = Location.Y;
			}
		}
		
		private void BDTMMonitorForm_Resize( object sender, EventArgs e )
		{
			if( myIsLoaded )
			{
				myOptions.SizeX = Size.Width;
				myOptions.SizeY = Size.Height;
			}
		}
		
		/// <summary>
		/// Widths are stored in header order so Load can reapply them by position.
		/// </summary>
		private void BDTMMonitorForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			myOptions.ColumnWidths.Clear();
			foreach( ColumnHeader column in mylvInstalledFiles.Columns )
			{
				myOptions.ColumnWidths.Add( column.Width );
			}
			myOptions.save();
		}
		
		private void BDTMMonitorForm_Load( object sender, EventArgs e )
		{
			try
			{
				// Position and size each apply only when both of their coordinates were saved.
				if( myOptions.LocationX != MonitorOptions.UNDEFINED_OPTIONS_VALUE && myOptions.LocationY != MonitorOptions.UNDEFINED_OPTIONS_VALUE )
				{
					Location = new Point( myOptions.LocationX, myOptions.LocationY );
				}
				if ( myOptions.SizeX != MonitorOptions.UNDEFINED_OPTIONS_VALUE && myOptions.SizeY != MonitorOptions.UNDEFINED_OPTIONS_VALUE )
				{
					Size = new Size ( myOptions.SizeX, myOptions.SizeY );
				}
				int i = 0;
				// Widths are matched to columns by index, in the order BDTMMonitorForm_Closing
				// wrote them.
				foreach ( int width in myOptions.ColumnWidths )
				{
					if( mylvInstalledFiles.Columns[ i ] != null )
					{
						mylvInstalledFiles.Columns[ i ].Width = width;
					}
					i++;
				}
				// Set last, so a failure above leaves placement tracking off for the session.
				myIsLoaded = true;
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on form load.", ex );
			}
		}
		
		private void mybtnUpdate_Click( object sender, EventArgs e )
		{
			try
			{
				// update blocks on remote calls and dialogs, so it runs on a thread-pool thread
				// through the delegate's BeginInvoke.
				UpdateDisplayDelegate deleg = new UpdateDisplayDelegate( update );
				deleg.BeginInvoke( null, null );
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on display update async call.", ex );
			}
		}
		
		private void mymnuExit_Click( object sender, EventArgs e )
		{
			Close();
		}
		
		private void mylvInstalledFiles_ColumnClick( object sender, ColumnClickEventArgs e )
		{
			string columnName = mylvInstalledFiles.Columns[ e.Column ].Text;
			// The sorter is set in refreshInstalledFilesList. Clicking the same column flips the
			// direction, and a different column starts ascending; e.g. with Size ascending,
			// clicking Size sorts descending, then clicking Hash sorts Hash ascending.
			InstalledFilesLVComparer comparer = ( InstalledFilesLVComparer ) mylvInstalledFiles.ListViewItemSorter;
			if ( columnName == comparer.ColumnName )
			{
				comparer.IsAscending = !comparer.IsAscending;
			}
			else
			{
				comparer.ColumnName = columnName;
				comparer.IsAscending = true; //Default to ascending, just cuz.
			}
			mylvInstalledFiles.Sort();
		}
		
		private void mybtnRefresh_Click( object sender, EventArgs e )
		{
			refreshInstalledFilesList();
		}
		
		private void mybtnCopy_Click( object sender, EventArgs e )
		{
			copyInstallInfoToClipboard();
		}
		
		private void mymnuCopy_Click( object sender, EventArgs e )
		{
			copyInstallInfoToClipboard();
		}
		
		/// <summary>
		/// Serializes myDiagnosticDump to XML in memory and puts the text on the clipboard; each
		/// failure is only logged.
		/// </summary>
		private void copyInstallInfoToClipboard()
		{
			string diagnosticDumpText;
			try
			{
				using( Stream stream = new MemoryStream() )
				{
					Serializer.SerializeObj( myDiagnosticDump, stream, SerializationMethod.Xml );
					// Rewinds so the reader starts at the serialized text rather than at the end
					// of the stream.
					stream.Seek( 0, SeekOrigin.Begin );
					using( TextReader reader = new StreamReader( stream ) )
					{
						diagnosticDumpText = reader.ReadToEnd();
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Could not generate diagnostic dump.", ex );
				return;
			}
			try
			{
				Clipboard.SetDataObject( diagnosticDumpText );
			}
			catch( Exception ex )
			{
				myLog.Error( "Could not copy diagnostic dump to clipboard.", ex );
			}
		}
		
		private void myctlDownloads_SelectionChanged( SelectableControl selectedControl )
		{
			// Cancel Selected is usable only while a download control is selected.
			if( selectedControl != null )
			{
				mymnuCancelSelected.Enabled = true;
			}
			else
			{
				mymnuCancelSelected.Enabled = false;
			}
		}
		
		private void mymnuCancelSelected_Click( object sender, EventArgs e )
		{
			// Holds the same lock as updateControlList, so the selected control is not removed
			// while its requests are read.
			lock( myctlDownloads )
			{
				try
				{
					DownloadingControl control = ( DownloadingControl ) myctlDownloads.SelectedControl;
					BDTMFileRequest[] list = control.getSelectedRequests();
					CancelDownloadDelegate deleg = new CancelDownloadDelegate( cancelDownloadRequest );
					// The remote cancel calls run on a thread-pool thread so the UI does not wait
					// on them.
					deleg.BeginInvoke( list, null, null );
				}
				catch( Exception ex )
				{
					myLog.Error( "Exception on cancel selected button click.", ex );
				}
			}
			
		}
		
		/// <summary>
		/// Cancels each request separately, so one failure is logged without stopping the rest,
		/// then starts a fresh update so the view shows the outcome.
		/// </summary>
		private void cancelDownloadRequest( BDTMFileRequest[] list )
		{
			foreach( BDTMFileRequest bdtmReq in list )
			{
				myLog.Info( "Cancelling request: " + bdtmReq.ToString() );
				try
				{
					BDTMRemotingInterface.getInterface().cancel( bdtmReq.ReqID );
				}
				catch( Exception ex )
				{
					myLog.Error( "Failed to cancel request " + bdtmReq.ReqID );
					myLog.Debug( ex );
				}
			}
			try
			{
				UpdateDisplayDelegate deleg = new UpdateDisplayDelegate( update );
				deleg.BeginInvoke( null, null );
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on display update async call.", ex );
			}
		}
		
		private void mymnuCancelAll_Click( object sender, EventArgs e )
		{
			try
			{
				CancelAllDelegate deleg = new CancelAllDelegate( cancelAll );
				deleg.BeginInvoke( null, null );
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on cancel all async call.", ex );
			}
		}
		
		/// <summary>
		/// Fetches the job list again rather than using the displayed one, so jobs added since the
		/// last poll are cancelled as well.
		/// </summary>
		private void cancelAll()
		{
			try
			{
				myJobList = BDTMRemotingInterface.getInterface().getBDTMJobList();
			}
			catch( Exception ex )
			{
				myLog.Debug( ex );
				MessageBox.Show( ex.Message );
				return;
			}
			foreach( BDTMDownloadJob job in myJobList )
			{
				foreach( BDTMFileRequest req in job.Requests )
				{
					try
					{
						BDTMRemotingInterface.getInterface().cancel( req.ReqID );
					}
					catch( Exception ex )
					{
						myLog.Error( "Failed to cancel request: " + req.ReqID );
						myLog.Debug( ex );
					}
				}
			}
			try
			{
				UpdateDisplayDelegate deleg = new UpdateDisplayDelegate( update );
				deleg.BeginInvoke( null, null );
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on display update async call.", ex );
			}
		}
		
		private void mybtnClose_Click( object sender, EventArgs e )
		{
			Close();
		}
		
		/// <summary>
		/// Fills the property fields from the chosen profile and makes them editable unless it is
		/// built-in. The name comparison skips the refill when the same profile is reselected, as
		/// happens after a rename or Select.
		/// </summary>
		private void mycboProfiles_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						if( mytxtProfileName.Text != cpc.Name )
						{
							// Setting the name first means mytxtProfileName_TextChanged finds it
							// equal to cpc.Name and does not rename; the assignments below fire
							// their own TextChanged handlers, which write the same values back.
							mytxtProfileName.Text = cpc.Name;
							mychkSelected.Checked = cpc.Selected;
							mytxtMetaManifestURL.Text = cpc.UrlConfig.MetaManifestURL;
							mytxtManifestURL.Text = cpc.UrlConfig.ManifestURL;
							mytxtVersionURL.Text = cpc.UrlConfig.VersionURL;
							mytxtBSMetaManifestURL.Text = cpc.UrlConfig.BootstrapMetaManifestURL;
							mytxtBSManifestURL.Text = cpc.UrlConfig.BootstrapManifestURL;
							mytxtBSVersionURL.Text = cpc.UrlConfig.BootstrapVersionURL;
							mytxtMaintenancePage.Text = cpc.UrlConfig.MaintenancePage;
							mytxtTimeout.Text = cpc.UrlConfig.TimeoutIntervalInMS.ToString();
							myCheckOverrideProxy.Checked = cpc.UrlConfig.OverrideProxy;
							bool readOnly = cpc.ReadOnly;
							mytxtProfileName.ReadOnly = readOnly;
							mytxtMetaManifestURL.ReadOnly = readOnly;
							mytxtManifestURL.ReadOnly = readOnly;
							mytxtVersionURL.ReadOnly = readOnly;
							mytxtBSMetaManifestURL.ReadOnly = readOnly;
							mytxtBSManifestURL.ReadOnly = readOnly;
							mytxtBSVersionURL.ReadOnly = readOnly;
							mytxtMaintenancePage.ReadOnly = readOnly;
							mytxtTimeout.ReadOnly = readOnly;
							myCheckOverrideProxy.Enabled = !readOnly;
							mybtnDeleteProfile.Enabled = !readOnly;
							mybtnMakeSelected.Enabled = true;
						}
						return;
					}
				}
				// Reached when nothing is selected: every field is cleared and locked, and the
				// TextChanged handlers skip because SelectedIndex is negative.
				mytxtProfileName.Text = string.Empty;
				mytxtMetaManifestURL.Text = string.Empty;
				mytxtManifestURL.Text = string.Empty;
				mytxtVersionURL.Text = string.Empty;
				mytxtBSMetaManifestURL.Text = string.Empty;
				mytxtBSManifestURL.Text = string.Empty;
				mytxtBSVersionURL.Text = string.Empty;
				mytxtMaintenancePage.Text = string.Empty;
				mytxtTimeout.Text = string.Empty;
				myCheckOverrideProxy.Checked = false;
				mytxtProfileName.ReadOnly = true;
				mytxtMetaManifestURL.ReadOnly = true;
				mytxtManifestURL.ReadOnly = true;
				mytxtVersionURL.ReadOnly = true;
				mytxtBSMetaManifestURL.ReadOnly = true;
				mytxtBSManifestURL.ReadOnly = true;
				mytxtBSVersionURL.ReadOnly = true;
				mytxtMaintenancePage.ReadOnly = true;
				mytxtTimeout.ReadOnly = true;
				myCheckOverrideProxy.Enabled = false;
				mybtnMakeSelected.Enabled = false;
				mybtnDeleteProfile.Enabled = false;
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Writes the text straight into the selected profile's live configuration; nothing reaches
		/// disk until Save Profiles, and Reload Profiles discards the change.
		/// </summary>
		private void mytxtMetaManifestURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.MetaManifestURL = mytxtMetaManifestURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the manifest URL.
		/// </summary>
		private void mytxtManifestURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.ManifestURL = mytxtManifestURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the version URL.
		/// </summary>
		private void mytxtVersionURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.VersionURL = mytxtVersionURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the bootstrap MetaManifest URL.
		/// </summary>
		private void mytxtBSMetaManifestURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.BootstrapMetaManifestURL = mytxtBSMetaManifestURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the bootstrap manifest URL.
		/// </summary>
		private void mytxtBSManifestURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.BootstrapManifestURL = mytxtBSManifestURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the bootstrap version URL.
		/// </summary>
		private void mytxtBSVersionURL_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.BootstrapVersionURL = mytxtBSVersionURL.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap version URL changed.", ex );
			}
		}
		
		/// <summary>
		/// Same pattern as the MetaManifest handler, for the maintenance page.
		/// </summary>
		private void mytxtMaintenancePage_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						cpc.UrlConfig.MaintenancePage = mytxtMaintenancePage.Text;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile maintenance page changed.", ex );
			}
		}
		
		/// <summary>
		/// Renames the profile on every text change: the configuration is re-added under the new
		/// name, the current selection moves to it if it was selected, and the old name is removed.
		/// For example, typing a 2 after Alpha adds Alpha2 and removes Alpha.
		/// </summary>
		private void mytxtProfileName_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						if( mytxtProfileName.Text != cpc.Name )
						{
							AUMUrlConfiguration oldConfig = myAUMManager.ConfigFile.GetConfiguration( cpc.Name );
							string oldName = cpc.Name;
							// The Name setter throws for built-in profiles; the catch below logs
							// it before the config file is touched.
							cpc.Name = mytxtProfileName.Text;
							oldConfig.Name = cpc.Name;
							myAUMManager.ConfigFile.AddConfiguration( oldConfig );
							if( cpc.Selected )
							{
								// The selection is moved before the old name is removed.
								myAUMManager.ConfigFile.SetCurrentConfiguration( cpc.Name );
							}
							myAUMManager.ConfigFile.RemoveConfiguration( oldName );
							int index = mycboProfiles.Items.IndexOf( cpc );
							// Reassigning the item makes the combo box redraw it with its new
							// ToString text.
							mycboProfiles.Items[ index ] = cpc;
							mycboProfiles.SelectedIndex = index;
						}
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile name text changed.", ex );
			}
		}
		
		/// <summary>
		/// Returns the combo item at the selected index, or null when nothing is selected.
		/// </summary>
		private ConnectionProfileContainer GetSelectedProfile()
		{
			if( mycboProfiles.SelectedIndex >= 0 )
			{
				return mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
			}
			return null;
		}
		
		/// <summary>
		/// Makes the chosen profile the config file's current one, then reassigns the old and new
		/// items so the * marker moves between them.
		/// </summary>
		private void mybtnMakeSelected_Click( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null && !cpc.Selected )
					{
						AUMUrlConfiguration oldSelectedConfig = myAUMManager.ConfigFile.SelectedConfiguration as AUMUrlConfiguration;
						myAUMManager.ConfigFile.SetCurrentConfiguration( cpc.Name );
						if( oldSelectedConfig != null )
						{
							// A new container with the old name equals the existing item, so
							// IndexOf finds its position.
							ConnectionProfileContainer oldCpc = new ConnectionProfileContainer( oldSelectedConfig.Name );
							int index = mycboProfiles.Items.IndexOf( oldCpc );
							mycboProfiles.Items[ index ] = oldCpc;
						}
						mychkSelected.Checked = cpc.Selected;
						int newIndex = mycboProfiles.Items.IndexOf( cpc );
						mycboProfiles.Items[ newIndex ] = cpc;
						mycboProfiles.SelectedIndex = newIndex;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile select button click.", ex );
			}
		}
		
		/// <summary>
		/// Creates a profile that copies the default configuration's URLs and timeout; the proxy
		/// flag keeps whatever the new object starts with.
		/// </summary>
		private void mybtnCreateNewProfile_Click( object sender, EventArgs e )
		{
			try
			{
				AUMUrlConfiguration newConfig = new AUMUrlConfiguration( "New Profile" );
				AUMUrlConfiguration defaultConfig = myAUMManager.ConfigFile.GetConfiguration( myAUMManager.ConfigFile.DefaultConfiguration ) as AUMUrlConfiguration;
				newConfig.MetaManifestURL = defaultConfig.MetaManifestURL;
				newConfig.ManifestURL = defaultConfig.ManifestURL;
				newConfig.VersionURL = defaultConfig.VersionURL;
				newConfig.BootstrapMetaManifestURL = defaultConfig.BootstrapMetaManifestURL;
				newConfig.BootstrapManifestURL = defaultConfig.BootstrapManifestURL;
				newConfig.BootstrapVersionURL = defaultConfig.BootstrapVersionURL;
				newConfig.MaintenancePage = defaultConfig.MaintenancePage;
				newConfig.TimeoutIntervalInMS = defaultConfig.TimeoutIntervalInMS;
				int count = 0;
				// Picks the first free name: New Profile, then New Profile 0, New Profile 1, and
				// so on.
				while( myAUMManager.ConfigFile.Contains( newConfig.Name ) )
				{
					newConfig.Name = "New Profile " + count.ToString();
					count++;
				}
				myAUMManager.ConfigFile.AddConfiguration( newConfig );
				mycboProfiles.Items.Add( new ConnectionProfileContainer( newConfig.Name ) );
				// Selecting the new last item fills the fields through SelectedIndexChanged.
				mycboProfiles.SelectedIndex = mycboProfiles.Items.Count - 1;
			}
			catch( Exception ex )
			{
				myLog.Error( "Could not add new profile.", ex );
			}
		}
		
		/// <summary>
		/// Delete is enabled only for non-built-in profiles, in SelectedIndexChanged.
		/// </summary>
		private void mybtnDeleteProfile_Click( object sender, EventArgs e )
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						int oldIndex = mycboProfiles.SelectedIndex;
						// Moves the selection to the next item, or to the previous one when
						// deleting the last; deleting the only item sets the index to -1, which
						// clears the fields.
						if( oldIndex + 1 < mycboProfiles.Items.Count )
						{
							mycboProfiles.SelectedIndex += 1;
						}
						else
						{
							mycboProfiles.SelectedIndex -= 1;
						}
						// The saved index still points at the deleted item, because the selection
						// has moved to a different index.
						mycboProfiles.Items.RemoveAt( oldIndex );
						myAUMManager.ConfigFile.RemoveConfiguration( cpc.Name );
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on delete profile button click.", ex );
			}
		}
		
		private void mybtnSaveProfiles_Click( object sender, EventArgs e )
		{
			try
			{
				// Only this writes profile edits to disk.
				myAUMManager.ConfigFile.save();
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on saving config file.", ex );
				MessageBox.Show( "Failed to save the profiles" + Environment.NewLine + ex.Message, "Could Not Save Profiles" );
			}
		}
		
		private void mybtnReloadProfiles_Click( object sender, EventArgs e )
		{
			try
			{
				// A fresh AUM rereads the config file, discarding unsaved edits held by the old
				// instance.
				myAUMManager = new AUM();
				PopulateConfigurationProfiles();
			}
			catch( Exception ex )
			{
				myLog.Debug( "Exception on saving config file.", ex );
			}
		}

		/// <summary>
		/// After confirmation (Cancel is the default button), starts the fallback bootstrap through
		/// BootstrapCloner and ends the process at once with exit code 0, without going through the
		/// form's Closing handler, so current placement and column widths are not saved.
		/// </summary>
		private void mymnuRunFallback_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult r = MessageBox.Show(
					"This feature is intended only for situations where your installed version of the updater is malfunctioning in a way that it cannot download and install updates itself as normal." +
					"  Continue?",
					"Update Using Fallback Updater?",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2 );
				if( r == DialogResult.OK )
				{
					String appPath = Application.StartupPath;
					String fallbackDir = Path.Combine( appPath, FALLBACK_DIRECTORY );
					String fallbackExe = Path.Combine( fallbackDir, FALLBACK_BOOTSTRAP_EXECUTABLE_NAME );
					BootstrapCloner.callApplicationSpawner( appPath, fallbackExe );
					Environment.Exit( 0 );
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on attempting to call clonespawner.", ex );
			}
		}

		private void mytabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The Manage menu applies only to the BDTM tab; the Information tab loads by itself on
			// the first visit only, and later refreshes need its Refresh button.
			mymnuManage.Enabled = mytabControl.SelectedTab == mytabBDTM;
			if( mytabControl.SelectedTab == mytabSnapshot && !myHaveLoadedInstalledFiles )
			{
				refreshInstalledFilesList();
			}
		}

		private void mytxtTimeout_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						// Non-numeric or empty text makes Convert.ToInt32 throw; the error is
						// logged and the stored timeout keeps its last valid value.
						cpc.UrlConfig.TimeoutIntervalInMS = Convert.ToInt32( mytxtTimeout.Text );
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile bootstrap Timeout changed.", ex );
			}
		}

		private void myCheckOverrideProxy_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if( mycboProfiles.SelectedIndex >= 0 )
				{
					ConnectionProfileContainer cpc = mycboProfiles.Items[ mycboProfiles.SelectedIndex ] as ConnectionProfileContainer;
					if( cpc != null )
					{
						// Stored in the live configuration like the text fields, reaching disk
						// only on Save Profiles.
						cpc.UrlConfig.OverrideProxy = myCheckOverrideProxy.Checked;
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "Exception on profile proxy override changed.", ex );
			}
		}
	}
}
