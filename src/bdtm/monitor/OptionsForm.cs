/*
 * Shows the monitor's refresh options in a modal dialog and, when the user confirms, builds new
 * options from it. The constructor loads the given options into the check box and the number box,
 * and queryOptions reads those controls back into a new MonitorOptions. The check box handler
 * enables the number box only while automatic refresh is ticked.
 */
using System;
using System.Windows.Forms;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// class OptionsForm
	/// 
	/// Dialog to edit the monitor's options: how often the BDTM jobs are
	/// refreshed, or no automatic refresh at all
	/// </summary>
	public class OptionsForm : Form
	{
		private MonitorOptions myOptions = null;
		private System.Windows.Forms.CheckBox mychkAutoRefresh;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown mynudUpdateRate;
		private System.Windows.Forms.Button mybtnOK;
		private System.Windows.Forms.Button mybtnCancel;

		public OptionsForm(MonitorOptions options)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			myOptions = options;

			//show the current options
			mychkAutoRefresh.Checked = options.UpdateRate != MonitorOptions.UNDEFINED_OPTIONS_VALUE;
			if(mychkAutoRefresh.Checked)
			{
				// A stored rate outside the box's range of 1 to 3600000 makes this assignment
				// throw ArgumentOutOfRangeException.
				mynudUpdateRate.Value = options.UpdateRate;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mychkAutoRefresh = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mynudUpdateRate = new System.Windows.Forms.NumericUpDown();
			this.mybtnOK = new System.Windows.Forms.Button();
			this.mybtnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mynudUpdateRate)).BeginInit();
			this.SuspendLayout();
			// 
			// mychkAutoRefresh
			// 
			this.mychkAutoRefresh.Location = new System.Drawing.Point(12, 12);
			this.mychkAutoRefresh.Name = "mychkAutoRefresh";
			this.mychkAutoRefresh.Size = new System.Drawing.Size(240, 20);
			this.mychkAutoRefresh.TabIndex = 0;
			this.mychkAutoRefresh.Text = "&Refresh BDTM jobs automatically";
			this.mychkAutoRefresh.CheckedChanged += new System.EventHandler(this.mychkAutoRefresh_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(28, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Update rate (ms):";
			// 
			// mynudUpdateRate
			// 
			this.mynudUpdateRate.Enabled = false;
			this.mynudUpdateRate.Increment = new decimal(new int[] {100, 0, 0, 0});
			this.mynudUpdateRate.Location = new System.Drawing.Point(144, 40);
			this.mynudUpdateRate.Maximum = new decimal(new int[] {3600000, 0, 0, 0});
			this.mynudUpdateRate.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.mynudUpdateRate.Name = "mynudUpdateRate";
			this.mynudUpdateRate.Size = new System.Drawing.Size(108, 20);
			this.mynudUpdateRate.TabIndex = 2;
			this.mynudUpdateRate.Value = new decimal(new int[] {500, 0, 0, 0});
			// 
			// mybtnOK
			// 
			this.mybtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mybtnOK.Location = new System.Drawing.Point(96, 76);
			this.mybtnOK.Name = "mybtnOK";
			this.mybtnOK.Size = new System.Drawing.Size(75, 23);
			this.mybtnOK.TabIndex = 3;
			this.mybtnOK.Text = "OK";
			// 
			// mybtnCancel
			// 
			this.mybtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mybtnCancel.Location = new System.Drawing.Point(177, 76);
			this.mybtnCancel.Name = "mybtnCancel";
			this.mybtnCancel.Size = new System.Drawing.Size(75, 23);
			this.mybtnCancel.TabIndex = 4;
			this.mybtnCancel.Text = "Cancel";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.mybtnOK;
			this.CancelButton = this.mybtnCancel;
			this.ClientSize = new System.Drawing.Size(264, 111);
			this.Controls.Add(this.mychkAutoRefresh);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mynudUpdateRate);
			this.Controls.Add(this.mybtnOK);
			this.Controls.Add(this.mybtnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BDTM Monitoring Options";
			((System.ComponentModel.ISupportInitialize)(this.mynudUpdateRate)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//function to show the dialog, returns the new options
		//or null when the user cancels
		public MonitorOptions queryOptions(IWin32Window owner)
		{
			if(ShowDialog(owner) != DialogResult.OK)
			{
				return null;
			}

			// The result is built from the old options and only its update rate is set here, so
			// the options passed in are not changed.
			MonitorOptions newOptions = new MonitorOptions(myOptions);
			if(mychkAutoRefresh.Checked)
			{
				newOptions.UpdateRate = (int)mynudUpdateRate.Value;
			}
			else
			{
				newOptions.UpdateRate = MonitorOptions.UNDEFINED_OPTIONS_VALUE;
			}
			return newOptions;
		}

		private void mychkAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{
			mynudUpdateRate.Enabled = mychkAutoRefresh.Checked;
		}
	}
}
