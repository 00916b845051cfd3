using System;
using System.Collections;

namespace EnterpriseDT.Util
{
	/// <summary> Little addition to the string split method which ignores empty (zero length) upon splitting.
	/// 
	/// </summary>
	class StringSplitter
	{
		/// <summary> Splits the given string on whitespace.
		/// Empty strings i.e. ones of length zero are ignored.
		/// 
		/// </summary>
		/// <param name="str"> the string to split
		/// </param>
		/// <returns> an array of strings in which there are no empty strings.
		/// 
		/// </returns>
		public static System.String[] Split(System.String str)
		{
			// Split given string by whitespace
			ArrayList v = new ArrayList(str.Split(null));
			
			// Now work backwards through str removing any zero length strings
			for (int i = v.Count - 1; i >= 0; i--)
			{
				// Splitting on null separates at every whitespace character, so runs of spaces
				// yield empty entries; these are dropped here, walking backwards so RemoveAt does
				// not shift indexes still to be visited.
				if (((System.String) v[i]).Trim().Length == 0)
				{
					v.RemoveAt(i);
				}
			}
			
			// An input of only whitespace gives an empty array.
			return (System.String[]) v.ToArray(typeof(System.String));
		}
	}
}
