using System;
using System.Collections;

namespace PodokuClasses
{
	public class SolveUtils
	{
		/// <summary>
		/// Fills every empty square that has exactly one possible value, pass after pass,
		/// until a pass fills nothing.
		/// </summary>
		public static void SolveAsFarAsPossible(Grid g)
		{
			bool filled = true;

			while (filled)
			{
				filled = false;
				foreach (Square[] row in g.Squares)
					foreach (Square s in row)
					{
						if (s.ValidValue)
							continue;

						ArrayList values = s.FindAllPossibleValues(g.Groups);
						if (values.Count == 1)
						{
							s.Value = (int)values[0];
							filled = true;
						}
					}
			}
		}
	}
}
