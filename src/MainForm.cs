/*
 * A Windows Forms front end for a 9x9 puzzle solver. It draws a grid of text boxes, and on Solve
 * copies their digits into a Grid. It then runs a queued search: each grid taken from the front is
 * solved as far as possible and, if still open and valid, split into one deep copy per candidate
 * value of a chosen square. The text boxes and _grid are state shared by the handlers. Solve and
 * Clear both write into _grid.Squares, and the search replaces _grid with the grid it stops on.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using PodokuClasses;

namespace Podoku.Main
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonSolve;
		/// <summary>
		/// Indexed [row][column]; DrawBoxes fills all nine rows of nine boxes.
		/// </summary>
		TextBox[][]	_textBoxes = null;
		private System.Windows.Forms.MenuItem menuPuzzle;
		private System.Windows.Forms.MenuItem menuClear;

		Button[] _numberButtons = new Button[9];
		/// <summary>
		/// After a search this holds the grid the search stopped on, so Clear and the next Solve
		/// act on that grid.
		/// </summary>
		Grid _grid = null;
		/// <summary>
		/// Pixel size of each box, also used as the row step in DrawBoxes.
		/// </summary>
		int _height = 22;
		int _width = 22;
		private System.Windows.Forms.MainMenu appMenu;

		public MainForm()
		{
			InitializeComponent();

			int top = 10;
			int left = 10;

			_textBoxes = new TextBox[9][];

			// Returns the y just below the grid: 10 + 9 × 22 + 10 = 218, so the Solve button sits
			// beneath the boxes.
			int newTop = DrawBoxes(top, left, _textBoxes);

			buttonSolve.Top = newTop;
			_grid = new Grid();
			_textBoxes[0][0].Focus();
		}

		private int DrawBoxes(int top, int left, TextBox[][] textBoxes)
		{
			Color color = Color.AntiqueWhite;

			for (int index = 0; index < textBoxes.Length; index++)
			{
				// Toggling at rows 0, 3 and 6 and at columns 3 and 6 gives 3x3 blocks in
				// alternating colours. Row 0 runs Azure, AntiqueWhite, Azure; row 3 starts on
				// AntiqueWhite.
				if (index % 3 == 0)
					color = SwitchColor(color);

				textBoxes[index] = new TextBox[9];
			
				for (int i = 0 ; i < 9 ; i++)
				{
					textBoxes[index][i] = new TextBox();
					TextBox t = textBoxes[index][i];

					t.Top = top;
					t.Left = left;
					t.Height = _height;
					t.Width = _width;
					t.Parent = this;
					t.Visible = true;
					// A single space reads as an empty square, because PopulateGrid trims it.
					t.Text = " ";

					if ((i > 0) && (i % 3 == 0))
						color = SwitchColor(color);

					t.BackColor = color;
					left += t.Width;
				}
			
				top += _height;
				left = 10;
			}

			return top + 10;
		}

		/// <summary>
		/// Any colour other than AntiqueWhite maps to AntiqueWhite.
		/// </summary>
		private Color SwitchColor(Color color)
		{
			if (color == Color.AntiqueWhite)
				return Color.Azure;

			return Color.AntiqueWhite;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonSolve = new System.Windows.Forms.Button();
			this.appMenu = new System.Windows.Forms.MainMenu();
			this.menuPuzzle = new System.Windows.Forms.MenuItem();
			this.menuClear = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// buttonSolve
			// 
			this.buttonSolve.Location = new System.Drawing.Point(8, 208);
			this.buttonSolve.Name = "buttonSolve";
			this.buttonSolve.Size = new System.Drawing.Size(216, 24);
			this.buttonSolve.TabIndex = 0;
			this.buttonSolve.Text = "Solve";
			this.buttonSolve.Click += new System.EventHandler(this.SolveButton_Click);
			// 
			// appMenu
			// 
			this.appMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuPuzzle});
			// 
			// menuPuzzle
			// 
			this.menuPuzzle.Index = 0;
			this.menuPuzzle.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuClear});
			this.menuPuzzle.Text = "Puzzle";
			// 
			// menuClear
			// 
			this.menuClear.Index = 0;
			this.menuClear.Text = "Clear";
			this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.buttonSolve);
			this.Menu = this.appMenu;
			this.Name = "MainForm";
			this.Text = "Sudoku Solver";
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void SolveButton_Click(object sender, System.EventArgs e)
		{
			// Every exit path below turns the button back on.
			buttonSolve.Enabled = false;
			PopulateGrid(_textBoxes, _grid.Squares);
			
			// Used as a queue of grids still to try; each pass takes the front one.
			ArrayList list = new ArrayList();
			list.Add(_grid);

			CompletenessComparer comparer = new CompletenessComparer();

			// Complete also cuts the list down to the first complete grid it finds.
			while(!Complete(list))
			{
				Grid g = (Grid)list[0];
				list.RemoveAt(0);

				SolveUtils.SolveAsFarAsPossible(g);
				// The boxes are redrawn each pass, so they show the grid currently being worked.
				UpdateTextBoxes(_textBoxes, g.Squares, g.Groups);

				if (g.IsComplete)
				{
					buttonSolve.Enabled = true;
					_grid = g;
					return;
				}

				// doesn't help to branch on an obviously bad guess...
				if (!g.IsValid)
				{
					if (list.Count == 0)
					{
						MessageBox.Show("could not solve");
						_grid = g;
						buttonSolve.Enabled = true;
						return;
					}
					else
					{
						continue;
					}
				}

				Square s = g.FindAlmostSolvedSquare();
				ArrayList values = s.FindAllPossibleValues(g.Groups);

				// With no candidates this branch cannot continue: the next queued grid is tried, and
				// only when none is left does the search give up.
				if (values.Count == 0)
				{
					if (list.Count > 0)
						continue;
					MessageBox.Show("didn't solve");
					buttonSolve.Enabled = true;
					return;
				}

				// One deep copy per candidate, so branches don't share squares. Candidates {2, 7}
				// append two grids, each with that square fixed.
				foreach(int i in values)
				{
					Grid newGrid = g.DeepCopy();
					newGrid.Squares[s.Row][s.Column].Value = i;
					list.Add(newGrid);
				}

				// The list is ordered by CompletenessComparer and flipped if needed, so the
				// most-solved grid sits at the front and is taken next.
				list.Sort(comparer);

				Grid first = (Grid)list[0];
				Grid last = (Grid)list[list.Count - 1];

				if (first.NumSolved < last.NumSolved)
				{
					MessageBox.Show("It's backward");
					list.Reverse();
				}

			}

			_grid = (Grid)list[0];
			UpdateTextBoxes(_textBoxes, _grid.Squares, _grid.Groups);
			buttonSolve.Enabled = true;
		}

		/// <summary>
		/// Returns true only if some grid is complete. In that case the list is left holding just
		/// that grid, which the caller reads from index 0.
		/// </summary>
		private bool Complete(ArrayList grids)
		{
			Grid returnMe = null;
			foreach(Grid g in grids)
			{
				if (g.IsComplete)
				{
					returnMe = g;
					break;
				}
			}

			if (returnMe != null)
			{
				grids.Clear();
				grids.Add(returnMe);
			}

			return (returnMe != null);
		}

		private void PopulateGrid(TextBox[][] boxes, Square[][] grid)
		{
			for(int row = 0; row < 9; row++)
			{
				for(int col = 0; col < 9; col++)
				{
					string text = boxes[row][col].Text.Trim();

					if (text.Length == 0)
						text = " ";

					// Only the first character of each box counts. A box holding 12 becomes 1. A
					// blank box is turned into a single space first, so Substring never runs on an
					// empty string. Anything but a digit counts as an empty square.
					text = text.Substring(0, 1);

					if (text[0] >= '0' && text[0] <= '9')
						grid[row][col].Value = Convert.ToInt32(text);
					else
						grid[row][col].Value = 0;
				}
			}
		}

		/// <summary>
		/// Only squares with a valid value show a digit; all other boxes are blanked.
		/// </summary>
		private void UpdateTextBoxes(TextBox[][] boxes, Square[][] grid, ArrayList groups)
		{
			for(int row = 0; row < 9; row++)
				for(int col = 0; col < 9; col++)
				{
					// clear all the missing boxes 
					if (grid[row][col].ValidValue)
						boxes[row][col].Text = grid[row][col].Value.ToString();
					else
						boxes[row][col].Text = " ";
				}
		}

		/// <summary>
		/// Builds a 9x9 jagged array of fresh Square objects.
		/// </summary>
		private static Square[][] CreateSquareArray()
		{
			Square[][] squares = new Square[9][];

			for (int i = 0; i < 9; i++)
			{
				squares[i] = new Square[9];
				for (int j = 0; j < 9; j++)
					squares[i][j] = new Square();
			}
			return squares;
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{

		}

		private void numberButton_Click(object sender, System.EventArgs e)
		{
			Button b = (Button)sender;

			TextBox t = new TextBox();
			t.Text = b.Text;

		}

		/// <summary>
		/// Lays nine buttons labelled 1 to 9 left to right, stepping left by 20 each time, and
		/// returns the y below them.
		/// </summary>
		private int InitializeButtons(int top, int left)
		{
			int height	= 24; 
			int width	= 20;

			for(int i = 0; i < 9; i++)
			{
				Button newButton = new Button();
				newButton.Parent = this;
				newButton.Visible = true;
				newButton.Enabled = true;

				newButton.Location = new Point(left, top);
				newButton.Size = new Size(height, width);
				left += width;
				newButton.Text = (i+1).ToString();
				newButton.Click += new EventHandler(numberButton_Click);
				_numberButtons[i] = newButton;
			}

			return top + height;		
		}

		private void menuClear_Click(object sender, System.EventArgs e)
		{
			// Clears the squares of the current _grid, which after a solve is the grid the search
			// ended on.
			Clear(_textBoxes, _grid.Squares);
		}

		private void Clear(TextBox[][] boxes, Square[][] squares)
		{
			for(int row = 0; row < 9; row++)
			{
				for(int col = 0; col < 9; col++)
				{
					boxes[row][col].Text = " ";
					squares[row][col].Value = 0;
				}
			}
		}

	}
}
