/*
 * Computes moves for the 2x1 piece standing in (x,y) and (x,y+1). Up and down need one blank at
 * the end it moves toward, and the cell freed at the other end takes that blank's slot. Sideways
 * moves need both blanks beside it. Two-cell moves need both blanks stacked above or below it.
 */
namespace HRD.Core
{
	public class VChessman : Chessman
	{		
		public VChessman(Position position) : base(position)
		{
		}
		/// <summary>
		/// Needs only (x,y-1); the freed bottom cell (x,y+1) replaces whichever slot held that
		/// blank. Example: a piece at (0,1) with blanks (0,0) and (1,3) moves to (0,0), giving
		/// blanks (0,2) and (1,3).
		/// </summary>
		private bool CanMoveUp(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 1))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y-1;
				if (_blankPosition.Pos1.x == _position.x && _blankPosition.Pos1.y == _position.y - 1)
				{
					_newBlankPosition.Pos1.x = _position.x;
					_newBlankPosition.Pos1.y = _position.y + 1;
					_newBlankPosition.Pos2 = _blankPosition.Pos2;
				}
				else
				{
					_newBlankPosition.Pos1 = _blankPosition.Pos1;
					_newBlankPosition.Pos2.x = _position.x;
					_newBlankPosition.Pos2.y = _position.y + 1;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks (x,y+2) just below the piece; the freed top cell is _position itself.
		/// </summary>
		private bool CanMoveDown(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 2))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y + 1;
				if (_blankPosition.Pos1.x == _position.x && _blankPosition.Pos1.y == _position.y + 2)
				{
					_newBlankPosition.Pos1 = _position;
					_newBlankPosition.Pos2.x = _blankPosition.Pos2.x;
					_newBlankPosition.Pos2.y = _blankPosition.Pos2.y;
				}
				else
				{
					_newBlankPosition.Pos1.x = _blankPosition.Pos1.x;
					_newBlankPosition.Pos1.y = _blankPosition.Pos1.y;
					_newBlankPosition.Pos2 = _position;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Both cells in column x-1 beside the piece must be blank; its two old cells become the
		/// blanks.
		/// </summary>
		private bool CanMoveLeft(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x - 1, _position.y) && _blankPosition.IsBlank(_position.x - 1, _position.y + 1))
			{
				_newPosition.x =_position.x-1;
				_newPosition.y = _position.y;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x ;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		private bool CanMoveRight(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x + 1, _position.y) && _blankPosition.IsBlank(_position.x + 1, _position.y + 1))
			{
				_newPosition.x = _position.x + 1;
				_newPosition.y = _position.y ;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Needs (x,y-1) and (x,y-2); the piece lands at y-2, covering y-2 and y-1, so its former
		/// cells y and y+1 are both freed.
		/// </summary>
		private bool CanMoveUp2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y - 2) && _blankPosition.IsBlank(_position.x, _position.y - 1))
			{
				_newPosition.x = _position.x ;
				_newPosition.y = _position.y - 2;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same rule below the piece, with y+2 and y+3, landing at y+2.
		/// </summary>
		private bool CanMoveDown2(BlankPosition _blankPosition)
		{
			if (_blankPosition.IsBlank(_position.x, _position.y + 2) && _blankPosition.IsBlank(_position.x, _position.y + 3))
			{
				_newPosition.x = _position.x;
				_newPosition.y = _position.y + 2;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2.x = _position.x;
				_newBlankPosition.Pos2.y = _position.y + 1;
				return true;
			}
			return false;
		}
		public override ChessmanType chessmanType
		{
			get { return ChessmanType.VChessman; }
		}
		/// <summary>
		/// Sideways moves are tried first. With both blanks stacked above, Up and Up2 are both
		/// reported. Each callback runs before the next check overwrites the scratch fields.
		/// </summary>
		public override void CheckAvailableSteps(BlankPosition _blankPosition, CallBackDelegate _callback)
		{
			if (CanMoveLeft(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Left);
			}
			if (CanMoveRight(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Right);
			}
			if (CanMoveUp(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up);
			}
			if (CanMoveDown(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down);
			}
			if (CanMoveUp2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Up2);
			}
			if (CanMoveDown2(_blankPosition))
			{
				_callback(_newPosition, _newBlankPosition, MoveMethod.Down2);
			}
		}
	}
}
