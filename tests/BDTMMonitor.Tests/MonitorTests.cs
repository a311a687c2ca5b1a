/*
 * Drives the BDTM tab against a service process started through Gui, using files made in a fresh
 * temporary folder that Dispose deletes. The tests cover Main opening the window on its own STA
 * thread, download controls following job state, progress and speed, the retry-or-cancel prompt
 * when the service is down, cancelling selected or all requests, and the controls that close the
 * window. Download controls are found through the form's myControlList table by their remote URL.
 * Each test closes the form and kills the service in finally.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm.monitor;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	//the BDTM tab and the window itself
	public class MonitorTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own folder, and
		/// Dispose deletes it afterwards.
		/// </summary>
		private readonly string myDir = Path.Combine(Path.GetTempPath(), "bdtm-" + Guid.NewGuid());
		private string myUrlA;
		private string myUrlB;

		public void Dispose()
		{
			if(Directory.Exists(myDir))
			{
				Directory.Delete(myDir, true);
			}
		}

		private static DownloadingControl downloadOf(BDTMMonitorForm form, string url)
		{
			foreach(DownloadingControl control in Gui.get<Hashtable>(form, "myControlList").Values)
			{
				if(control.RemoteURL == url)
				{
					return control;
				}
			}
			// Null means the form no longer shows a download for that URL, which is how tests see
			// a job leave.
			return null;
		}

		//two downloads too slow to end during a test: a.bin asked for twice, b.bin once
		private Process startSlowDownloads()
		{
			// At 20000 bytes per second, a 1000000-byte file takes about 50 s, longer than the 20
			// s limit of waitFor, so both jobs stay listed for the whole test.
			myUrlA = Gui.makeFile(myDir, "a.bin", 1000000);
			myUrlB = Gui.makeFile(myDir, "b.bin", 1000000);
			// Passing a.bin twice makes request join both under one job with two requests, and
			// b.bin waits behind it because run downloads one job at a time.
			return Gui.startService(20000, Path.Combine(myDir, "out"), myUrlA, myUrlA, myUrlB);
		}

		private static int downloadCount(BDTMMonitorForm form)
		{
			return Gui.get<Hashtable>(form, "myControlList").Count;
		}

		[Fact]
		public void mainOpensTheWindowWithItsTabs()
		{
			// Refresh is switched off, and myMainForm is cleared so that the wait below only sees
			// the form that Main sets.
			Gui.saveOptions(-1);
			FieldInfo mainForm = typeof(BDTMMonitorForm).GetField("myMainForm", BindingFlags.NonPublic | BindingFlags.Static);
			mainForm.SetValue(null, null);
			Thread main = new Thread(delegate() { typeof(BDTMMonitorForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); });
			// Windows Forms needs a single-threaded apartment on the thread that runs the message
			// loop.
			main.SetApartmentState(ApartmentState.STA);
			main.Start();
			Gui.waitFor(() => mainForm.GetValue(null) != null && ((Form)mainForm.GetValue(null)).IsHandleCreated, "the window");

			BDTMMonitorForm form = (BDTMMonitorForm)mainForm.GetValue(null);
			// The window belongs to the other thread, so its tab names are read through Invoke on
			// that thread.
			string tabs = (string)form.Invoke(new Func<string>(delegate
			{
				string names = form.Text;
				foreach(TabPage page in Gui.get<TabControl>(form, "mytabControl").TabPages)
				{
					names += "|" + page.Text;
				}
				return names;
			}));
			Assert.Equal("FenteTix Diagnostic| BDTM |Information|Configuration", tabs);
			Assert.True(log4net.LogManager.GetRepository(typeof(BDTMMonitorForm).Assembly).Configured);

			form.Invoke(new MethodInvoker(form.Close));
			// Closing the window ends Main's message loop, so the thread must finish within 10 s.
			Assert.True(main.Join(10000));
		}

		[Fact]
		public void watchDownloadsShowsEveryJobOfTheService()
		{
			string a = Gui.makeFile(myDir, "a.bin", 400000);
			string b = Gui.makeFile(myDir, "b.bin", 100000);
			// At 100000 bytes per second the service reads 10000-byte chunks every 100 ms, so
			// a.bin takes about 4 s while b.bin waits its turn.
			Process service = Gui.startService(100000, Path.Combine(myDir, "out"), a, b);
			BDTMMonitorForm form = Gui.openForm(200);
			try
			{
				StatusBar status = Gui.get<StatusBar>(form, "mystbStatus");
				Gui.waitFor(() => downloadCount(form) == 2 && status.Text == "Connected", "both downloads");
				Assert.NotEqual("", Gui.get<Label>(form, "mylblBDTMDate").Text);

				DownloadingControl download = downloadOf(form, a);
				Assert.Equal("NORMAL", download.BITSPriority);
				Assert.Matches("^{[0-9a-f-]{36}}$", download.BITSJobID);
				// a.bin was asked for only once here, so its job holds one request.
				Assert.Single(Gui.get<ListBox>(download, "mylstRequests").Items);
				Assert.Equal("QUEUED", downloadOf(form, b).JobState);

				Gui.waitFor(() => download.JobState == "TRANSFERRING" && Gui.get<ProgressBar>(download, "mypgrDownloadBar").Value > 0, "the transfer");
				Gui.waitFor(() => Gui.get<Label>(download, "mylblSpeed").Text.Contains("bps"), "the speed");
				// The 400000 bytes show as 390.6 KB (400000 / 1024 = 390.625).
				Assert.Contains(" of 390.6 KB)", Gui.get<Label>(download, "mylblTimeLeft").Text);
				Assert.NotEqual(DateTime.MinValue, download.LastAccess);

				Gui.waitFor(() => download.JobState == "TRANSFERRED", "the end of a.bin");
				Assert.True(download.Completed);
				Assert.Equal("Done (390.6 KB)", Gui.get<Label>(download, "mylblTimeLeft").Text);
				// The service writes into the out folder under the URL's file name.
				Assert.Equal(400000, new FileInfo(Path.Combine(myDir, "out", "a.bin")).Length);
			}
			finally
			{
				Gui.close(form);
				Gui.stopService(service);
			}
		}

		[Fact]
		public void serviceDownOffersRetryAndCancel()
		{
			BDTMMonitorForm form = Gui.openForm(-1);
			StatusBar status = Gui.get<StatusBar>(form, "mystbStatus");
			Process service = null;
			try
			{
				//Retry connects once the service is up
				string statusAtRetry = null;
				// The handler runs from onDialog's timer while the modal message box is open. It
				// records the status shown at that moment and starts the service before pressing
				// Retry, so the retried connection succeeds.
				Gui.onDialog(box =>
				{
					statusAtRetry = status.Text;
					// Started with no URLs, the service has an empty job list.
					service = Gui.startService(1000, myDir);
					Gui.press(box, "Retry");
				});
				Gui.click(form, "mybtnUpdate");
				Gui.waitFor(() => status.Text == "Connected" && !Gui.get<bool>(form, "myUpdateStarted"), "the connection on retry");
				Assert.Equal("Failed Connecting to BDTM", statusAtRetry);

				//Cancel stops that update
				Gui.stopService(service);
				// Cleared so that finally does not kill the stopped process again.
				service = null;
				bool cancelled = false;
				Gui.onDialog(box =>
				{
					Gui.press(box, "Cancel");
					cancelled = true;
				});
				Gui.click(form, "mybtnUpdate");
				// Cancel ends the update without connecting, so the failure text stays in the
				// status bar.
				Gui.waitFor(() => cancelled && !Gui.get<bool>(form, "myUpdateStarted"), "the update to stop");
				Assert.Equal("Failed Connecting to BDTM", status.Text);
			}
			finally
			{
				Gui.close(form);
				if(service != null)
				{
					Gui.stopService(service);
				}
			}
		}

		[Fact]
		public void cancelSelectedCancelsTheSelectedRequestsOfTheSelectedDownload()
		{
			Process service = startSlowDownloads();
			BDTMMonitorForm form = Gui.openForm(200);
			try
			{
				Gui.waitFor(() => downloadCount(form) == 2, "both downloads");
				DownloadingControl download = downloadOf(form, myUrlA);
				ListBox requests = Gui.get<ListBox>(download, "mylstRequests");
				// Both requests for a.bin are listed under its single download.
				Assert.Equal(2, requests.Items.Count);

				//a click anywhere on the download selects it
				Gui.call(Gui.get<Label>(download, "mylblRemoteURL"), "OnClick", EventArgs.Empty);
				// Cancel Selected is enabled once a download has been selected.
				Assert.True(Gui.get<MenuItem>(form, "mymnuCancelSelected").Enabled);

				//the selected request only
				object kept = requests.Items[1];
				// Only the first request is cancelled; Assert.Same then shows that the list keeps
				// the very item object of the remaining request.
				requests.SelectedIndex = 0;
				Gui.click(form, "mymnuCancelSelected");
				Gui.waitFor(() => requests.Items.Count == 1, "the request to go");
				Assert.Same(kept, requests.Items[0]);

				//none selected: all of its requests, and the download goes
				requests.SelectedIndex = -1;
				// With no request selected, every request of the download is cancelled; the
				// service drops a job left with none, so a.bin's control goes while b.bin's stays.
				Gui.click(form, "mymnuCancelSelected");
				Gui.waitFor(() => downloadOf(form, myUrlA) == null, "the download to go");
				Assert.NotNull(downloadOf(form, myUrlB));
				// With the selected download gone, the menu item is turned off.
				Assert.False(Gui.get<MenuItem>(form, "mymnuCancelSelected").Enabled);
			}
			finally
			{
				Gui.close(form);
				Gui.stopService(service);
			}
		}

		[Fact]
		public void cancelAllCancelsEveryRequest()
		{
			Process service = startSlowDownloads();
			BDTMMonitorForm form = Gui.openForm(200);
			try
			{
				Gui.waitFor(() => downloadCount(form) == 2, "both downloads");
				MenuItem cancelAll = Gui.get<MenuItem>(form, "mymnuCancelAll");
				Assert.True(cancelAll.Enabled);

				Gui.click(form, "mymnuCancelAll");
				// Once every request is cancelled, the service's list empties and the next refresh
				// removes each control.
				Gui.waitFor(() => downloadCount(form) == 0, "every download to go");
				Assert.False(cancelAll.Enabled);
			}
			finally
			{
				Gui.close(form);
				Gui.stopService(service);
			}
		}

		[Fact]
		public void exitMenuAndButtonsCloseTheWindow()
		{
			foreach(string exit in new string[] { "mymnuExit", "mybtnClose" })
			{
				// A fresh form is opened on each pass, because closing disposes it; IsDisposed
				// right after the click shows that the close has already happened.
				BDTMMonitorForm form = Gui.openForm(-1);
				Gui.click(form, exit);
				Assert.True(form.IsDisposed, exit);
			}
		}
	}
}
