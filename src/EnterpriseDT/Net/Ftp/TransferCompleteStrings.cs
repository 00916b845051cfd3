using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary> Defines a set of textual constants for the existence of 'Transfer complete' 
	/// resposnes to an FTP command.
	/// 
	/// </summary>
	public class TransferCompleteStrings : ServerStrings
	{
		
		/// <summary>
		/// The response text is held in upper case; how it is matched depends on ServerStrings.
		/// </summary>
		private static System.String TRANSFER_COMPLETE = "TRANSFER COMPLETE";
		
		public TransferCompleteStrings()
		{
			// Registers the phrase with the base collection on construction, so each instance
			// carries it.
			Add(TRANSFER_COMPLETE);
		}
	}
}
