using System;
using System.Diagnostics;

namespace org.fentetix.cmcf.bdtm.utilities
{
	/// <summary>
	/// class Boxes
	/// 
	/// Speed monitor: the bytes reported are put in boxes, one box per time
	/// interval, and the average is taken over the most recent intervals
	/// </summary>
	public class Boxes
	{
		private const double MICROSECONDS_PER_SECOND = 1000000.0;

		//data members
		private ulong[] myBoxes;
		private uint myIntervalLength; //in microseconds
		private long myCurrentInterval = 0;
		private Stopwatch myClock = new Stopwatch();

		//constructor
		public Boxes(uint numIntervals,uint intervalLength)
		{
			myBoxes = new ulong[numIntervals];
			myIntervalLength = intervalLength;
			init();
		}

		//function to start over
		public void init()
		{
			Array.Clear(myBoxes,0,myBoxes.Length);
			myCurrentInterval = 0;
			myClock.Reset();
			myClock.Start();
		}

		//function to add bytes transferred now
		public void updateBoxes(ulong bytes)
		{
			advance();
			myBoxes[myCurrentInterval % myBoxes.Length] += bytes;
		}

		//average in bytes per second over the recent intervals
		public double boxesAvg()
		{
			double elapsed = advance();

			//the boxes cover the time since the start of the oldest one
			double covered = elapsed - Math.Max(0,myCurrentInterval - myBoxes.Length + 1) * (double)myIntervalLength;
			if(covered <= 0)
			{
				return 0.0;
			}

			ulong total = 0;
			foreach(ulong box in myBoxes)
			{
				total += box;
			}
			return total * MICROSECONDS_PER_SECOND / covered;
		}

		//function to empty the boxes of intervals that have passed,
		//returns the microseconds since init
		private double advance()
		{
			double elapsed = myClock.Elapsed.TotalMilliseconds * 1000.0;
			long interval = (long)(elapsed / myIntervalLength);

			//only as many boxes as there are can be emptied
			myCurrentInterval = Math.Max(myCurrentInterval,interval - myBoxes.Length);
			while(myCurrentInterval < interval)
			{
				myCurrentInterval++;
				myBoxes[myCurrentInterval % myBoxes.Length] = 0;
			}
			return elapsed;
		}
	}
}
