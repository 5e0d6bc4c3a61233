/*
 * Builds a board whose General has its top-left cell at (1,2), with an HChessman at (1,0) and
 * Soldiers at (1,1), (2,1), (0,2) and (3,2).
 */
using HRD.Core;

public class OneStepLayoutFactory : AbstractLayoutFactory
{
	public override Layout Create() 
	{
		Layout layout = new Layout();
		// The blanks at (1,4) and (2,4) are two rows below the General's top-left cell, starting
		// in the same column.
		layout.blankPosition = new BlankPosition(Position.get(1, 4), Position.get(2, 4));
		layout.mediator = _mediator;

		layout.chessmen[0] = new VChessman(Position.get(0, 0));
		layout.chessmen[1] = new General(Position.get(1, 2));
		layout.chessmen[2] = new VChessman(Position.get(3, 0));
		layout.chessmen[3] = new VChessman(Position.get(0, 3));
		layout.chessmen[4] = new HChessman(Position.get(1, 0));
		layout.chessmen[5] = new VChessman(Position.get(3, 3));
		layout.chessmen[6] = new Soldier(Position.get(1, 1));
		layout.chessmen[7] = new Soldier(Position.get(2, 1));
		layout.chessmen[8] = new Soldier(Position.get(0, 2));
		layout.chessmen[9] = new Soldier(Position.get(3, 2));

		return layout;
	}
}
