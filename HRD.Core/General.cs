/*
 * Computes moves for the 2x2 piece covering columns x..x+1 and rows y..y+1 from _position. Each
 * move needs both blanks side by side along the edge it moves toward. The two cells freed on the
 * opposite edge become the new blanks.
 */
namespace HRD.Core
{
	public class General : Chessman
	{
		public General(Position position) : base(position)
		{
		}
		/// <summary>
		/// Both cells of row y-1 above the piece must be blank; after the move the bottom row y+1
		/// is free.
		/// </summary>
		private bool CanMoveUp(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 1) && _blankPosition.IsBlank(_position.x + 1, _position.y - 1))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y-1;
				_newBlankPosition.Pos1.x = _position.x;
				_newBlankPosition.Pos1.y = _position.y + 1;
				_newBlankPosition.Pos2.x = _position.x+1;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Tests row y+2 just below the piece; the freed top row starts at the old top-left cell.
		/// </summary>
		private bool CanMoveDown(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 2) && _blankPosition.IsBlank(_position.x + 1, _position.y + 2))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y+1;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y;
				return true;
			}
			return false;
		}
		private bool CanMoveLeft(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 1, _position.y) && _blankPosition.IsBlank(_position.x - 1, _position.y + 1))
			{
				_newPosition.x = _position.x - 1;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1.x = _position.x+1;
				_newBlankPosition.Pos1.y = _position.y;
				_newBlankPosition.Pos2.x = _position.x + 1;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Example: a piece at (0,1) with blanks (2,1) and (2,2) moves to (1,1), leaving (0,1) and
		/// (0,2) blank.
		/// </summary>
		private bool CanMoveRight(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 2, _position.y) && _blankPosition.IsBlank(_position.x + 2, _position.y + 1))
			{
				_newPosition.x = _position.x + 1;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		public override ChessmanType chessmanType
		{
			get { return ChessmanType.General; }
		}
		/// <summary>
		/// At most one of the four checks can succeed, since each needs both blanks in different
		/// cells. Each callback follows its own check because every check overwrites the scratch
		/// fields.
		/// </summary>
		public override void CheckAvailableSteps(BlankPosition _blankPosition,CallBackDelegate _callback)
		{
			if (CanMoveUp(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up);
			}
			if (CanMoveDown(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down);
			}
			if (CanMoveLeft(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Left);
			}
			if (CanMoveRight(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Right);
			}
		}
	}
}
