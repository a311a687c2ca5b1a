using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm.monitor;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	/// <summary>
	/// Drives BDTMMonitorForm as a user would under Xvfb, and starts the
	/// BDTM service stand-in on this machine.
	/// </summary>
	public static class Gui
	{
		/// <summary>
		/// The options file, the profiles file and BDTMService.exe are all looked for in the folder
		/// of the monitor's assembly.
		/// </summary>
		public static readonly string Folder = Path.GetDirectoryName(typeof(BDTMMonitorForm).Assembly.Location);
		private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		//opens the form as Main does, with the given update rate saved
		//in its options file (-1: no automatic refresh)
		public static BDTMMonitorForm openForm(int updateRate)
		{
			saveOptions(updateRate);
			BDTMMonitorForm form = new BDTMMonitorForm();
			// Main keeps its form in the static myMainForm, so it is filled here the same way
			// without running Main.
			typeof(BDTMMonitorForm).GetField("myMainForm", ANY).SetValue(null, form);
			form.Show();
			// Pumps the messages queued by Show, so the controls are set up before the test reads
			// them.
			Application.DoEvents();
			return form;
		}

		public static string saveOptions(int updateRate)
		{
			string optionsFile = Path.Combine(Folder, "monitorOptions.xml");
			// Deleted first so MonitorOptions starts from its defaults and not from a file left by
			// an earlier test.
			File.Delete(optionsFile);
			MonitorOptions options = new MonitorOptions(optionsFile);
			options.UpdateRate = updateRate;
			options.save();
			return optionsFile;
		}

		//closes the form; its update timer is stopped too, as the
		//program's end would (forms here share one process)
		public static void close(Form form)
		{
			form.Close();
			get<System.Timers.Timer>(form, "myUpdateTimer").Stop();
			// Waits until an update already running has ended, so it cannot touch the controls
			// after the test moves on.
			waitFor(() => !get<bool>(form, "myUpdateStarted"), "the last update");
		}

		public static T get<T>(object target, string name)
		{
			// GetField gives null for a name that doesn't exist, so a wrong field name throws
			// NullReferenceException here.
			return (T)target.GetType().GetField(name, ANY).GetValue(target);
		}

		public static object call(object target, string name, params object[] args)
		{
			// As with get, a wrong method name gives null, and the Invoke on it then throws.
			return target.GetType().GetMethod(name, ANY).Invoke(target, args);
		}

		//clicks a menu item or button held in the named field
		public static void click(object target, string name)
		{
			object control = get<object>(target, name);
			// Anything that is not a MenuItem is cast to Button, so any other control type throws
			// InvalidCastException.
			if(control is MenuItem)
			{
				((MenuItem)control).PerformClick();
			}
			else
			{
				((Button)control).PerformClick();
			}
			Application.DoEvents();
		}

		//pumps the form's messages until the condition holds
		public static void waitFor(Func<bool> condition, string what)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while(!condition())
			{
				// After 20 seconds the test fails instead of hanging.
				Assert.True(clock.ElapsedMilliseconds < 20000, "timed out waiting for " + what);
				// The test runs on the form's thread, so timers and invokes only run while
				// messages are pumped here.
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		//handles the next dialog (a message box or another form) when it opens
		public static void onDialog(Action<Form> handle)
		{
			// A Windows Forms timer ticks on this thread while a modal dialog's own loop runs,
			// which is what lets the handler act while the click that opened it is still blocked.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach(Form open in Application.OpenForms)
				{
					// The timer stops before handle runs, so each call handles exactly one dialog.
					if(!(open is BDTMMonitorForm) && open.Visible)
					{
						timer.Stop();
						handle(open);
						return;
					}
				}
			};
			timer.Start();
		}

		//clicks the button of that text on a dialog
		public static void press(Control dialog, string text)
		{
			foreach(Control c in dialog.Controls)
			{
				// The "&" of a mnemonic is dropped, so "Retry" also matches "&Retry".
				if(c is Button && c.Text.Replace("&", "") == text)
				{
					((Button)c).PerformClick();
					return;
				}
				// Searches nested containers too.
				press(c, text);
			}
		}

		//starts the BDTM service stand-in downloading the files at the given rate
		public static Process startService(int bytesPerSecond, string downloadFolder, params string[] urls)
		{
			Directory.CreateDirectory(downloadFolder);
			// The folder is quoted since it may hold spaces, but the URLs are split on spaces;
			// file URLs from makeFile escape theirs.
			ProcessStartInfo info = new ProcessStartInfo("mono", "BDTMService.exe " + bytesPerSecond + " \"" + downloadFolder + "\" " + string.Join(" ", urls));
			info.WorkingDirectory = Folder;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			Process service = Process.Start(info);
			Assert.Contains("serving", service.StandardOutput.ReadLine());
			return service;
		}

		public static void stopService(Process service)
		{
			service.Kill();
			service.WaitForExit();
		}

		//makes a file of the given size and returns its file:// URL
		public static string makeFile(string folder, string name, int size)
		{
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, name);
			File.WriteAllBytes(path, new byte[size]);
			return new Uri(path).AbsoluteUri;
		}
	}
}
