using System;
using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary> 
	/// Contains information about file rename operations.
	/// </summary>
	public class FTPFileRenameEventArgs : FTPCancelableEventArgs
	{
		private string oldFileName;
		private string newFileName;
		/// <summary>
		/// Cancellation state and any exception are kept by the base class; this class adds only
		/// the two names.
		/// </summary>
		internal FTPFileRenameEventArgs(bool canBeCancelled, string oldFileName, string newFileName, bool cancel, Exception ex) : base(canBeCancelled, cancel, ex)
		{
			this.oldFileName = oldFileName;
			this.newFileName = newFileName;
		}

		/// <summary>
		/// Original name of the file
		/// </summary>
		public string OldFileName
		{
			get
			{
				return oldFileName;
			}
		} 

		/// <summary>
		/// New name of the file
		/// </summary>
		public string NewFileName
		{
			get
			{
				return newFileName;
			}
		} 


		/// <summary>
		/// Use Cancel
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Use Cancel", false)]
		public bool RenameCompleted
		{
			// Inverse of Cancel: a rename counts as completed whenever it was not cancelled.
			get
			{
				return !Cancel;
			}
		}
	}
}
