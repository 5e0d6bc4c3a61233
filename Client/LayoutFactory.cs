/*
 * Builds the board that Client.Main searches: the General at (1,0), VChessman pieces in columns 0
 * and 3, an HChessman at (1,2) and four Soldiers.
 */
using HRD.Core;

public class LayoutFactory : AbstractLayoutFactory
{
	public override Layout Create() 
	{
		Layout layout = new Layout();
		// The blanks are the two middle cells of the bottom row.
		layout.blankPosition = new BlankPosition(Position.get(1, 4), Position.get(2, 4));
		// _mediator stays null unless the mediator setter ran before Create.
		layout.mediator = _mediator;

		layout.chessmen[0] = new VChessman(Position.get(0, 0));
		layout.chessmen[1] = new General(Position.get(1, 0));
		layout.chessmen[2] = new VChessman(Position.get(3, 0));
		layout.chessmen[3] = new VChessman(Position.get(0, 2));
		layout.chessmen[4] = new HChessman(Position.get(1, 2));
		layout.chessmen[5] = new VChessman(Position.get(3, 2));
		layout.chessmen[6] = new Soldier(Position.get(0, 4));
		layout.chessmen[7] = new Soldier(Position.get(1, 3));
		layout.chessmen[8] = new Soldier(Position.get(2, 3));
		layout.chessmen[9] = new Soldier(Position.get(3, 4));

		return layout;
	}
}
