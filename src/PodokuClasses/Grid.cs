using System;
using System.Collections;

namespace PodokuClasses
{
	/// <summary>
	/// A 9x9 grid of squares and its 27 groups: 9 rows, then 9 columns, then 9 blocks.
	/// Everything is worked out from the squares' values when asked.
	/// </summary>
	public class Grid
	{
		public Square[][] Squares = new Square[9][];
		public ArrayList Groups = new ArrayList();

		public Grid()
		{
			for (int i = 0; i < 27; i++)
				Groups.Add(new ArrayList());

			for (int row = 0; row < 9; row++)
			{
				Squares[row] = new Square[9];
				for (int col = 0; col < 9; col++)
				{
					Square s = new Square();
					s.Row = row;
					s.Column = col;
					Squares[row][col] = s;

					((ArrayList)Groups[row]).Add(s);
					((ArrayList)Groups[9 + col]).Add(s);
					((ArrayList)Groups[18 + (row / 3) * 3 + col / 3]).Add(s);
				}
			}
		}

		public int NumSolved
		{
			get
			{
				int count = 0;
				foreach (Square[] row in Squares)
					foreach (Square s in row)
						if (s.ValidValue)
							count++;
				return count;
			}
		}

		/// <summary>
		/// No group holds a digit twice, and every empty square has at least one possible value.
		/// </summary>
		public bool IsValid
		{
			get
			{
				foreach (ArrayList group in Groups)
				{
					bool[] seen = new bool[10];
					foreach (Square s in group)
					{
						if (!s.ValidValue)
							continue;
						if (seen[s.Value])
							return false;
						seen[s.Value] = true;
					}
				}

				foreach (Square[] row in Squares)
					foreach (Square s in row)
						if (!s.ValidValue && s.FindAllPossibleValues(Groups).Count == 0)
							return false;

				return true;
			}
		}

		public bool IsComplete
		{
			get { return NumSolved == 81 && IsValid; }
		}

		/// <summary>
		/// The empty square with the fewest possible values, the first in row order on a tie.
		/// </summary>
		public Square FindAlmostSolvedSquare()
		{
			Square best = null;
			int fewest = 10;

			foreach (Square[] row in Squares)
				foreach (Square s in row)
				{
					if (s.ValidValue)
						continue;

					int count = s.FindAllPossibleValues(Groups).Count;
					if (count < fewest)
					{
						best = s;
						fewest = count;
					}
				}

			return best;
		}

		public Grid DeepCopy()
		{
			Grid copy = new Grid();

			for (int row = 0; row < 9; row++)
				for (int col = 0; col < 9; col++)
					copy.Squares[row][col].Value = Squares[row][col].Value;

			return copy;
		}
	}
}
