using System;

namespace org.fentetix.cmcf.bdtm.utilities
{
	/// <summary>
	/// class StringFormatting
	/// 
	/// Short texts for sizes, speeds and time intervals
	/// </summary>
	public class StringFormatting
	{
		private static readonly string[] SIZE_UNITS = {"B","KB","MB","GB","TB"};
		private static readonly string[] BIT_UNITS = {"bps","Kbps","Mbps","Gbps","Tbps"};

		private StringFormatting()
		{
		}

		//size in bytes, in units of 1024
		public static string formatSize(double bytes)
		{
			return formatUnits(bytes,1024.0,SIZE_UNITS);
		}

		public static string formatSpeed(double bytesPerSecond)
		{
			return formatSize(bytesPerSecond) + "/s";
		}

		//speed in bits, in units of 1000
		public static string formatSpeedBits(double bitsPerSecond)
		{
			return formatUnits(bitsPerSecond,1000.0,BIT_UNITS);
		}

		public static string formatInterval(TimeSpan interval)
		{
			if(interval.TotalHours >= 1)
			{
				return String.Format("{0}h {1:00}m {2:00}s",(long)interval.TotalHours,interval.Minutes,interval.Seconds);
			}
			if(interval.TotalMinutes >= 1)
			{
				return String.Format("{0}m {1:00}s",interval.Minutes,interval.Seconds);
			}
			return String.Format("{0}s",interval.Seconds);
		}

		//function to put a value in the largest unit it reaches
		private static string formatUnits(double value,double unitSize,string[] units)
		{
			int unit = 0;
			while(value >= unitSize && unit < units.Length - 1)
			{
				value /= unitSize;
				unit++;
			}
			if(unit == 0)
			{
				return String.Format("{0:0} {1}",value,units[unit]);
			}
			return String.Format("{0:0.0} {1}",value,units[unit]);
		}
	}
}
