/*
 * Represents an empty cell as a piece that reports type Blank and never passes any move to the
 * callback.
 */
namespace HRD.Core
{
	public class BlankChessman : Chessman
	{
		public BlankChessman(Position position) : base(position)
		{
		}

		public override ChessmanType chessmanType
		{
			get
			{
				return ChessmanType.Blank;
			}
		}
		public override void CheckAvailableSteps(BlankPosition _blankPosition, CallBackDelegate _callback)
		{
		}
	}
}
