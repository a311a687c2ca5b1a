// Stand-in for the BDTM service, the Windows service that runs BDTM's downloads
// through BITS, which can't run here.  It downloads the URLs it is started with,
// one job at a time at a paced rate, and answers BDTMRemotingInterface on this
// machine.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using org.fentetix.cmcf.bdtm;

namespace org.fentetix.cmcf.bdtm.service
{
	/// <summary>
	/// class BDTMService
	/// 
	/// Keeps the jobs, downloads them in order and serves them to the monitor
	/// </summary>
	public class BDTMService : BDTMRemotingInterface
	{
		private const int CHUNKS_PER_SECOND = 10;

		//data members
		private XmlBDTMJobList myJobs = new XmlBDTMJobList();
		private int myBytesPerSecond;
		private string myDownloadFolder;

		//usage: BDTMService.exe bytesPerSecond downloadFolder url [url ...]
		public static void Main(string[] args)
		{
			BDTMService service = new BDTMService(int.Parse(args[0]),args[1]);
			for(int i = 2; i < args.Length; i++)
			{
				service.request(args[i]);
			}

			ChannelServices.RegisterChannel(new TcpChannel(BDTM_PORT),false);
			RemotingServices.Marshal(service,BDTM_OBJECT_URI);
			Console.WriteLine("BDTM service stand-in serving " + BDTM_URL);

			//download until stopped
			service.run();
		}

		public BDTMService(int bytesPerSecond,string downloadFolder)
		{
			myBytesPerSecond = bytesPerSecond;
			myDownloadFolder = downloadFolder;
		}

		//the service is kept as long as it runs
		public override object InitializeLifetimeService()
		{
			return null;
		}

		//function to add a request, joining the job of the same URL
		public void request(string url)
		{
			lock(myJobs)
			{
				BDTMDownloadJob job = myJobs.Find(delegate(BDTMDownloadJob j){return j.URL == url;});
				if(job == null)
				{
					job = new BDTMDownloadJob(url);
					myJobs.Add(job);
				}
				job.Requests.Add(new BDTMFileRequest(url,localFileOf(url)));
			}
		}

		//function to download the queued jobs one at a time
		public void run()
		{
			while(true)
			{
				BDTMDownloadJob job;
				lock(myJobs)
				{
					job = myJobs.Find(delegate(BDTMDownloadJob j){return j.JobState == BITSInterop.BG_JOB_STATE.BG_JOB_STATE_QUEUED;});
				}
				if(job == null)
				{
					Thread.Sleep(1000 / CHUNKS_PER_SECOND);
				}
				else
				{
					download(job);
				}
			}
		}

		private void download(BDTMDownloadJob job)
		{
			setState(job,BITSInterop.BG_JOB_STATE.BG_JOB_STATE_CONNECTING);
			try
			{
				using(WebResponse response = WebRequest.Create(job.URL).GetResponse())
				using(Stream source = response.GetResponseStream())
				using(Stream target = File.Create(localFileOf(job.URL)))
				{
					job.BytesTotal = response.ContentLength;
					setState(job,BITSInterop.BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING);

					//read a paced chunk at a time until the end or no request is left
					byte[] buffer = new byte[Math.Max(1,myBytesPerSecond / CHUNKS_PER_SECOND)];
					int read;
					while(isListed(job) && (read = source.Read(buffer,0,buffer.Length)) > 0)
					{
						target.Write(buffer,0,read);
						job.BytesTransferred += read;
						job.LastAccess = DateTime.Now;
						Thread.Sleep(1000 / CHUNKS_PER_SECOND);
					}
				}
				job.Completed = true;
				setState(job,BITSInterop.BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Download of " + job.URL + " failed: " + ex.Message);
				setState(job,BITSInterop.BG_JOB_STATE.BG_JOB_STATE_ERROR);
			}
		}

		private string localFileOf(string url)
		{
			return Path.Combine(myDownloadFolder,Path.GetFileName(new Uri(url).LocalPath));
		}

		private bool isListed(BDTMDownloadJob job)
		{
			lock(myJobs)
			{
				return myJobs.Contains(job);
			}
		}

		private void setState(BDTMDownloadJob job,BITSInterop.BG_JOB_STATE state)
		{
			job.JobState = state;
			job.LastAccess = DateTime.Now;
		}

		//snapshot of all jobs
		public override XmlBDTMJobList getBDTMJobList()
		{
			using(MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				lock(myJobs)
				{
					formatter.Serialize(stream,myJobs);
				}
				stream.Position = 0;
				return (XmlBDTMJobList)formatter.Deserialize(stream);
			}
		}

		public override DateTime bdtmBuildDate()
		{
			return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);
		}

		//function to cancel a request: a job left with none stops and leaves the list
		public override void cancel(Guid reqID)
		{
			lock(myJobs)
			{
				foreach(BDTMDownloadJob job in myJobs)
				{
					if(job.Requests.RemoveAll(delegate(BDTMFileRequest r){return r.ReqID == reqID;}) > 0)
					{
						if(job.Requests.Count == 0)
						{
							myJobs.Remove(job);
						}
						return;
					}
				}
			}
		}
	}
}
