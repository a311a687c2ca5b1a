using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace org.fentetix.cmcf.bdtm.utilities
{
	/// <summary>
	/// class ConfigurationFile
	/// 
	/// Base of settings kept in an XML file: the public properties of the
	/// derived class are loaded from and saved to the file
	/// </summary>
	[Serializable]
	public class ConfigurationFile
	{
		//data members
		private string myFileName = null;

		//default constructor
		public ConfigurationFile()
		{
		}

		//copy constructor (keeps the same file)
		public ConfigurationFile(ConfigurationFile initialFile)
		{
			myFileName = initialFile.myFileName;
		}

		//load from file (defaults are kept when there is no file)
		public ConfigurationFile(string filename)
		{
			myFileName = filename;

			if(File.Exists(filename))
			{
				object loaded;
				using(Stream stream = File.OpenRead(filename))
				{
					loaded = new XmlSerializer(GetType()).Deserialize(stream);
				}

				//set our properties to the ones loaded
				foreach(PropertyInfo p in GetType().GetProperties())
				{
					p.SetValue(this,p.GetValue(loaded,null),null);
				}
			}
		}

		//function to write the settings to the file
		public void save()
		{
			using(Stream stream = File.Create(myFileName))
			{
				new XmlSerializer(GetType()).Serialize(stream,this);
			}
		}

		public string getFileName()
		{
			return myFileName;
		}
	}
}
