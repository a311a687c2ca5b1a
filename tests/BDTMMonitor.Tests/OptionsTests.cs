/*
 * Checks the options dialog opened from the form's menu: OK applies a new update rate to the timer
 * at once and saves it, Cancel keeps the same options object and leaves the timer running, and
 * turning automatic refresh off stops the timer and saves -1. Also checks that the location, size
 * and a column width set on one form are restored by the next form, which reads the same options
 * file.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm.monitor;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	//the monitoring options and the saved window layout
	public class OptionsTests
	{
		[Fact]
		public void optionsDialogSetsTheUpdateRateAndSavesIt()
		{
			// The returned path is kept so that the saved XML can be read after each OK.
			string optionsFile = Gui.saveOptions(-1);
			BDTMMonitorForm form = Gui.openForm(-1);
			System.Timers.Timer timer = Gui.get<System.Timers.Timer>(form, "myUpdateTimer");
			try
			{
				Assert.False(timer.Enabled);

				//OK applies the new rate at once and saves it
				Gui.onDialog(dialog =>
				{
					// The handler runs while the modal dialog is open, so it can set the controls
					// and press its buttons.
					Assert.IsType<OptionsForm>(dialog);
					Gui.get<CheckBox>(dialog, "mychkAutoRefresh").Checked = true;
					Gui.get<NumericUpDown>(dialog, "mynudUpdateRate").Value = 60000;
					Gui.press(dialog, "OK");
				});
				Gui.click(form, "mymnuOptions");
				Assert.True(timer.Enabled);
				Assert.Equal(60000, timer.Interval);
				// OK writes the new rate into the updateRate element of the options file.
				Assert.Contains("<updateRate>60000</updateRate>", File.ReadAllText(optionsFile));

				//Cancel changes nothing
				MonitorOptions options = Gui.get<MonitorOptions>(form, "myOptions");
				Gui.onDialog(dialog =>
				{
					Gui.get<CheckBox>(dialog, "mychkAutoRefresh").Checked = false;
					Gui.press(dialog, "Cancel");
				});
				Gui.click(form, "mymnuOptions");
				// After Cancel the form still holds the same options object, and the timer stays
				// on.
				Assert.Same(options, Gui.get<MonitorOptions>(form, "myOptions"));
				Assert.True(timer.Enabled);

				//no automatic refresh stops the timer
				Gui.onDialog(dialog =>
				{
					Gui.get<CheckBox>(dialog, "mychkAutoRefresh").Checked = false;
					Gui.press(dialog, "OK");
				});
				Gui.click(form, "mymnuOptions");
				Assert.False(timer.Enabled);
				Assert.Contains("<updateRate>-1</updateRate>", File.ReadAllText(optionsFile));
			}
			finally
			{
				Gui.close(form);
			}
		}

		[Fact]
		public void windowLayoutIsSavedOnCloseAndRestoredAtTheNextStart()
		{
			BDTMMonitorForm form = Gui.openForm(-1);
			form.Location = new Point(40, 30);
			form.Size = new Size(640, 600);
			Gui.get<ColumnHeader>(form, "mychHash").Width = 150;
			Application.DoEvents();
			// Closing the form saves its layout to the options file; refresh is off, so a plain
			// Close is enough here.
			form.Close();

			// The next form is built without openForm, so nothing is written in between and it
			// loads the layout that the closed form saved.
			BDTMMonitorForm next = new BDTMMonitorForm();
			next.Show();
			Application.DoEvents();
			try
			{
				Assert.Equal(new Point(40, 30), next.Location);
				Assert.Equal(new Size(640, 600), next.Size);
				Assert.Equal(150, Gui.get<ColumnHeader>(next, "mychHash").Width);
			}
			finally
			{
				Gui.close(next);
			}
		}
	}
}
