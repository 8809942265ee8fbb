/*
 * Checks grid validity on repeated digits and on empty squares left with no candidates, the choice
 * of the most constrained square, the comparer's ordering and the independence of deep copies.
 */
using System;
using System.Collections;
using PodokuClasses;
using Xunit;

namespace Podoku.Tests
{
	public class GridTests
	{
		[Theory]
		[InlineData(0, 0, 0, 8)]	// twice in a row
		[InlineData(0, 0, 8, 0)]	// twice in a column
		[InlineData(0, 0, 2, 2)]	// twice in a block
		public void DigitTwiceIsInvalid(int row1, int col1, int row2, int col2)
		{
			Grid g = new Grid();
			g.Squares[row1][col1].Value = 5;
			Assert.True(g.IsValid);
			g.Squares[row2][col2].Value = 5;
			Assert.False(g.IsValid);
			Assert.False(g.IsComplete);
		}

		[Fact]
		public void SquareWithNoPossibleValueIsInvalidAndFewestIsChosen()
		{
			Grid g = new Grid();
			for (int col = 1; col < 9; col++)
				g.Squares[0][col].Value = col;
			// Row 0 holds 1 to 8 in columns 1 to 8, so square (0,0) has only 9 left, while (1,0)
			// still has 3 to 9.
			Assert.Equal(g.Squares[0][0], g.FindAlmostSolvedSquare());
			Assert.Equal(new ArrayList(new int[] { 9 }), g.Squares[0][0].FindAllPossibleValues(g.Groups));

			// The 9 repeats nothing, but it shares column 0 and block 0 with (0,0), leaving that
			// square no possible value.
			g.Squares[1][0].Value = 9;
			Assert.False(g.IsValid);
		}

		[Fact]
		public void ComparerPutsMostSolvedFirstAndCopiesAreIndependent()
		{
			Grid empty = new Grid();
			Grid one = empty.DeepCopy();
			one.Squares[4][4].Value = 1;
			Assert.Equal(0, empty.Squares[4][4].Value);

			ArrayList list = new ArrayList(new Grid[] { empty, one });
			list.Sort(new CompletenessComparer());
			Assert.Same(one, list[0]);
		}
	}
}
