/*
 * Base for every piece. It stores the piece's top-left cell and scratch fields that each subclass
 * move check fills with a candidate position and resulting blanks. The check then hands these to
 * the callback.
 */
namespace HRD.Core
{
	public abstract partial class Chessman
	{
		protected Position _position;
		protected Position _newPosition;
		protected BlankPosition _newBlankPosition;
		public Chessman(Position position)
		{
			_position = position;
		}
		public Position position
		{
			get { return _position; }
			set { _position = value; }
		}
		public Position newPosition
		{
			get { return _newPosition; }
		}
		public BlankPosition newBlankPosition
		{
			get { return _newBlankPosition; }
		}
		public virtual ChessmanType chessmanType
		{
			// Pieces that do not override this report Blank, which adds nothing when a layout is
			// packed.
			get { return ChessmanType.Blank; }
		}
		public abstract void CheckAvailableSteps(BlankPosition _blankPosition, CallBackDelegate _callback);
	}
}
