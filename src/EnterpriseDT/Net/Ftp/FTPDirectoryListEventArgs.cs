using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Contains information about a directory listing.
	/// </summary>
	public class FTPDirectoryListEventArgs : EventArgs
	{
		/// <summary>
		/// The directory, or file pattern was requested
		/// </summary>
		private string dir;

		/// <summary>
		/// The files in the directory
		/// </summary>
		private FTPFile[] files;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dir"></param>
		internal FTPDirectoryListEventArgs( string dir ) 
		{
			// With this constructor files stays null, so FileInfos returns null.
			this.dir = dir;
		}

		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dir"></param>
		/// <param name="files"></param>
		internal FTPDirectoryListEventArgs( string dir, FTPFile[] files) 
		{
			this.dir = dir;
			this.files = files;
		}

		/// <summary>
		/// The received files
		/// </summary>
		public FTPFile[] FileInfos
		{
			get
			{
				return files;
			}
		}

		/// <summary>
		/// The requested directory		
		/// </summary>
		public string Directory
		{
			get
			{
				// Holds whatever was requested, which may be a file pattern rather than a
				// directory.
				return dir;
			} 
		}
	}
}
