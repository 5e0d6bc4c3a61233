/*
 * Checks the move rules of each kind of piece, a layout's packed key and its finished test, the
 * search with a small circular list, and both board printers. Moves calls CheckAvailableSteps with
 * a pair of blank cells and turns each reported move into a text line. Each line gives the move
 * method, the piece's new position and the two cells left blank afterwards, so each test reads as
 * the list of allowed moves in the order the piece reports them.
 */
using System.Collections.Generic;
using System.Linq;
using HRD.Core;
using WinHRD;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Each move a piece offers, as "Method (x,y) free (a,b)(c,d)" with the freed cells sorted.
	/// </summary>
	static string[] Moves(Chessman chessman, int x1, int y1, int x2, int y2)
	{
		List<string> moves = new List<string>();
		// Sorting the two freed cells makes the text independent of which blank the callback names
		// first.
		chessman.CheckAvailableSteps(new BlankPosition(new Position(x1, y1), new Position(x2, y2)), (p, b, mm) =>
		{
			string[] cells = { Cell(b.Pos1), Cell(b.Pos2) };
			moves.Add(string.Format("{0} {1} free {2}", mm, Cell(p), string.Concat(cells.OrderBy(c => c))));
		});
		return moves.ToArray();
	}

	static string Cell(Position p)
	{
		return string.Format("({0},{1})", p.x, p.y);
	}

	[Fact]
	public void SoldierStepsTurnsAndMovesTwoCells()
	{
		// A soldier at (1,1) with blanks at (1,0) and (2,0) can step up, or take the turning move
		// into (2,0), which frees its old cell and (1,0).
		Assert.Equal(new[] { "Up (1,0) free (1,1)(2,0)", "Turning (2,0) free (1,0)(1,1)" },
			Moves(new Soldier(new Position(1, 1)), 1, 0, 2, 0));
		Assert.Equal(new[] { "Left (2,3) free (2,4)(3,3)", "Turning (2,4) free (2,3)(3,3)" },
			Moves(new Soldier(new Position(3, 3)), 2, 3, 2, 4));
		// With both blanks in a line above it, the soldier can move one cell or two (Up2).
		Assert.Equal(new[] { "Up (0,1) free (0,0)(0,2)", "Up2 (0,0) free (0,1)(0,2)" },
			Moves(new Soldier(new Position(0, 2)), 0, 1, 0, 0));
		Assert.Equal(new[] { "Right (2,4) free (1,4)(3,4)", "Right2 (3,4) free (1,4)(2,4)" },
			Moves(new Soldier(new Position(1, 4)), 2, 4, 3, 4));
	}

	[Fact]
	public void HorizontalPieceNeedsOneCellSidewaysAndTwoUpOrDown()
	{
		// The piece at (2,1) covers (2,1) and (3,1), so with blanks at (0,1) and (1,1) it can
		// shift left by one cell or by two.
		Assert.Equal(new[] { "Left (1,1) free (0,1)(3,1)", "Left2 (0,1) free (2,1)(3,1)" },
			Moves(new HChessman(new Position(2, 1)), 0, 1, 1, 1));
		Assert.Equal(new[] { "Left (0,2) free (2,2)(3,2)", "Right (2,2) free (0,2)(1,2)" },
			Moves(new HChessman(new Position(1, 2)), 0, 2, 3, 2));
		Assert.Equal(new[] { "Down (1,3) free (1,2)(2,2)" },
			Moves(new HChessman(new Position(1, 2)), 2, 3, 1, 3));
		// The cells below the piece are (1,3) and (2,3), and only one of them is blank, so no move
		// is offered.
		Assert.Empty(Moves(new HChessman(new Position(1, 2)), 1, 3, 3, 3));
	}

	[Fact]
	public void VerticalPieceNeedsOneCellUpOrDownAndTwoSideways()
	{
		Assert.Equal(new[] { "Up (1,0) free (1,2)(1,3)", "Down (1,2) free (1,0)(1,1)" },
			Moves(new VChessman(new Position(1, 1)), 1, 0, 1, 3));
		Assert.Equal(new[] { "Up (1,1) free (1,0)(1,3)", "Up2 (1,0) free (1,2)(1,3)" },
			Moves(new VChessman(new Position(1, 2)), 1, 0, 1, 1));
		Assert.Equal(new[] { "Right (2,1) free (1,1)(1,2)" },
			Moves(new VChessman(new Position(1, 1)), 2, 2, 2, 1));
		// The blanks at (0,1) and (2,2) lie on different sides of the piece, and neither side has
		// two, so it cannot move.
		Assert.Empty(Moves(new VChessman(new Position(1, 1)), 0, 1, 2, 2));
	}

	[Fact]
	public void GeneralMovesIntoTwoBlanksAlongOneSide()
	{
		Assert.Equal(new[] { "Up (1,0) free (1,2)(2,2)" }, Moves(new General(new Position(1, 1)), 1, 0, 2, 0));
		Assert.Equal(new[] { "Down (1,2) free (1,1)(2,1)" }, Moves(new General(new Position(1, 1)), 2, 3, 1, 3));
		Assert.Equal(new[] { "Left (0,1) free (2,1)(2,2)" }, Moves(new General(new Position(1, 1)), 0, 1, 0, 2));
		Assert.Equal(new[] { "Right (2,1) free (1,1)(1,2)" }, Moves(new General(new Position(1, 1)), 3, 1, 3, 2));
		// The blanks at (1,3) and (3,1) never both lie along one side of the general, so it has no
		// move.
		Assert.Empty(Moves(new General(new Position(1, 1)), 1, 3, 3, 1));
	}

	[Fact]
	public void LayoutKeyPacksEachAnchorAndFinishesWithTheGeneralAtTheBottomMiddle()
	{
		Layout layout = new LayoutFactory().Create();
		// The key is checked against a fixed sum of shifted values rather than recomputed from the
		// pieces.
		long expected = (2L << 0) + (1L << 3) + (2L << 9) + (2L << 24) + (3L << 27) + (2L << 33)
			+ (4L << 48) + (4L << 39) + (4L << 42) + (4L << 57);
		Assert.Equal(expected, layout.ToInt64());
		Assert.False(layout.IsFinished);

		// Two soldiers that trade places leave the same key.
		layout.chessmen[6].position = new Position(3, 4);
		layout.chessmen[9].position = new Position(0, 4);
		Assert.Equal(expected, layout.ToInt64());

		// The layout counts as finished only with the general at (1,3); at (2,3) it does not.
		layout.chessmen[1].position = new Position(2, 3);
		Assert.False(layout.IsFinished);
		layout.chessmen[1].position = new Position(1, 3);
		Assert.True(layout.IsFinished);
	}

	[Fact]
	public void CircularListGrowsWhenItsRingIsFull()
	{
		RecordingHandler handler = new RecordingHandler();
		// With 2 passed to Init instead of 1000, the classic layout is still solved in 81 moves,
		// giving 82 boards.
		Assert.True(ProgramTests.Join(new LayoutFactory(), handler, 2).BeginProcess());
		Assert.Equal(82, handler.steps.Length);
	}

	[Fact]
	public void BoardsAreDrawnWithEachPieceAsOneBoxAndTheMovingPieceBracketed()
	{
		string[] expected = {
			"+---+---+---+---+",
			"| V | G   G | V |",
			"+   +       +   +",
			"| V | G   G | V |",
			"+---+---+---+---+",
			"| V | H   H | V |",
			"+   +---+---+   +",
			"| V | S | S | V |",
			"+---+---+---+---+",
			"|(S)|   |   | S |",
			"+---+---+---+---+" };
		long key = new LayoutFactory().Create().ToInt64();
		// With 16 the bottom-left soldier is drawn in brackets, as the expected drawing shows.
		// With -1 no piece is bracketed, so the same drawing is expected with plain spaces.
		foreach (int p in new[] { 16, -1 })
		{
			string[] board = p == 16 ? expected : expected.Select(l => l.Replace("(S)", " S ")).ToArray();
			Assert.Equal(string.Join("\n", board) + "\n", ProgramTests.Capture(() => HRD_Helper.ShowLayout(key, p)));
			string[] s = new string[13];
			ResultHelper.MakeLayout(s, key, p);
			// MakeLayout fills the given array, and the drawing is expected at indices 1 to 11.
			// Index 0 and index 12 are not checked.
			Assert.Equal(board, s.Skip(1).Take(11));
		}
	}
}
