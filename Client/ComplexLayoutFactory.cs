/*
 * Builds a board with three HChessman pieces stacked at x = 1 in rows 2 to 4, the General above
 * them, and Soldiers at the top corners and in row 3.
 */
using HRD.Core;

public class ComplexLayoutFactory : AbstractLayoutFactory
{
	public override Layout Create() 
	{
		Layout layout = new Layout();
		// The blank cells are the two bottom corners, in the grid of columns x 0 to 3 and rows y 0
		// to 4 that HRD_Helper draws.
		layout.blankPosition = new BlankPosition(Position.get(0, 4), Position.get(3, 4));
		layout.mediator = _mediator;

		layout.chessmen[0] = new VChessman(Position.get(0, 1));
		layout.chessmen[1] = new General(Position.get(1, 0));
		layout.chessmen[2] = new VChessman(Position.get(3, 1));
		layout.chessmen[3] = new HChessman(Position.get(1, 2));
		layout.chessmen[4] = new HChessman(Position.get(1, 3));
		layout.chessmen[5] = new HChessman(Position.get(1, 4));
		layout.chessmen[6] = new Soldier(Position.get(0, 0));
		layout.chessmen[7] = new Soldier(Position.get(3, 0));
		layout.chessmen[8] = new Soldier(Position.get(0, 3));
		layout.chessmen[9] = new Soldier(Position.get(3, 3));

		return layout;
	}
}
