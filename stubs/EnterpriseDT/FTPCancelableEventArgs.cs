// Stand-in for the FTPCancelableEventArgs class of the edtFTPnet FTP library: only the
// constructor and Cancel, which FTPFileRenameEventArgs uses.
using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Event arguments of an operation that a handler may cancel.
	/// </summary>
	public class FTPCancelableEventArgs : EventArgs
	{
		private bool canBeCancelled;
		private bool cancel;
		private Exception exception;

		internal FTPCancelableEventArgs(bool canBeCancelled, bool cancel, Exception ex)
		{
			this.canBeCancelled = canBeCancelled;
			this.cancel = cancel;
			this.exception = ex;
		}

		/// <summary>
		/// Whether the operation is cancelled; it is set only where the operation can be cancelled.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				if (canBeCancelled)
					cancel = value;
			}
		}
	}
}
