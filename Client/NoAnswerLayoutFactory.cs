/*
 * Builds a board with the General's top-left cell at (0,2), HChessman pieces at (0,0), (2,2) and
 * (0,4), and the two blank cells in column 3.
 */
using HRD.Core;

public class NoAnswerLayoutFactory: AbstractLayoutFactory
{
	public override Layout Create() 
	{
		Layout layout = new Layout();
		// The two blanks need not be adjacent; here they sit in rows 0 and 3 of the rightmost
		// column.
		layout.blankPosition = new BlankPosition(Position.get(3, 0), Position.get(3, 3));
		layout.mediator = _mediator;

		layout.chessmen[0] = new VChessman(Position.get(2, 0));
		layout.chessmen[1] = new General(Position.get(0, 2));
		layout.chessmen[2] = new VChessman(Position.get(2, 3));
		layout.chessmen[3] = new HChessman(Position.get(0, 0));
		layout.chessmen[4] = new HChessman(Position.get(2, 2));
		layout.chessmen[5] = new HChessman(Position.get(0, 4));
		layout.chessmen[6] = new Soldier(Position.get(0, 1));
		layout.chessmen[7] = new Soldier(Position.get(1, 1));
		layout.chessmen[8] = new Soldier(Position.get(3, 1));
		layout.chessmen[9] = new Soldier(Position.get(3, 4));

		return layout;
	}
}
