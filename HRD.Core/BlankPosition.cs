/*
 * Holds the board's two empty cells; IsBlank is true when (x,y) matches either one, in whichever
 * slot.
 */
namespace HRD.Core
{
	public struct BlankPosition
	{
		public Position Pos1;
		public Position Pos2;
		public BlankPosition(Position pos1, Position pos2)
		{
			Pos1=pos1;
			Pos2=pos2;
		}
		public bool IsBlank(int x,int y)
		{
			if(x==Pos1.x && y==Pos1.y)
			{
				return true;
			}
			if (x == Pos2.x && y == Pos2.y)
			{
				return true;
			}
			return false;
		}
	}
}
