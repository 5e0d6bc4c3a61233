/*
 * Defines the shared value types: a board cell, a recorded step with its packed layout, the piece
 * type codes, and the callback that pieces use to report moves.
 */
namespace HRD.Core
{
	public struct Position
	{
		public int x;
		public int y;
		public Position(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
		public static Position get(int x, int y)
		{
			return new Position(x, y);
		}
	}
	public struct ChessStep
	{
		public Position chessmanPosition;
		public MoveMethod moveMethod;
		public long layout;
	}
	/// <summary>
	/// Codes must fit in 3 bits, because Layout.ToInt64 gives each cell three bits.
	/// </summary>
	public enum ChessmanType
	{
		Blank = 0,
		General = 1,
		VChessman = 2,
		HChessman = 3,
		Solider = 4
	}
	public delegate void CallBackDelegate(Position newPosition, BlankPosition newBlankPosition, MoveMethod mm);
}
