using System;
using System.Collections;
using System.Reflection;
using System.Xml.Serialization;
using org.fentetix.cmcf.bdtm.utilities;

namespace org.fentetix.cmcf.bdtm.monitor
{
	/// <summary>
	/// Window placement and refresh settings of the monitor, kept as XML through ConfigurationFile.
	/// A property still at UNDEFINED_OPTIONS_VALUE has not been set.
	/// </summary>
	[Serializable]
	public class MonitorOptions : ConfigurationFile
	{
		/// <summary>
		/// For UpdateRate this value means no automatic refresh, as OptionsForm reads and writes
		/// it. It lies below the dialog's 1 to 3600000 ms range, so it cannot clash with a real
		/// rate.
		/// </summary>
		internal const int UNDEFINED_OPTIONS_VALUE = -1;
		private const int DEFAULT_UPDATE_RATE_MS = 500;

		/// <summary>
		/// Half a second until the user picks another rate.
		/// </summary>
		private int myUpdateRate = DEFAULT_UPDATE_RATE_MS;
		private int myLocationX = UNDEFINED_OPTIONS_VALUE;
		private int myLocationY = UNDEFINED_OPTIONS_VALUE;
		private int mySizeX = UNDEFINED_OPTIONS_VALUE;
		private int mySizeY = UNDEFINED_OPTIONS_VALUE;
		/// <summary>
		/// The copy constructor gives each copy its own list, so changing a copy's widths leaves
		/// the original's alone.
		/// </summary>
		private ArrayList myColumnWidths = new ArrayList();

		//default constructor
		public MonitorOptions():base()
		{
		}

		//copy constructor
		public MonitorOptions(MonitorOptions initialOptions):base(initialOptions)
		{
			//get type information
			Type t = initialOptions.GetType();
			
			//Iterate through all properties setting 
			//them equal to each other
			foreach(PropertyInfo p in t.GetProperties())
			{
				//get value from other one
				object v = p.GetValue(initialOptions,null);
			
				//now set 
				//set in this object by simply finding it in our version
				t.GetProperty(p.Name).SetValue(this,v,null);
			}

			//the column widths are a list of our own, not the original's
			ColumnWidths = new ArrayList(initialOptions.ColumnWidths);
		}

		//load from file
		public MonitorOptions(string filename) : base(filename)
		{			
		}
		
		[XmlElement("updateRate")]
		public int UpdateRate
		{
			get{return myUpdateRate;}
			set{myUpdateRate = value;}
		}

		[XmlElement("locationX")]
		public int LocationX
		{
			get{return myLocationX;}
			set{myLocationX = value;}
		}

		[XmlElement("locationY")]
		public int LocationY
		{
			get{return myLocationY;}
			set{myLocationY = value;}
		}

		[XmlElement("sizeX")]
		public int SizeX
		{
			get{return mySizeX;}
			set{mySizeX = value;}
		}

		[XmlElement("sizeY")]
		public int SizeY
		{
			get{return mySizeY;}
			set{mySizeY = value;}
		}

		[XmlElement("columnWidths")]
		public ArrayList ColumnWidths
		{
			get{return myColumnWidths;}
			set{myColumnWidths = value;}
		}
	}
}
