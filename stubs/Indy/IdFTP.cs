// Stand-in for Indy's IdFTP unit (TIdFTP): the FTP client component of the FTP form. It hands the
// protocol on to FluentFTP's FtpClient: a detailed listing is the server's LIST lines, a plain one
// its NLST names; Passive picks passive (PASV) or active (PORT) data connections.
namespace IdFTP
{
	using System;
	using System.Net;
	using Borland.Vcl;
	using FluentFTP;
	using FluentFTP.Exceptions;

	public class TIdFTP : Borland.Vcl.TComponent
	{
		public string Host = "";
		public int Port = 21;
		public string Username = "";
		public string Password = "";
		private readonly FtpClient FClient = new FtpClient();

		/// <summary>Data connections are active (PORT) until Passive is set.</summary>
		public TIdFTP(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Passive = false;
		}

		public bool Passive
		{
			get { return FClient.Config.DataConnectionType == FtpDataConnectionType.PASV; }
			set { FClient.Config.DataConnectionType = value ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT; }
		}

		/// <summary>Connects to Host:Port and logs in; a refused login leaves it disconnected and raises the server's reply.</summary>
		public void Connect()
		{
			FClient.Host = Host;
			FClient.Port = Port;
			FClient.Credentials = new NetworkCredential(Username, Password);
			try
			{
				FClient.Connect();
			}
			catch (Exception)
			{
				FClient.Disconnect();
				throw;
			}
		}

		public bool Connected()
		{
			return FClient.IsConnected;
		}

		/// <summary>The client of the open session; a command without one raises.</summary>
		private FtpClient Client
		{
			get
			{
				if (!FClient.IsConnected) throw new Exception("Not Connected");
				return FClient;
			}
		}

		/// <summary>Sends a command; a reply that is not a success raises.</summary>
		private void Command(string ACommand)
		{
			FtpReply reply = Client.Execute(ACommand);
			if (!reply.Success) throw new FtpCommandException(reply);
		}

		/// <summary>Fills ADest with the entries of ASpecifier ("" = the current folder): LIST lines when ADetails, else names.</summary>
		public void List(TStrings ADest, string ASpecifier, bool ADetails)
		{
			ADest.Clear();
			if (ADetails)
			{
				foreach (FtpListItem item in Client.GetListing(ASpecifier, FtpListOption.ForceList))
					ADest.Add(item.Input);
			}
			else
			{
				foreach (string name in Client.GetNameListing(ASpecifier))
					ADest.Add(name);
			}
		}

		public void ChangeDir(string ADirName)
		{
			Client.SetWorkingDirectory(ADirName);
		}

		/// <summary>Goes to the parent folder (as CWD .., which FluentFTP follows; it does not follow CDUP).</summary>
		public void ChangeDirUp()
		{
			Command("CWD ..");
		}

		public string RetrieveCurrentDir()
		{
			return Client.GetWorkingDirectory();
		}

		public void MakeDir(string ADirName)
		{
			Command("MKD " + ADirName);
		}

		public void RemoveDir(string ADirName)
		{
			Command("RMD " + ADirName);
		}

		/// <summary>Uploads ASourceFile as ADestFile, appended to it when AAppend, else replacing it.</summary>
		public void Put(string ASourceFile, string ADestFile, bool AAppend)
		{
			Client.UploadFile(ASourceFile, ADestFile, AAppend ? FtpRemoteExists.AddToEnd : FtpRemoteExists.Overwrite);
		}

		/// <summary>Downloads ASourceFile to ADestFile: resumed when AResume, else replacing it when ACanOverwrite, else an existing one is kept.</summary>
		public void Get(string ASourceFile, string ADestFile, bool ACanOverwrite, bool AResume)
		{
			if (!ACanOverwrite && !AResume && System.IO.File.Exists(ADestFile)) throw new Exception("Destination file already exists.");
			Client.DownloadFile(ADestFile, ASourceFile, AResume ? FtpLocalExists.Resume : ACanOverwrite ? FtpLocalExists.Overwrite : FtpLocalExists.Skip);
		}

		public void Noop()
		{
			Command("NOOP");
		}
	}
}
