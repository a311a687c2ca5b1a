/*
 * Checks the library rules without opening the form. A service that cannot be reached raises
 * BDTMUnavailableException on both reads and cancels. Boxes averages only the bytes inside its
 * recent intervals. StringFormatting changes unit at 1024 bytes but at 1000 bits. MonitorOptions
 * keeps its defaults when the file is missing and reloads the values it saved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using org.fentetix.cmcf.bdtm.monitor;
using org.fentetix.cmcf.bdtm.utilities;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	//the rules of the BDTM library that the BDTM tab rests on
	public class LibraryTests
	{
		[Fact]
		public void unreachableServiceIsReportedAsUnavailable()
		{
			// No service is started in this test, so both calls fail to connect.
			BDTMUnavailableException ex = Assert.Throws<BDTMUnavailableException>(() => BDTMRemotingInterface.getInterface().getBDTMJobList());
			Assert.Contains("BDTM could not be reached", ex.Message);
			Assert.Throws<BDTMUnavailableException>(() => BDTMRemotingInterface.getInterface().cancel(Guid.NewGuid()));
		}

		[Fact]
		public void boxesAverageTheRecentIntervalsOnly()
		{
			//two intervals of a tenth of a second
			Boxes boxes = new Boxes(2, 100000);
			boxes.updateBoxes(1000);
			Thread.Sleep(50);
			double average = boxes.boxesAvg();
			// After 50 ms the 1000 bytes are spread over between 0.05 s and the whole 0.2 s
			// window, so the rate must fall between 5000 and 20000 bytes per second.
			Assert.InRange(average, 1000 / 0.2, 1000 / 0.05);

			//past the intervals the bytes no longer count
			Thread.Sleep(250);
			Assert.Equal(0.0, boxes.boxesAvg());

			boxes.updateBoxes(500);
			// init drops the bytes just recorded, so the average returns to zero at once.
			boxes.init();
			Assert.Equal(0.0, boxes.boxesAvg());
		}

		[Fact]
		public void formattingChangesUnitAtItsBoundary()
		{
			// The invariant culture fixes the decimal point as ".", so the expected strings hold
			// on any machine.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Assert.Equal("1023 B", StringFormatting.formatSize(1023));
			// 1023 stays in bytes and 1024 is the first value shown in KB, whereas bit rates step
			// at 1000 (96000 gives 96.0 Kbps).
			Assert.Equal("1.0 KB", StringFormatting.formatSize(1024));
			Assert.Equal("1.5 MB", StringFormatting.formatSize(1.5 * 1024 * 1024));
			Assert.Equal("12.0 KB/s", StringFormatting.formatSpeed(12 * 1024));
			Assert.Equal("999 bps", StringFormatting.formatSpeedBits(999));
			Assert.Equal("96.0 Kbps", StringFormatting.formatSpeedBits(96000));
			Assert.Equal("59s", StringFormatting.formatInterval(TimeSpan.FromSeconds(59)));
			Assert.Equal("1m 05s", StringFormatting.formatInterval(TimeSpan.FromSeconds(65)));
			// 3725 s is 1 h, 2 m and 5 s; minutes and seconds are padded to two digits once a
			// larger unit is shown.
			Assert.Equal("1h 02m 05s", StringFormatting.formatInterval(TimeSpan.FromSeconds(3725)));
		}

		[Fact]
		public void configurationFileKeepsDefaultsWithoutAFileAndLoadsAnExistingOne()
		{
			// A fresh GUID name means no file exists yet, so the constructor must fall back to its
			// defaults.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			MonitorOptions missing = new MonitorOptions(file);
			Assert.Equal(500, missing.UpdateRate);
			Assert.Equal(-1, missing.LocationX);
			Assert.Empty(missing.ColumnWidths);

			missing.UpdateRate = 250;
			missing.ColumnWidths.Add(120);
			missing.save();
			MonitorOptions loaded = new MonitorOptions(file);
			Assert.Equal(250, loaded.UpdateRate);
			Assert.Equal(new object[] { 120 }, loaded.ColumnWidths.ToArray());
			Assert.Equal(file, loaded.getFileName());
			File.Delete(file);
		}
	}
}
