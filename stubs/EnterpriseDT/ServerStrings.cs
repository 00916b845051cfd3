// Stand-in for the ServerStrings class of the edtFTPnet FTP library: only Add, which
// TransferCompleteStrings calls.
using System.Collections.Generic;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// A set of phrases that a server's replies are known by.
	/// </summary>
	public class ServerStrings
	{
		private List<string> strings = new List<string>();

		/// <summary>
		/// Adds a phrase to the set.
		/// </summary>
		public void Add(string str)
		{
			strings.Add(str);
		}
	}
}
