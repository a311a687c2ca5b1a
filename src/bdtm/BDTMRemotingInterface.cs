using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace org.fentetix.cmcf.bdtm
{
	/// <summary>
	/// class BDTMRemotingInterface
	/// 
	/// The BDTM service's object over .NET Remoting.  The service publishes
	/// its implementation at BDTM_URL on this machine; getInterface() gives
	/// its clients one that passes each call on to it and reports a service
	/// that can't be reached with a BDTMUnavailableException.
	/// </summary>
	public class BDTMRemotingInterface : MarshalByRefObject
	{
		public const int BDTM_PORT = 48620;
		public const string BDTM_OBJECT_URI = "BDTMRemotingInterface";
		public static readonly string BDTM_URL = "tcp://localhost:" + BDTM_PORT + "/" + BDTM_OBJECT_URI;

		//the service's object (a remoting proxy) calls are passed on to
		private BDTMRemotingInterface myService = null;

		//constructor for the service's implementation
		protected BDTMRemotingInterface()
		{
		}

		private BDTMRemotingInterface(BDTMRemotingInterface service)
		{
			myService = service;
		}

		//function to get the connection to the BDTM service
		public static BDTMRemotingInterface getInterface()
		{
			lock(typeof(BDTMRemotingInterface))
			{
				if(ChannelServices.GetChannel("tcp") == null)
				{
					ChannelServices.RegisterChannel(new TcpClientChannel(),false);
				}
			}
			return new BDTMRemotingInterface((BDTMRemotingInterface)Activator.GetObject(typeof(BDTMRemotingInterface),BDTM_URL));
		}

		public virtual XmlBDTMJobList getBDTMJobList()
		{
			try
			{
				return myService.getBDTMJobList();
			}
			catch(SocketException ex)
			{
				throw unavailable(ex);
			}
			catch(RemotingException ex)
			{
				throw unavailable(ex);
			}
		}

		public virtual DateTime bdtmBuildDate()
		{
			try
			{
				return myService.bdtmBuildDate();
			}
			catch(SocketException ex)
			{
				throw unavailable(ex);
			}
			catch(RemotingException ex)
			{
				throw unavailable(ex);
			}
		}

		public virtual void cancel(Guid reqID)
		{
			try
			{
				myService.cancel(reqID);
			}
			catch(SocketException ex)
			{
				throw unavailable(ex);
			}
			catch(RemotingException ex)
			{
				throw unavailable(ex);
			}
		}

		private static BDTMUnavailableException unavailable(Exception ex)
		{
			return new BDTMUnavailableException("BDTM could not be reached at " + BDTM_URL + ": " + ex.Message,ex);
		}
	}
}
