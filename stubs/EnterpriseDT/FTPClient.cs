// Stand-in for the FTPClient class of the edtFTPnet FTP library, which is not in the project and
// which no registry serves: only the members that frmSync calls, handing the work on to FluentFTP.
using System.Collections.Generic;
using System.Net;
using FluentFTP;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// An FTP connection to one host; failures surface as exceptions.
	/// </summary>
	public class FTPClient
	{
		private FtpClient client;

		public FTPClient(string remoteHost)
		{
			client = new FtpClient(remoteHost);
		}

		/// <summary>
		/// Connects and logs in with the given user and password.
		/// </summary>
		public void Login(string user, string password)
		{
			client.Credentials = new NetworkCredential(user, password);
			client.Connect();
		}

		/// <summary>
		/// Changes the working directory, relative to the current one.
		/// </summary>
		public void ChDir(string dir)
		{
			client.SetWorkingDirectory(dir);
		}

		/// <summary>
		/// Lists the entries of the working directory.
		/// </summary>
		public FTPFile[] DirDetails()
		{
			List<FTPFile> files = new List<FTPFile>();
			foreach (FtpListItem item in client.GetListing())
			{
				files.Add(new FTPFile(item.Name, item.Type == FtpObjectType.Directory));
			}
			return files.ToArray();
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public void Quit()
		{
			client.Disconnect();
		}
	}
}
