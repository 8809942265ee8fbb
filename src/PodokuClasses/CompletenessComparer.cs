using System;
using System.Collections;

namespace PodokuClasses
{
	/// <summary>
	/// Sorts grids with the most solved squares first.
	/// </summary>
	public class CompletenessComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((Grid)y).NumSolved - ((Grid)x).NumSolved;
		}
	}
}
