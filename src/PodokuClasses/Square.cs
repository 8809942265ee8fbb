using System;
using System.Collections;

namespace PodokuClasses
{
	/// <summary>
	/// One square of the grid. Value 0 is empty; Row and Column are set by the Grid.
	/// </summary>
	public class Square
	{
		public int Value = 0;
		public int Row = 0;
		public int Column = 0;

		public bool ValidValue
		{
			get { return Value >= 1 && Value <= 9; }
		}

		/// <summary>
		/// The digits that no other square of the groups holding this square has.
		/// </summary>
		public ArrayList FindAllPossibleValues(ArrayList groups)
		{
			bool[] taken = new bool[10];

			foreach (ArrayList group in groups)
			{
				if (!group.Contains(this))
					continue;

				foreach (Square s in group)
					if (s != this && s.ValidValue)
						taken[s.Value] = true;
			}

			ArrayList values = new ArrayList();
			for (int i = 1; i <= 9; i++)
				if (!taken[i])
					values.Add(i);

			return values;
		}
	}
}
