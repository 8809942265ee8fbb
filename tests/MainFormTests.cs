/*
 * Drives the main form through its controls: the tests type puzzles into the 81 text boxes, click
 * Solve or the Clear menu item, and read the boxes back as an 81-character string.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Podoku.Main;
using PodokuClasses;
using Xunit;

namespace Podoku.Tests
{
	public class MainFormTests : IDisposable
	{
		MainForm _form = new MainForm();
		ArrayList _boxes = new ArrayList();
		Button _solve = null;

		public MainFormTests()
		{
			_form.Show();
			// The boxes are kept in the order the form lists them, which the tests take to be row
			// by row, and the last button found becomes Solve.
			foreach (Control c in _form.Controls)
			{
				if (c is TextBox)
					_boxes.Add(c);
				else if (c is Button)
					_solve = (Button)c;
			}
		}

		public void Dispose()
		{
			_form.Close();
		}

		// Rows left to right, '.' for a blank box.
		void Type(string puzzle)
		{
			for (int i = 0; i < 81; i++)
				((TextBox)_boxes[i]).Text = puzzle[i] == '.' ? " " : puzzle[i].ToString();
		}

		string Read()
		{
			string text = "";
			foreach (TextBox t in _boxes)
				text += t.Text.Trim().Length == 0 ? "." : t.Text;
			return text;
		}

		[Fact]
		public void StartShowsCheckeredBoxesSolveAndClear()
		{
			Assert.Equal("Sudoku Solver", _form.Text);
			Assert.Equal(81, _boxes.Count);
			Assert.Equal("Solve", _solve.Text);
			Assert.Equal("Puzzle", _form.Menu.MenuItems[0].Text);
			Assert.Equal("Clear", _form.Menu.MenuItems[0].MenuItems[0].Text);
			// Index 0 is block 0, 3 is block 1, 27 is block 3 and 30 is block 4, so adjacent
			// blocks differ in colour while diagonal blocks share it.
			Assert.NotEqual(((TextBox)_boxes[0]).BackColor, ((TextBox)_boxes[3]).BackColor);
			Assert.NotEqual(((TextBox)_boxes[0]).BackColor, ((TextBox)_boxes[27]).BackColor);
			Assert.Equal(((TextBox)_boxes[0]).BackColor, ((TextBox)_boxes[30]).BackColor);
		}

		[Theory]
		[InlineData("53..7....6..195....98....6.8...6...34..8.3..17...2...6.6....28....419..5....8..79",
			"534678912672195348198342567859761423426853791713924856961537284287419635345286179")]
		[InlineData("8..........36......7..9.2...5...7.......457.....1...3...1....68..85...1..9....4..",
			"812753649943682175675491283154237896369845721287169534521974368438526917796318452")]
		public void SolveFillsTheSolution(string puzzle, string solution)
		{
			// Box 0 then reads "52" or "82" and box 2 reads "x", yet the expected text is the
			// plain solution, one digit per box.
			Type(puzzle);
			((TextBox)_boxes[0]).Text += "2";
			((TextBox)_boxes[2]).Text = "x";
			_solve.PerformClick();

			Assert.Equal(solution, Read());
			Assert.True(_solve.Enabled);
		}

		[Fact]
		public void ClearEmptiesBoxesAndSquares()
		{
			Type("53..7....6..195....98....6.8...6...34..8.3..17...2...6.6....28....419..5....8..79");
			_solve.PerformClick();
			_form.Menu.MenuItems[0].MenuItems[0].PerformClick();
			Assert.Equal(new string('.', 81), Read());

			// Solving an empty grid must fill every box with a digit, or the conversion below
			// fails, and the result must form a complete, valid grid.
			_solve.PerformClick();
			string text = Read();
			Grid filled = new Grid();
			for (int i = 0; i < 81; i++)
				filled.Squares[i / 9][i % 9].Value = Convert.ToInt32(text.Substring(i, 1));
			Assert.True(filled.IsComplete);
		}
	}
}
