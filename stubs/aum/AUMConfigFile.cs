// Replacement for AUM (the client's auto-update manager), which can't be had here: the config file of connection profiles (built-in and the user's), loaded from and saved back to its XML file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace org.fentetix.cmcf.aum
{
	/// <summary>
	/// The config file of connection profiles: the built-in ones (read-only), the user's ones,
	/// and the names of the default and the selected profile. Profiles are kept by the name they were added under.
	/// </summary>
	public class AUMConfigFile
	{
		private string myFileName = null;
		private XmlDocument myDocument = new XmlDocument();
		private OrderedDictionary myConfigurations = new OrderedDictionary();
		private OrderedDictionary myDynamicConfigurations = new OrderedDictionary();
		private string myDefaultConfiguration = null;
		private string mySelectedConfiguration = null;

		public AUMConfigFile( string fileName )
		{
			myFileName = fileName;
			myDocument.Load( fileName );
			XmlElement root = myDocument.DocumentElement;
			myDefaultConfiguration = root.GetAttribute( "default" );
			mySelectedConfiguration = root.GetAttribute( "selected" );

			//load the profiles
			readProfiles( root.SelectNodes( "builtIn/profile" ), myConfigurations );
			readProfiles( root.SelectNodes( "user/profile" ), myDynamicConfigurations );
		}

		public ICollection Configurations
		{
			get
			{
				return myConfigurations.Values;
			}
		}

		public ICollection DynamicConfigurations
		{
			get
			{
				return myDynamicConfigurations.Values;
			}
		}

		public string DefaultConfiguration
		{
			get
			{
				return myDefaultConfiguration;
			}
		}

		public AUMUrlConfiguration SelectedConfiguration
		{
			get
			{
				//fall back on the default profile when the selected one is gone
				AUMUrlConfiguration selected = GetConfiguration( mySelectedConfiguration );
				if( selected == null )
				{
					selected = GetConfiguration( myDefaultConfiguration );
				}
				return selected;
			}
		}

		public AUMUrlConfiguration GetConfiguration( string name )
		{
			if( myConfigurations.Contains( name ) )
			{
				return ( AUMUrlConfiguration ) myConfigurations[ name ];
			}
			return ( AUMUrlConfiguration ) myDynamicConfigurations[ name ];
		}

		public bool Contains( string name )
		{
			return myConfigurations.Contains( name ) || myDynamicConfigurations.Contains( name );
		}

		public bool ContainsStatic( string name )
		{
			return myConfigurations.Contains( name );
		}

		public void SetCurrentConfiguration( string name )
		{
			mySelectedConfiguration = name;
		}

		public void AddConfiguration( AUMUrlConfiguration configuration )
		{
			myDynamicConfigurations[ configuration.Name ] = configuration;
		}

		public void RemoveConfiguration( string name )
		{
			myDynamicConfigurations.Remove( name );
		}

		public void save()
		{
			XmlElement root = myDocument.DocumentElement;
			root.SetAttribute( "default", myDefaultConfiguration );
			root.SetAttribute( "selected", mySelectedConfiguration );

			//the built-in profiles stay as loaded; write the user's ones afresh
			XmlNode oldUser = root.SelectSingleNode( "user" );
			if( oldUser != null )
			{
				root.RemoveChild( oldUser );
			}
			XmlElement user = myDocument.CreateElement( "user" );
			foreach( AUMUrlConfiguration configuration in myDynamicConfigurations.Values )
			{
				user.AppendChild( writeProfile( configuration ) );
			}
			root.AppendChild( user );
			myDocument.Save( myFileName );
		}

		private static void readProfiles( XmlNodeList profiles, OrderedDictionary configurations )
		{
			foreach( XmlNode profile in profiles )
			{
				//one element per property, named after it
				AUMUrlConfiguration configuration = new AUMUrlConfiguration( null );
				foreach( PropertyInfo property in typeof( AUMUrlConfiguration ).GetProperties() )
				{
					XmlElement element = profile[ property.Name ];
					if( element != null )
					{
						property.SetValue( configuration, Convert.ChangeType( element.InnerText, property.PropertyType, CultureInfo.InvariantCulture ), null );
					}
				}
				configurations[ configuration.Name ] = configuration;
			}
		}

		private XmlElement writeProfile( AUMUrlConfiguration configuration )
		{
			XmlElement profile = myDocument.CreateElement( "profile" );
			foreach( PropertyInfo property in typeof( AUMUrlConfiguration ).GetProperties() )
			{
				XmlElement element = myDocument.CreateElement( property.Name );
				string value = Convert.ToString( property.GetValue( configuration, null ), CultureInfo.InvariantCulture );
				if( value.Length > 0 )
				{
					element.InnerText = value;
				}
				profile.AppendChild( element );
			}
			return profile;
		}
	}
}
