/*
 * Opens the monitor window on its snapshot tab with automatic refresh off, then checks the version
 * labels, the installed files list (hash, match flag, size, version and both dates) and its column
 * sorting, and finally the XML dump that both copy controls put on the clipboard. Small helpers
 * find a row by its file name, compute a file's MD5 in the list's own hex form and read the Size
 * column as numbers. Each test closes the form in finally, so its update timer is stopped before
 * the next test starts.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm.monitor;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	//the Information tab and Copy to Clipboard
	public class InformationTests
	{
		private static BDTMMonitorForm openInformation()
		{
			// -1 saves the options with no automatic refresh, so no timed update changes the tab
			// while it is being read.
			BDTMMonitorForm form = Gui.openForm(-1);
			// Pumping messages after the tab change lets the form handle the switch before any
			// label or list is read.
			Gui.get<TabControl>(form, "mytabControl").SelectedTab = Gui.get<TabPage>(form, "mytabSnapshot");
			Application.DoEvents();
			return form;
		}

		private static ListViewItem row(ListView files, string name)
		{
			foreach(ListViewItem item in files.Items)
			{
				if(item.Text == name)
				{
					return item;
				}
			}
			// A missing row gives null, so a test that then reads SubItems fails with a
			// NullReferenceException.
			return null;
		}

		private static string md5(string name)
		{
			using(MD5 md5 = MD5.Create())
			{
				// The hash is formatted as lowercase hex with the dashes removed (bytes 0A 1B give
				// "0a1b"), the exact form that both the Hash column and the XML dump are compared
				// against.
				return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(Path.Combine(Gui.Folder, name)))).Replace("-", "").ToLowerInvariant();
			}
		}

		private static long[] sizes(ListView files)
		{
			long[] sizes = new long[files.Items.Count];
			for(int i = 0; i < sizes.Length; i++)
			{
				// Column 3 is Size in the getLVEntry order, and parsing it as long makes the order
				// checks numeric rather than textual.
				sizes[i] = long.Parse(files.Items[i].SubItems[3].Text);
			}
			return sizes;
		}

		[Fact]
		public void informationTabShowsVersionsAndInstalledFilesSortedByColumn()
		{
			BDTMMonitorForm form = openInformation();
			try
			{
				Assert.Equal("2.4.1.0", Gui.get<Label>(form, "mylblVersion").Text);
				Assert.Equal("1.0.3.0", Gui.get<Label>(form, "mylblBootstrapVersion").Text);

				ListView files = Gui.get<ListView>(form, "mylvInstalledFiles");
				ListViewItem log4net = row(files, "log4net.dll");
				Assert.Equal(md5("log4net.dll"), log4net.SubItems[1].Text);
				Assert.Equal("Yes", log4net.SubItems[2].Text);
				Assert.Equal(new FileInfo(Path.Combine(Gui.Folder, "log4net.dll")).Length.ToString(), log4net.SubItems[3].Text);
				Assert.StartsWith("3.6.0", log4net.SubItems[4].Text);
				Assert.NotEqual("", log4net.SubItems[5].Text);
				Assert.NotEqual("", log4net.SubItems[6].Text);
				Assert.Equal("No", row(files, "BDTMMonitor.exe").SubItems[2].Text);

				//a click on a column sorts by it, the next click reverses
				Gui.call(files, "OnColumnClick", new ColumnClickEventArgs(3));
				long[] ascending = sizes(files);
				// Four installed files are expected in the list.
				Assert.Equal(4, ascending.Length);
				for(int i = 1; i < ascending.Length; i++)
				{
					Assert.True(ascending[i - 1] <= ascending[i]);
				}
				// A second click on the same column flips the order, so the descending sizes, once
				// reversed, must equal the ascending ones, which also shows that no row was lost.
				Gui.call(files, "OnColumnClick", new ColumnClickEventArgs(3));
				long[] descending = sizes(files);
				Array.Reverse(descending);
				Assert.Equal(ascending, descending);
			}
			finally
			{
				Gui.close(form);
			}
		}

		[Fact]
		public void copyToClipboardPutsTheDiagnosticDumpAsXml()
		{
			BDTMMonitorForm form = openInformation();
			try
			{
				foreach(string copy in new string[] { "mybtnCopy", "mymnuCopy" })
				{
					// The clipboard is reset first so that the text read back must come from this
					// click and not from the previous pass.
					Clipboard.SetText("nothing");
					Gui.click(form, copy);
					string xml = Clipboard.GetText();
					Assert.StartsWith("<?xml", xml);
					Assert.Contains("<Version>2.4.1.0</Version>", xml);
					Assert.Contains("<Version>1.0.3.0</Version>", xml);
					Assert.Contains("<Hash>" + md5("log4net.dll") + "</Hash>", xml);
					// Elements named after InstalledFileInfo properties show that the installed
					// files are part of the dump.
					Assert.Contains("<FileName>aum.dll</FileName>", xml);
				}
			}
			finally
			{
				Gui.close(form);
			}
		}
	}
}
