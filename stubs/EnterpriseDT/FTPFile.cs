// Stand-in for the FTPFile class of the edtFTPnet FTP library: one entry of a directory listing,
// with only the members that frmSync reads.
namespace EnterpriseDT.Net.Ftp
{
	public class FTPFile
	{
		private string name;
		private bool dir;

		internal FTPFile(string name, bool dir)
		{
			this.name = name;
			this.dir = dir;
		}

		/// <summary>
		/// The entry's name, without its path
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// True for a directory
		/// </summary>
		public bool Dir
		{
			get
			{
				return dir;
			}
		}
	}
}
